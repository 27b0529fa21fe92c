/*
 * Scrolls this renderer's main texture along x by 0.1 per second, accumulating the offset in
 * _distance so it keeps growing.
 */
using System;
using UnityEngine;

[Serializable]
public class Offset : MonoBehaviour
{
	private Transform _player;

	private float _distance;

	public virtual void Start()
	{
		_player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	public virtual void Update()
	{
		_distance += 0.1f * Time.deltaTime;
		renderer.material.mainTextureOffset = new Vector2(_distance, 0);
	}
}
