/*
 * Each frame, maps the mouse's screen position to the player's x and y within set limits and keeps
 * z.
 */
using System;
using UnityEngine;

[Serializable]
public class ControlsMouse : MonoBehaviour
{
	public float _limitVertical;

	public float _limitHorizontal;

	public ControlsMouse()
	{
		_limitVertical = 5;
		_limitHorizontal = 8;
	}

	public virtual void Update()
	{
		Vector3 position = transform.position;
		// Pixels 0 to 800 become -1 to 1, then are multiplied by 8; for example, 200 gives -4.
		position.x = Mathf.Clamp(Input.mousePosition.x / Screen.width * 2 - 1, -1, 1) * _limitHorizontal;
		position.y = Mathf.Clamp(Input.mousePosition.y / Screen.height * 2 - 1, -1, 1) * _limitVertical;
		transform.position = position;
	}
}
