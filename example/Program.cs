/*
 * Builds a playable scene in code, then drives it from standard input: each line gives a mouse
 * position, runs one frame of 1/30 s and prints one status line. NewPlayer and NewRing are also
 * called by the tests, which rebuild the same objects one at a time. Every script field is set
 * before the first MonoBehaviour.Frame, because that frame calls Start on each script before any
 * Update.
 */
using System;
using UnityEngine;

// The engine's part: the editor's scene in code, then a frame of 1/30 s for each line "x y" (the mouse) on standard input.
public class Program
{
	public static Player NewPlayer()
	{
		// ControlsMouse is added before Player, so in each frame the mouse moves the player before
		// Player.Update runs.
		var gameObject = new GameObject("Player") { tag = "Player" };
		gameObject.AddComponent<ControlsMouse>();
		var player = gameObject.AddComponent<Player>();
		player._scoreText = new GameObject("Score").AddComponent<TextMesh>();
		player._scoreText.text = "0";
		player._streakText = new GameObject("Streak").AddComponent<TextMesh>();
		player._streakText.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		player._boost = new[] { new GameObject("Boost").AddComponent<ParticleSystem>() };
		player._levelUpEffects = new[] { new GameObject("LevelUp") };
		return player;
	}

	public static Ring NewRing(Vector3 position)
	{
		var gameObject = new GameObject("Ring");
		gameObject.transform.position = position;
		gameObject.AddComponent<AudioSource>();
		// These children are looked up by the names Yellow and Green, as the ring test does with
		// Transform.Find.
		new GameObject("Yellow").transform.parent = gameObject.transform;
		new GameObject("Green").transform.parent = gameObject.transform;
		return gameObject.AddComponent<Ring>();
	}

	public static void Main()
	{
		var player = NewPlayer();
		var camera = new GameObject("Camera").transform;
		camera.position = new Vector3(0, 2, -10);
		camera.gameObject.AddComponent<TiltOrientation>();
		camera.gameObject.AddComponent<Shake>()._shake = 1;
		var floor = new GameObject("Floor").AddComponent<Renderer>();
		floor.gameObject.AddComponent<Offset>();
		var speedLines = new GameObject("SpeedLines").AddComponent<ParticleEmitter>();
		speedLines.gameObject.AddComponent<SpeedEffect>();
		for (int i = 1; i <= 20; i++)
		{
			// Rings sit 30 apart from z 30 to 600, and each obstacle sits halfway past its ring at
			// x 5; for example, i = 2 gives a ring at 60 and an obstacle at 75.
			var ring = NewRing(new Vector3(0, 0, i * 30));
			(ring._offsetX, ring._offsetY, ring._minRotation, ring._maxRotation) = (1, 1, -30, 30);
			var obstacle = new GameObject("Obstacle").AddComponent<Obstacle>();
			obstacle.transform.position = new Vector3(5, 0, i * 30 + 15);
			(obstacle._offset, obstacle._flip, obstacle._maxRotation) = (2, true, 90);
		}
		string line;
		// ReadLine returns null at the end of input, which ends the loop; a line without two
		// space-separated numbers throws.
		while ((line = Console.ReadLine()) != null)
		{
			string[] mouse = line.Split(' ');
			Input.mousePosition = new Vector3(float.Parse(mouse[0]), float.Parse(mouse[1]), 0);
			MonoBehaviour.Frame(1 / 30f);
			Vector3 at = player.transform.position, angles = camera.eulerAngles, view = camera.position;
			Console.WriteLine($"player {at.x:0.0} {at.y:0.0} score {player._scoreText.text} streak {player._streakText.text} level {player._level} speed {player._flySpeed}"
				+ $" boost {player._boostTime:0.00} lines {(speedLines.emit ? "on" : "off")} offset {floor.material.mainTextureOffset.x:0.000} camera {angles.x:0.0} {angles.y:0.0} at {view.x:0.00} {view.y:0.00}");
		}
	}
}
