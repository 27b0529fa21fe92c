/*
 * Turns this object's particle emitter on while the tagged Player's fly speed is at or above its
 * _highSpeed and off below it.
 */
using System;
using UnityEngine;

[Serializable]
public class SpeedEffect : MonoBehaviour
{
	private Transform _player;

	public virtual void Start()
	{
		_player = GameObject.FindGameObjectWithTag("Player").transform;
		particleEmitter.emit = false;
	}

	public virtual void Update()
	{
		if (_player.GetComponent<Player>())
			if (!(_player.GetComponent<Player>()._flySpeed < _player.GetComponent<Player>()._highSpeed))
				particleEmitter.emit = true;
			else
				particleEmitter.emit = false;
	}
}
