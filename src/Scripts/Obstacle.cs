/*
 * Places an obstacle at spawn and then carries it toward the player every frame. Start finds the
 * object tagged Player once, sets the obstacle's height to the negative of that player's
 * ControlsMouse vertical limit, and randomizes its yaw, sideways position and optional mirroring.
 * Update then moves it along negative z at the player's current fly speed.
 */
using System;
using UnityEngine;

[Serializable]
public class Obstacle : MonoBehaviour
{
	private Transform _thisTransform;

	private Transform _player;

	public float _minRotation;

	public float _maxRotation;

	public float _offset;

	public bool _flip;

	public float _slowDown;

	public Obstacle()
	{
		_slowDown = 5;
	}

	public virtual void Start()
	{
		_thisTransform = transform;
		_player = GameObject.FindGameObjectWithTag("Player").transform;
		Vector3 position = _thisTransform.position;
		position.y = -_player.GetComponent<ControlsMouse>()._limitVertical;
		_thisTransform.position = position;
		Vector3 localEulerAngles = _thisTransform.localEulerAngles;
		localEulerAngles.y = UnityEngine.Random.Range(_minRotation, _maxRotation);
		_thisTransform.localEulerAngles = localEulerAngles;
		// The sideways shift ranges from -_offset to +_offset around the placed x, so an _offset
		// of 0 leaves x unchanged.
		float x = _thisTransform.position.x + UnityEngine.Random.Range(-_offset, _offset);
		Vector3 position2 = _thisTransform.position;
		position2.x = x;
		_thisTransform.position = position2;
		// Mirroring needs _flip set, and even then it happens on roughly half of spawns.
		if (_flip && UnityEngine.Random.value > 0.5f)
		{
			Vector3 localScale = _thisTransform.localScale;
			localScale.x = -localScale.x;
			_thisTransform.localScale = localScale;
		}
	}

	public virtual void Update()
	{
		Vector3 position = _thisTransform.position;
		// Speed is read fresh each frame, so a level-up that raises _flySpeed also speeds up
		// obstacles already in flight.
		position.z -= _player.GetComponent<Player>()._flySpeed * Time.deltaTime;
		_thisTransform.position = position;
	}
}
