/*
 * Tilts this object away from its starting Euler angles in proportion to the mouse's screen
 * position.
 */
using System;
using UnityEngine;

[Serializable]
public class TiltOrientation : MonoBehaviour
{
	public double _horizontal;

	public double _vertical;

	private Vector3 _initRotation;

	public TiltOrientation()
	{
		_horizontal = 0.01f;
		_vertical = 0.01f;
	}

	public virtual void Start()
	{
		_initRotation = transform.eulerAngles;
	}

	public virtual void Update()
	{
		Vector3 eulerAngles = transform.eulerAngles;
		// Pitch drops by mouse y times _horizontal, e.g. y 500 at 0.01 tilts 5 degrees.
		eulerAngles.x = (float)(_initRotation.x - Input.mousePosition.y * _horizontal);
		transform.eulerAngles = eulerAngles;
		Vector3 eulerAngles2 = transform.eulerAngles;
		// Yaw rises by mouse x times _vertical.
		eulerAngles2.y = (float)(_initRotation.y + Input.mousePosition.x * _vertical);
		transform.eulerAngles = eulerAngles2;
	}
}
