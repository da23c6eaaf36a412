/*
 * Thin helpers over Engine and Input that tests use to load levels, step frames and feed input;
 * each input helper sets its input, then runs exactly one frame.
 */
using System;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Run
{
	public static void Level(string name)
	{
		Levels.Register();
		Engine.Start(name);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Frame();
	}

	public static void Until(Func<bool> done)
	{
		// The 1000-frame cap makes a condition that never holds fail the assertion instead of
		// looping forever.
		for (int i = 0; i < 1000 && !done(); i++) Engine.Frame();
		Assert.True(done());
	}

	public static void Press(string key)
	{
		Input.pressed.Add(key);
		Engine.Frame();
	}

	public static void Tap(float x, float y)
	{
		Input.mouseHeld = true;
		Input.mousePosition = new Vector3(x, y, 0);
		Engine.Frame();
	}

	public static void Click(string name)
	{
		GameObject.Find(name).SendMessage("OnClick");
		Engine.Frame();
	}
}
