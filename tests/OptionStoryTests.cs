/*
 * Covers the standalone Option scene, the Story scene and two moving parts of the title page.
 * Option toggles swap their sprites at once but write PlayerPrefs only on Back, after which the
 * scene changes to MainMenu. Story fades its music in and goes to MainMenu either on its own or
 * after a tap, and the tap case is checked at both test resolutions.
 */
using UnityEngine;
using Xunit;

public class OptionStoryTests
{
	static Vector3 At(string name) { return Play.Find(name).transform.position; }

	[Fact]
	public void OptionSceneKeepsTogglesUntilBackThenSavesAndLoadsTheMenu()
	{
		Play.Load("Option");
		Assert.Equal(-2f, At("BGMCheck").z);
		Engine.Tap("BGMCircle");
		Assert.Equal(-2f, At("BGMCross").z);
		// The toggle is not saved yet. Back writes both prefs, BGM as 0 and the untouched SFX as
		// 1, and the load to MainMenu follows between 0.4 and 0.6 s.
		Assert.False(PlayerPrefs.HasKey("m_nCheckBGM"));
		Engine.Tap("BackButton");
		Assert.Equal(0, PlayerPrefs.GetInt("m_nCheckBGM"));
		Assert.Equal(1, PlayerPrefs.GetInt("m_nCheckSFX"));
		Engine.Run(0.4f);
		Assert.Equal("Option", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void OptionCreditsIgnoreTapsWhileTheOptionsSlideBack()
	{
		Play.Load("Option");
		Engine.Tap("People");
		Engine.Run(5f);
		Assert.True(At("BGMCircle").y > 10);
		Assert.InRange(At("Credit").y, -5.2f, -4.8f);
		Engine.Tap("BackOption1");
		// One second into the slide back, a tap on BGMCircle is ignored and BGMCheck stays at z
		// -2. After 4 more seconds the options are home near y 1 and the tap is taken.
		Engine.Run(1f);
		Engine.Tap("BGMCircle");
		Assert.Equal(-2f, At("BGMCheck").z);
		Engine.Run(4f);
		Assert.InRange(At("BGMCircle").y, 0.9f, 1.08f);
		Engine.Tap("BGMCircle");
		Assert.Equal(-2f, At("BGMCross").z);
	}

	[Fact]
	public void StoryFadesInItsMusicAndEndsFourSecondsAfterTheStripStops()
	{
		Play.Load("Story");
		var bgm = Play.Get<AudioSource>("StoryBGM");
		Assert.True(bgm.isPlaying);
		Engine.Run(0.5f);
		Assert.InRange(bgm.volume, 0.5f, 0.55f);
		Assert.True(Play.Find("FadeBlack").renderer.material.color.a < 0.1f);
		// At 11.7 s the scene is still Story, and by 12.2 s it is MainMenu.
		Engine.Run(11.2f);
		Assert.Equal("Story", Application.loadedLevelName);
		Engine.Run(0.5f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1136, 640, 0.87f, 1f)]
	[InlineData(1024, 768, 0.7f, 10f)]
	public void ATapSkipsTheStoryToBlackAndMovesLoadingIntoView(int width, int height, float x, float z)
	{
		Screen.SetResolution(width, height, true);
		try
		{
			Play.Load("Story");
			var loading = Play.Find("Loading").transform;
			var fade = Play.Find("FadeBlack").renderer.material;
			Assert.Equal(10f, loading.localPosition.y);
			Engine.Run(1f);
			Engine.PointAt(Vector3.zero);
			Engine.Press(true);
			Engine.Step();
			Engine.Press(false);
			// 0.1 s after the tap the black fade is partway. By 0.4 s the menu is loaded, the fade
			// is fully black, and Loading has moved from y 10 to a place set by the aspect: x 0.87
			// and z 1 at 1136×640, x 0.7 and z 10 at 1024×768.
			Engine.Run(0.1f);
			Assert.InRange(fade.color.a, 0.5f, 0.95f);
			Assert.Equal("Story", Application.loadedLevelName);
			Engine.Run(0.3f);
			Assert.Equal("MainMenu", Application.loadedLevelName);
			Assert.Equal(Color.black.a, fade.color.a);
			Assert.Equal(new Vector3(x, -0.622f, z), loading.localPosition);
		}
		finally { Screen.SetResolution(1136, 640, true); }
	}

	[Fact]
	public void FallingFoodFollowsItsCurveWrapsAndStopsOnTheAchievementsBoard()
	{
		MenuTests.Title();
		var food = Play.Find("FallingFood0").transform;
		// At 5, 6 and 20 s the food falls from about 4.5 to about 3.9 and is back up between 5.5
		// and 6 after wrapping.
		Engine.Run(5f);
		Assert.InRange(food.position.y, 4.45f, 4.55f);
		Engine.Run(1f);
		Assert.InRange(food.position.y, 3.85f, 3.95f);
		Engine.Run(14f);
		Assert.InRange(food.position.y, 5.5f, 6f);
		Engine.Tap("BG");
		Engine.Run(1f);
		Engine.Tap("ACMCircle");
		// Once the achievements board is opened, the food stops moving.
		float y = food.position.y;
		Engine.Run(2f);
		Assert.Equal(y, food.position.y);
	}

	[Fact]
	public void TitleGroundBobsAndDipsOnceWhenTheChickLands()
	{
		MenuTests.Title();
		var ground = Play.Find("StartGround").transform;
		// At 0.5 s the ground is near -1.95, and at 1 s it has dipped below -2.6 as the chick
		// lands. By 2 s it is back in its band, and TitleChick has gone below -10.
		Engine.Run(0.5f);
		Assert.InRange(ground.position.y, -2f, -1.9f);
		Engine.Run(0.5f);
		Assert.True(ground.position.y < -2.6f);
		Engine.Run(1f);
		Assert.InRange(ground.position.y, -2.2f, -1.5f);
		Assert.True(Play.Find("TitleChick").transform.position.y < -10);
	}
}
