/*
 * Checks four small scripts on a freshly loaded MainMenu scene, which each test gets from
 * MenuTests.Title: an animation that switches clips, a looping take that prints the object's name
 * when it has none, placement by screen aspect, and a sine bob. Each test moves time on with
 * Engine.Run or Engine.Step and then asserts clip names, wrap modes, printed output or positions.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuPartsTests
{
	[Fact]
	public void AnimateCrampClosesInTheFirstSecondAndOpensInTheSecond()
	{
		MenuTests.Title();
		var anim = Play.Get<Animation>("AnimateCramp");
		// The run times add up, so the checks fall at 0.5, 1.5 and 2.5 seconds and each clip is
		// expected to hold for one second.
		Engine.Run(0.5f);
		Assert.Equal("Close", anim.playing);
		Engine.Run(1f);
		Assert.Equal("Open", anim.playing);
		Engine.Run(1f);
		Assert.Equal("Close", anim.playing);
	}

	[Fact]
	public void AnimatedLoopLoopsTake001OrPrintsTheNameWhereThereIsNone()
	{
		MenuTests.Title();
		Assert.Equal(WrapMode.Loop, Play.Get<Animation>("AnimatedLoop")["Take 001"].wrapMode);
		var none = new GameObject("NoTake");
		none.AddComponent<Animation>();
		none.AddComponent<AnimatedLoop>();
		// Console output is captured for one step only and is put back in finally, so Console.Out
		// is restored even when the step throws.
		var output = new StringWriter();
		var old = Console.Out;
		Console.SetOut(output);
		try { Engine.Step(); }
		finally { Console.SetOut(old); }
		Assert.Contains("NoTake", output.ToString());
	}

	[Theory]
	[InlineData(1136, 640, 6.491f, 4f)]
	[InlineData(1024, 768, 5.5f, 4f)]
	public void SetRatioTakesTheIPadPlaceBelowRatio14ElseScalesXWithTheAspect(int width, int height, float x, float y)
	{
		// 1136×640 gives an aspect of 1.775 and 1024×768 one of about 1.333. The default
		// resolution is restored even if loading fails.
		Screen.SetResolution(width, height, true);
		try { MenuTests.Title(); }
		finally { Screen.SetResolution(1136, 640, true); }
		Assert.Equal(x, Play.Find("SetRatio").transform.position.x, 3);
		Assert.Equal(y, Play.Find("SetRatio").transform.position.y);
	}

	[Fact]
	public void MoveSinGraphBobsBetweenItsMinAndMaxAroundItsStart()
	{
		MenuTests.Title();
		var t = Play.Find("MoveSinGraph").transform;
		// low and high start outside the expected band, so the first sample replaces both.
		float low = 10, high = -10;
		for (int i = 0; i < 240; i++)
		{
			Engine.Step();
			low = Math.Min(low, t.position.y);
			high = Math.Max(high, t.position.y);
		}
		Assert.InRange(low, 3.8f, 3.81f);
		Assert.InRange(high, 4.19f, 4.2f);
	}
}
