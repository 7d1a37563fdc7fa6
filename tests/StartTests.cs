/*
 * Covers the StartGame and Loading scenes: keeping the screen awake, starting with a tap on the
 * prompt, the splash fade and the timed scene change. Each scene change is checked through
 * Application.loadedLevelName after time has been run.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartGameKeepsTheScreenAwake()
	{
		// Set to 0 first, so the -1 can only come from loading StartGame.
		Screen.sleepTimeout = 0;
		Play.Load("StartGame");
		Assert.Equal(-1, Screen.sleepTimeout);
	}

	[Theory]
	[InlineData("BG")]
	[InlineData("Logo")]
	[InlineData("Click")]
	public void TappingThePromptShrinksItAndLoadsTheMenu(string target)
	{
		Play.Load("StartGame");
		Engine.Run(0.5f);
		Engine.Tap(target);
		// The tap shrinks the logo at once, and the load to MainMenu comes within the next second.
		Assert.Equal("StartGame", Application.loadedLevelName);
		Assert.True(Play.Find("Logo").transform.localScale.x < 1f);
		Engine.Run(1f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ATapOnNothingDoesNotStart()
	{
		Play.Load("StartGame");
		// A press and release at (30, 30) hits no object, so nothing starts and the logo keeps its
		// scale of 1.
		Engine.PointAt(new Vector3(30, 30, 0));
		Engine.Press(true); Engine.Step(); Engine.Press(false); Engine.Step();
		Engine.Run(1f);
		Assert.Equal("StartGame", Application.loadedLevelName);
		Assert.Equal(1f, Play.Find("Logo").transform.localScale.x);
	}

	[Fact]
	public void SplashFadesAndCountsItsViewTimeUntilSetBlack()
	{
		Play.Load("StartGame");
		var splash = Play.Get<FadeColor>("Splash");
		Engine.Run(1f);
		Assert.InRange(splash.renderer.material.color.a, 0.01f, 0.2f);
		Assert.InRange(splash.m_fValueViewSplashScreen, 0.99f, 1.05f);
		// SetBlack turns the splash black at once. One step later the view timer is reset and
		// Loading is placed at (0.87, 0.46, -8.5).
		splash.SendMessage("SetBlack");
		Assert.Equal(Color.black.a, splash.renderer.material.color.a);
		Engine.Step();
		Assert.Equal(0f, splash.m_fValueViewSplashScreen);
		Assert.Equal(new Vector3(0.87f, 0.46f, -8.5f), splash.Loading.transform.position);
	}

	[Fact]
	public void LoadingGoesToTheMenuAfterTwoSeconds()
	{
		Play.Load("Loading");
		Engine.Run(1.9f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
