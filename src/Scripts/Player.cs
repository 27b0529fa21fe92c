/*
 * Holds tuning values and run state for the player; each frame its Update counts boost time down
 * and writes the streak as text such as x3.
 */
using System;
using UnityEngine;

[Serializable]
public class Player : MonoBehaviour
{
	public float _flySpeed;

	public float _highSpeed;

	public float _pickupRange;

	public float _score;

	public float _scoreToLevel;

	public float _scoreIncrement;

	public float _levelUpSpeed;

	public float _boostTime;

	public float _streakPitch;

	public float _streakPitchMax;

	public int _streak;

	public int _level;

	public TextMesh _scoreText;

	public TextMesh _streakText;

	public ParticleSystem[] _boost;

	public GameObject[] _levelUpEffects;

	public Player()
	{
		_flySpeed = 20;
		_highSpeed = 30;
		_pickupRange = 2;
		_scoreToLevel = 500;
		_scoreIncrement = 500;
		_levelUpSpeed = 5;
		_streakPitch = 0.2f;
		_streakPitchMax = 2;
		_streak = 1;
		_level = 1;
	}

	public virtual void Update()
	{
		// The old value is the upper bound, so boost time only falls and stops at 0; for example,
		// 0.02 - 1/30 gives 0.
		_boostTime = Mathf.Clamp(_boostTime - Time.deltaTime, 0, _boostTime);
		_streakText.text = "x" + _streak;
	}
}
