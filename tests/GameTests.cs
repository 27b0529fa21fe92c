/*
 * Drives the game's scripts through the stub engine: each test builds objects, runs frames of 1/30
 * s and asserts on fields, text and counters. Scene, mouse and console are static, so the
 * constructor, which runs before every test, empties the scene and builds a fresh player.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	readonly Player player;

	public GameTests()
	{
		GameObject.all.Clear();
		// Places the player at x 0 and y -5, the lower limit.
		Input.mousePosition = new Vector3(400, 0, 0);
		player = Program.NewPlayer();
	}

	static void Frames(int count = 1)
	{
		for (int i = 0; i < count; i++)
			MonoBehaviour.Frame(1 / 30f);
	}

	static Ring PassRing()
	{
		// Callers treat one frame with the ring at the player's depth as passing it.
		Ring ring = Program.NewRing(Vector3.zero);
		Frames();
		return ring;
	}

	[Fact]
	public void ExampleScoresWhenFlyingLow()
	{
		// Main builds its own player, so the constructor's player is dropped.
		GameObject.all.Clear();
		// Sixty frames make 2 s; at speed 20, the first ring, 30 away, arrives after 45 frames.
		Console.SetIn(new StringReader(string.Concat(Enumerable.Repeat("400 0\n", 60))));
		var output = new StringWriter();
		Console.SetOut(output);
		Program.Main();
		Assert.Matches("score [1-9]", output.ToString());
	}

	[Theory]
	[InlineData(0, 0, -8, -5)]
	[InlineData(400, 300, 0, 0)]
	[InlineData(800, 9000, 8, 5)]
	public void MouseSetsPlayerPlaceWithinLimits(float x, float y, float placeX, float placeY)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Frames();
		Assert.Equal((placeX, placeY), (player.transform.position.x, player.transform.position.y));
	}

	[Fact]
	public void RingLaysOnFloorApproachesAndOpensInRange()
	{
		Ring far = Program.NewRing(new Vector3(0, 0, 100)), near = Program.NewRing(new Vector3(0, 0, 9));
		(far._maxRotation, far._offsetX, far._offsetY) = (20, 1, 1);
		Frames();
		Vector3 at = far.transform.position;
		Assert.InRange(far.transform.localEulerAngles.y, 0, 20);
		Assert.InRange(at.x, -1, 1);
		Assert.InRange(at.y, -5, -4);
		// One frame at fly speed 20 moves the ring 20/30 closer, and the far ring still has scale
		// 0.
		Assert.Equal((100 - 20 / 30f, 0), (at.z, far.transform.localScale.x));
		Assert.InRange(near.transform.localScale.x, 0.1f, 1);
	}

	[Fact]
	public void RingPassedScoresOnceTimesStreak()
	{
		(player._score, player._streak) = (200, 3);
		Transform ring = PassRing().transform;
		Frames();
		// 200 plus 3 × 100 gives 500, which is not past the 500 threshold, so the level stays 1;
		// the second frame checks that the ring scores no second time.
		Assert.Equal((500f, "500", 4, "x4", 1), (player._score, player._scoreText.text, player._streak, player._streakText.text, player._level));
		Assert.Equal((false, true, 1), (ring.Find("Yellow").gameObject.activeSelf, ring.Find("Green").gameObject.activeSelf, ring.audio.plays));
	}

	[Theory]
	[InlineData(5, 0.1f, 1.2f)]
	[InlineData(11, 0.21f, 2)]
	[InlineData(40, 0.4f, 2)]
	public void StreakGrowsTextAndPitchUpToTheirCaps(int streak, float scale, float pitch)
	{
		player._streak = streak;
		Ring ring = PassRing();
		Assert.Equal(scale, player._streakText.transform.localScale.x, 3);
		Assert.Equal(pitch, ring.audio.pitch, 3);
	}

	[Fact]
	public void ScorePastThresholdLevelsUp()
	{
		player._score = 450;
		PassRing();
		// 450 plus one pass crosses 500: the threshold rises by 500, speed rises by 5, and a
		// second LevelUp object appears.
		Assert.Equal((2, 1000f, 25f), (player._level, player._scoreToLevel, player._flySpeed));
		Assert.Equal(2, GameObject.all.Count(g => g.name == "LevelUp"));
	}

	[Fact]
	public void BoostStartsOnlyWhenNoneRuns()
	{
		ParticleSystem boost = player._boost[0];
		PassRing();
		// The player was created first, so Player.Update runs before the pass in each frame and
		// the new boost time reads exactly 1.
		Assert.Equal((1, 1), (player._boostTime, boost.plays));
		PassRing();
		// The boost is still running, so only the countdown changes it.
		Assert.Equal((1 - 1 / 30f, 1), (player._boostTime, boost.plays));
		Frames(30);
		// Thirty frames took it to 0, so this pass restarts the boost.
		PassRing();
		Assert.Equal((1, 2), (player._boostTime, boost.plays));
	}

	[Fact]
	public void ObstaclesLayOnFloorFlipOnlyWhenAskedAndApproach()
	{
		var obstacles = Enumerable.Range(0, 40).Select(i => new GameObject("Obstacle").AddComponent<Obstacle>()).ToList();
		obstacles.ForEach(o => (o._maxRotation, o._offset, o._flip) = (20, 2, obstacles.IndexOf(o) % 2 == 0));
		Frames();
		Assert.All(obstacles, o =>
		{
			Assert.InRange(o.transform.localEulerAngles.y, 0, 20);
			Assert.InRange(o.transform.position.x, -2, 2);
			Assert.Equal((-5, -20 / 30f), (o.transform.position.y, o.transform.position.z));
		});
		Assert.Contains(obstacles, o => o._flip && o.transform.localScale.x == -1);
		Assert.All(obstacles.Where(o => !o._flip), o => Assert.Equal(1, o.transform.localScale.x));
	}

	[Fact]
	public void TextureScrollsByATenthASecond()
	{
		var renderer = new GameObject("Floor").AddComponent<Renderer>();
		renderer.gameObject.AddComponent<Offset>();
		Frames(30);
		// Thirty frames make one second, so the texture moves 0.1 per second.
		Assert.Equal(0.1f, renderer.material.mainTextureOffset.x, 3);
	}

	[Fact]
	public void ShakeJumpsAroundStartThenPutsBack()
	{
		Transform camera = new GameObject("Camera").transform;
		camera.position = new Vector3(1, 2, 3);
		var shake = camera.gameObject.AddComponent<Shake>();
		shake._shake = 0.5f;
		Frames();
		Assert.InRange(camera.position.x, 0.95f, 1.05f);
		Assert.InRange(camera.position.y, 1.95f, 2.05f);
		Assert.Equal(0.5f - 1 / 30f, shake._shake, 4);
		// The 0.7 s in all outlasts the 0.5 s shake, which must restore the start position
		// exactly.
		Frames(20);
		Assert.Equal((0, 1, 2, 3), (shake._shake, camera.position.x, camera.position.y, camera.position.z));
	}

	[Theory]
	[InlineData(30, true)]
	[InlineData(29.9f, false)]
	public void SpeedLinesOnlyAtHighSpeed(float speed, bool emit)
	{
		var speedLines = new GameObject("SpeedLines").AddComponent<ParticleEmitter>();
		speedLines.gameObject.AddComponent<SpeedEffect>();
		// A speed of exactly _highSpeed, 30, already turns the lines on.
		player._flySpeed = speed;
		Frames();
		Assert.Equal(emit, speedLines.emit);
	}

	[Fact]
	public void TiltFollowsMouse()
	{
		Transform camera = new GameObject("Camera").transform;
		camera.eulerAngles = new Vector3(10, 20, 0);
		camera.gameObject.AddComponent<TiltOrientation>();
		Input.mousePosition = new Vector3(400, 300, 0);
		Frames();
		Assert.Equal((7, 24), (camera.eulerAngles.x, camera.eulerAngles.y));
	}
}
