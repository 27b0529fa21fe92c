/*
 * Jitters this object around the position recorded in Start while _shake is positive. _shake
 * serves as both the amplitude (times 0.1) and the remaining time in seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class Shake : MonoBehaviour
{
	public Transform _thisTransform;

	internal Vector3 _initPos;

	public float _shake;

	public virtual void Start()
	{
		_thisTransform = transform;
		_initPos = _thisTransform.position;
	}

	public virtual void Update()
	{
		if (!(_shake <= 0))
		{
			float x = _initPos.x + UnityEngine.Random.Range(-_shake, _shake) * 0.1f;
			Vector3 position = _thisTransform.position;
			position.x = x;
			_thisTransform.position = position;
			float y = _initPos.y + UnityEngine.Random.Range(-_shake, _shake) * 0.1f;
			Vector3 position2 = _thisTransform.position;
			position2.y = y;
			_thisTransform.position = position2;
			_shake -= Time.deltaTime;
		}
		else if (_shake != 0)
		{
			// Once the timer passes zero it is set to exactly 0 and the object snaps back, so this
			// reset runs only once.
			_shake = 0;
			_thisTransform.position = _initPos;
		}
	}
}
