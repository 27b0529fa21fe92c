/*
 * Drives a collectible ring that is scored once when the player passes through it. Start hides its
 * green child, shrinks it to zero and randomizes its height, yaw and sideways offset. Update
 * slides it toward the player at the player's fly speed and grows it once it is close. On first
 * contact it updates the Player component's score, streak, streak text size, level, speed, boost
 * and pickup sound.
 */
using System;
using UnityEngine;

[Serializable]
public class Ring : MonoBehaviour
{
	private Transform _thisTransform;

	private Transform _player;

	private bool _passed;

	public float _openRange;

	private bool _opened;

	public float _minRotation;

	public float _maxRotation;

	public float _offsetX;

	public float _offsetY;

	public float _speedUp;

	public float _scoreValue;

	public Ring()
	{
		_openRange = 10;
		_speedUp = 5;
		_scoreValue = 100;
	}

	public virtual void Start()
	{
		_thisTransform = transform;
		_player = GameObject.FindGameObjectWithTag("Player").transform;
		// The green child stays hidden until the ring is collected, when it replaces the yellow
		// one.
		transform.Find("Green").gameObject.SetActive(false);
		// Starting at zero scale keeps the ring invisible until the open-range check in Update
		// grows it.
		_thisTransform.localScale = Vector3.zero;
		Vector3 position = _thisTransform.position;
		position.y = -_player.GetComponent<ControlsMouse>()._limitVertical;
		_thisTransform.position = position;
		Vector3 localEulerAngles = _thisTransform.localEulerAngles;
		localEulerAngles.y = UnityEngine.Random.Range(_minRotation, _maxRotation);
		_thisTransform.localEulerAngles = localEulerAngles;
		float x = _thisTransform.position.x + UnityEngine.Random.Range(-_offsetX, _offsetX);
		Vector3 position2 = _thisTransform.position;
		position2.x = x;
		_thisTransform.position = position2;
		// The height offset only goes upward, from 0 to _offsetY above the low placement.
		float y = _thisTransform.position.y + UnityEngine.Random.Range(0f, _offsetY);
		Vector3 position3 = _thisTransform.position;
		position3.y = y;
		_thisTransform.position = position3;
	}

	public virtual void Update()
	{
		Player player = _player.GetComponent<Player>();
		Vector3 position = _thisTransform.position;
		position.z -= player._flySpeed * Time.deltaTime;
		_thisTransform.position = position;
		// Each frame the scale closes about 5*deltaTime of the remaining gap to unit size, so it
		// grows quickly at first and then eases in.
		if (!(Vector3.Distance(_thisTransform.position, _player.position) >= _openRange))
			_thisTransform.localScale = Vector3.Lerp(_thisTransform.localScale, new Vector3(1, 1, 1), Time.deltaTime * 5);
		// _passed makes the reward fire once, even though the ring stays within pickup range for
		// several frames.
		if (!(Vector3.Distance(_thisTransform.position, _player.position) >= player._pickupRange) && !_passed)
		{
			_passed = true;
			// Points scale with the streak before it is incremented, e.g. streak 3 with
			// _scoreValue 100 adds 300.
			player._score = player._score + _scoreValue * player._streak;
			player._scoreText.text = player._score.ToString();
			player._streak = player._streak + 1;
			if (player._streak > 10)
			{
				// Above streak 10 the text grows 0.01 per streak, e.g. streak 11 gives 0.2, and
				// streak 31 reaches the 0.4 cap enforced below.
				float scale = 0.09f + player._streak * 0.01f;
				Vector3 localScale = player._streakText.transform.localScale;
				localScale.y = scale;
				player._streakText.transform.localScale = localScale;
				localScale = player._streakText.transform.localScale;
				localScale.x = scale;
				player._streakText.transform.localScale = localScale;
			}
			if (!(player._streakText.transform.localScale.x <= 0.4f))
			{
				float maxScale = 0.4f;
				Vector3 localScale2 = player._streakText.transform.localScale;
				localScale2.y = maxScale;
				player._streakText.transform.localScale = localScale2;
				localScale2 = player._streakText.transform.localScale;
				localScale2.x = maxScale;
				player._streakText.transform.localScale = localScale2;
			}
			if (!(player._score <= player._scoreToLevel))
			{
				// The next threshold grows by the increment times the current level, so each level
				// needs more points than the last.
				player._scoreToLevel = player._scoreToLevel + player._scoreIncrement * player._level;
				player._level = player._level + 1;
				player._flySpeed = player._flySpeed + player._levelUpSpeed;
				GameObject[] levelUpEffects = player._levelUpEffects;
				for (int i = 0; i < levelUpEffects.Length; i++)
					Instantiate(levelUpEffects[i]);
			}
			transform.Find("Yellow").gameObject.SetActive(false);
			transform.Find("Green").gameObject.SetActive(true);
			// Boost starts only when none is running, and _boostTime is set inside the loop, so an
			// empty _boost array leaves it at 0.
			if (!(player._boostTime > 0))
			{
				ParticleSystem[] boost = player._boost;
				for (int j = 0; j < boost.Length; j++)
				{
					player._boostTime = 1;
					boost[j].particleSystem.Play();
				}
			}
			// Pitch follows streak times _streakPitch, capped at _streakPitchMax and held at or
			// above the current pitch, so below the cap it never drops.
			audio.pitch = Mathf.Clamp(player._streak * player._streakPitch, audio.pitch, player._streakPitchMax);
			audio.Play();
		}
	}
}
