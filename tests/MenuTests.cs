/*
 * Drives the MainMenu scene the way a player would, by tapping named objects, pressing Escape and
 * running time, then checks the camera, sprite positions, PlayerPrefs, music, ads, the banner flag
 * and what GameCenterBinding recorded. Title, Menu and Options build on each other: each loads the
 * scene afresh through Play.Load and then taps one screen further, waiting one second for the
 * camera. Statics such as Application.quit, Application.platform and the GameCenterBinding records
 * carry over from one test to the next, so the tests that read them reset them first or restore
 * them in finally.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	// The app started afresh: the title page first (the flag is static and outlives a scene).
	public static MainMenuScript Title(bool clearPrefs = true)
	{
		MainMenuScript.m_bStartBeforeMainMenu = false;
		// Cleared so that the banner tests start from a hidden banner.
		iADTest.bannerEnabled = false;
		Play.Load("MainMenu", clearPrefs);
		return Play.Get<MainMenuScript>("BG");
	}

	// The menu, once the camera has come near x 0.
	public static MainMenuScript Menu()
	{
		var menu = Title();
		Engine.Tap("BG");
		// One second is enough for the camera to travel from x -30 on the title to about 0, as the
		// first test checks.
		Engine.Run(1f);
		return menu;
	}

	static MainMenuScript Options()
	{
		var menu = Menu();
		Engine.Tap("Fork");
		Engine.Run(1f);
		return menu;
	}

	static Vector3 Cam { get { return Camera.main.transform.position; } }
	static Vector3 At(string name) { return Play.Find(name).transform.position; }

	[Fact]
	public void TitlePageForcesTheSoundOnAndATapOnBGOpensTheMenu()
	{
		// The prefs are set up here and Title(false) keeps them, so the forced-on values must come
		// from the title page and not from an empty store.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("m_nCheckMute", 0);
		Title(false);
		foreach (var key in new[] { "m_nCheckSFX", "m_nCheckBGM", "m_nCheckMute" })
			Assert.Equal(1, PlayerPrefs.GetInt(key));
		// The title page puts the camera at x -30, and the menu is at about 0.
		Assert.Equal(-30f, Cam.x);
		Engine.Tap("BG");
		Engine.Run(1f);
		Assert.InRange(Cam.x, -0.1f, 0f);
		Assert.Equal(-40f, At("Logo").x);
	}

	[Fact]
	public void EscapeFromTheMenuReturnsToTheTitleWhichSavesTheSoundAgain()
	{
		Options();
		// Turning mute off in the options writes 0 at once. The two Escapes go from the options to
		// the menu and then from the menu to the title, which brings the camera back to about -30,
		// and the title writes 1 again.
		Engine.Tap("MuteCircle");
		Assert.Equal(0, PlayerPrefs.GetInt("m_nCheckMute"));
		Engine.Press(KeyCode.Escape);
		Engine.Run(1f);
		Engine.Press(KeyCode.Escape);
		Engine.Run(1f);
		Assert.InRange(Cam.x, -30.1f, -29.9f);
		Assert.Equal(1, PlayerPrefs.GetInt("m_nCheckMute"));
	}

	[Fact]
	public void EscapeShowsTheExitPromptNoHidesItYesQuits()
	{
		// Application.quit is static, so it is cleared before the test.
		Application.quit = false;
		Title();
		Engine.Press(KeyCode.Escape);
		Assert.Equal(-3.27f, At("Exit_No").y);
		// While the prompt is up, a tap on BG does not open the menu, and the camera stays at -30.
		Engine.Tap("BG");
		Engine.Run(1f);
		Assert.Equal(-30f, Cam.x, 2);
		Engine.Tap("Exit_No");
		// No sends the prompt up to y 40.
		Assert.Equal(40f, At("Exit_No").y);
		Assert.False(Application.quit);
		Engine.Press(KeyCode.Escape);
		Engine.Tap("Exit_Yes");
		Assert.True(Application.quit);
	}

	[Fact]
	public void PlayFadesTheMusicRaisesTheCameraAndLoadsGamePlay()
	{
		Menu();
		var bgm = Play.Get<AudioSource>("MenuBGM");
		Assert.True(bgm.volume > 0.4f);
		Engine.Tap("Chick");
		// At 0.6 s the music has stopped and the camera is partway up. The GamePlay load follows
		// by 1.1 s.
		Engine.Run(0.6f);
		Assert.False(bgm.isPlaying);
		Assert.InRange(Cam.y, 5f, 7f);
		Engine.Run(0.5f);
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void AfterAGameTheMenuStartsAtTheMenuAndShowsAFullScreenAd()
	{
		Menu();
		Engine.Tap("GameplayCircle");
		Engine.Run(1.1f);
		// The count is read before reloading, so the assertion checks for exactly one more
		// full-screen ad. The prefs are kept, and the reload starts at the menu at x 0 rather than
		// at the title at -30.
		int ads = LunarAdmob.cur.fullScreenCount;
		Play.Load("MainMenu", false);
		Assert.Equal(0f, Cam.x);
		Assert.Equal(ads + 1, LunarAdmob.cur.fullScreenCount);
	}

	[Theory]
	[InlineData("Fork", false)]
	[InlineData("OptionCircle", true)]
	[InlineData("Refrigerator", false)]
	[InlineData("ACMCircle", true)]
	public void OptionsAndAchievementsOpenAndEscapeOrBackReturns(string target, bool back)
	{
		Menu();
		Engine.Tap(target);
		Engine.Run(2f);
		// The options lie to the right (x beyond 24) and the achievements board lies below (y
		// under -20), so one check covers both targets.
		Assert.True(Cam.x > 24 || Cam.y < -20);
		// The Fork and Refrigerator rows return with Escape, and the OptionCircle and ACMCircle
		// rows return with BackButton.
		if (back) Engine.Tap("BackButton"); else Engine.Press(KeyCode.Escape);
		Engine.Run(2f);
		Assert.InRange(Cam.x, -0.01f, 0.01f);
		Assert.InRange(Cam.y, -0.01f, 0.01f);
	}

	[Fact]
	public void MenuTapsWaitForTheCameraAndTwisterOpensItsLink()
	{
		Application.openedURL = null;
		Title();
		Engine.Tap("BG");
		// 0.2 s after the BG tap the camera is still moving, so the first Twister tap is ignored.
		// At 1 s the second tap is taken.
		Engine.Run(0.2f);
		Engine.Tap("Twister");
		Assert.Null(Application.openedURL);
		Engine.Run(0.8f);
		Engine.Tap("Twister");
		Assert.Equal("http://Twitter.com/", Application.openedURL);
	}

	[Theory]
	[InlineData("BGMCircle", "m_nCheckBGM", "BGMCheck", "BGMCross")]
	[InlineData("SFXCircle", "m_nCheckSFX", "SFXCheck", "SFXCross")]
	[InlineData("MuteCircle", "m_nCheckMute", "MuteOn", "MuteOFF")]
	public void OptionTogglesAreSavedAndShownByTheirPair(string circle, string key, string on, string off)
	{
		Options();
		// A circle tap clears its pref and swaps the pair: the on sprite goes to y 10 and the off
		// sprite to z -2. Tapping the off sprite reverses both.
		Engine.Tap(circle);
		Assert.Equal(0, PlayerPrefs.GetInt(key));
		Assert.Equal(10f, At(on).y);
		Assert.Equal(-2f, At(off).z);
		Engine.Tap(off);
		Assert.Equal(1, PlayerPrefs.GetInt(key));
		Assert.Equal(-2f, At(on).z);
		Assert.Equal(10f, At(off).y);
	}

	[Fact]
	public void MuteSavesAllThreeFlagsAndBgmOnUnmutesLeavingSfxOff()
	{
		Options();
		// Muting also clears the BGM pref and moves BGMCheck to y 10. Turning BGM back on through
		// BGMCross sets mute back to 1, while SFX stays at 0.
		Engine.Tap("MuteCircle");
		Assert.Equal(0, PlayerPrefs.GetInt("m_nCheckBGM"));
		Assert.Equal(10f, At("BGMCheck").y);
		Engine.Tap("BGMCross");
		Assert.Equal(1, PlayerPrefs.GetInt("m_nCheckMute"));
		Assert.Equal(0, PlayerPrefs.GetInt("m_nCheckSFX"));
		Assert.Equal(-2f, At("MuteOn").z);
		Assert.Equal(-2f, At("SFXCross").z);
	}

	[Fact]
	public void CreditsOpenScrollAndCloseSlidingTheOptionsBack()
	{
		Options();
		var credit = Play.Find("Credit").transform;
		// These positions are taken before the credits open and serve as baselines for the slide
		// and its return.
		float y0 = credit.position.y, option = At("BGMCircle").y;
		Engine.Tap("People");
		Engine.Run(3f);
		// After 3 s the options have slid up more than 9 units, BackOption1 has risen to about
		// -1.9 and the credits have scrolled by 2 to 2.2.
		Assert.True(At("BGMCircle").y > option + 9);
		Assert.InRange(At("BackOption1").y, -2f, -1.8f);
		Assert.InRange(credit.position.y - y0, 2f, 2.2f);
		Engine.Tap("BackOption1");
		Engine.Run(3f);
		// Back reverses all of it: the options end within 0.1 below their start, the credits
		// within 0.1 above theirs, and BackOption1 near -2.9.
		Assert.InRange(At("BGMCircle").y, option - 0.1f, option);
		Assert.InRange(credit.position.y, y0, y0 + 0.1f);
		Assert.InRange(At("BackOption1").y, -3f, -2.8f);
	}

	[Fact]
	public void CreditsWrapBackToTheirStartAtTheTopWithoutSlidingSideways()
	{
		Options();
		Vector3 start = At("Credit");
		Engine.Tap("People");
		// By 26 s the credits have scrolled above y 8. Half a second later they are back at their
		// start height, and their x has not changed.
		Engine.Run(26f);
		Assert.True(At("Credit").y > 8f);
		Engine.Run(0.5f);
		Assert.InRange(At("Credit").y, start.y, start.y + 0.2f);
		Assert.Equal(start.x, At("Credit").x);
	}

	[Fact]
	public void CreditsFollowADragUntilRelease()
	{
		Options();
		Engine.Tap("People");
		Engine.Run(6f);
		var credit = Play.Find("Credit").transform;
		// The press starts 2.5 above the credits. Moving the pointer one unit further, to 3.5,
		// drags them more than 1.5 in half a second.
		Engine.PointAt(credit.position + new Vector3(0, 2.5f, 0));
		Engine.Press(true);
		Engine.Step();
		float y = credit.position.y;
		Engine.PointAt(credit.position + new Vector3(0, 3.5f, 0));
		Engine.Run(0.5f);
		Assert.True(credit.position.y - y > 1.5f);
		Engine.Press(false);
		Engine.Step();
		y = credit.position.y;
		// After release the credits keep scrolling on their own, by 0.3 to 0.4 in half a second.
		Engine.Run(0.5f);
		Assert.InRange(credit.position.y - y, 0.3f, 0.4f);
	}

	[Fact]
	public void AchievementsBoardShowsDoneEntriesAndPercentagesFromThePrefs()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("m_nSumScore", 250);
		PlayerPrefs.SetInt("m_nSumScore500", 1);
		PlayerPrefs.SetInt("m_nHighScore", 450);
		PlayerPrefs.SetInt("m_nSumJumpOilBarrier", 3);
		// The prefs are written first and kept by Title(false), so the board is built from them.
		// ACMPercent is read straight from the returned script.
		var menu = Title(false);
		string[] shown = { "50%", "12%", "2%", "225%", "112%", "75%" };
		for (int i = 0; i < 6; i++) Assert.Equal(shown[i], menu.ACMPercent[i].text);
		Assert.Equal("300%", menu.ACMPercent[24].text);
		Assert.Equal("3%", menu.ACMPercent[25].text);
		Assert.Equal(new Vector3(0.046f, -17.84f, 0), At("ACMComplete0"));
		Assert.Equal(new Vector3(10.046f, -27.84f, 0), At("ACMNotShow3"));
		Assert.Equal(new Vector3(10.046f, -20f, 0), At("ACMComplete4"));
		Assert.Equal(new Vector3(10.046f, -32.1f, 0), At("ACMComplete5"));
		Assert.Equal(new Vector3(7.44f, -22.62f, 0), At("ACMPercent5"));
	}

	[Fact]
	public void AchievementPagesRunFromZeroToEightWithoutPassingEitherEnd()
	{
		Menu();
		Engine.Tap("ACMCircle");
		Engine.Run(1.5f);
		Assert.Equal(-20.1f, At("PrevButton").x);
		for (int i = 0; i < 8; i++) Engine.Tap("NextButton");
		Engine.Tap();
		// The check fails if the eight Next taps and the extra tap carry m_nPageACM past 8. The
		// Prev loop below checks the same at 0.
		Assert.Equal(8, MainMenuScript.m_nPageACM);
		Engine.Run(2f);
		Assert.Equal(0.17f, At("ACMNotShow24").x, 2);
		Assert.Equal(-30.046f, At("ACMNotShow21").x, 2);
		// At an end page the arrow that cannot be used is moved aside: NextButton to x 20 on page
		// 8, and PrevButton to x -20.1 on page 0.
		Assert.Equal(20f, At("NextButton").x);
		for (int i = 0; i < 8; i++) Engine.Tap("PrevButton");
		Engine.Tap();
		Assert.Equal(0, MainMenuScript.m_nPageACM);
		Engine.Run(2f);
		Assert.Equal(0.17f, At("ACMNotShow0").x, 2);
		Assert.Equal(30.046f, At("ACMNotShow3").x, 2);
	}

	[Fact]
	public void MenuMusicFollowsTheBgmPref()
	{
		Options();
		var bgm = Play.Get<AudioSource>("MenuBGM");
		Assert.True(bgm.isPlaying);
		Assert.Equal(1f, bgm.volume);
		Engine.Tap("BGMCircle");
		Engine.Run(0.5f);
		// From volume 1, half a second after BGM is turned off the volume is between 0.45 and 0.5,
		// which is a fade of about one unit per second. Escape then sets it to 0 within one step.
		Assert.InRange(bgm.volume, 0.45f, 0.5f);
		Engine.Press(KeyCode.Escape);
		Engine.Step();
		Assert.Equal(0f, bgm.volume);
	}

	[Fact]
	public void AchievementsBoardWaitsForTheWhiteFadeThenDropsTheCamera()
	{
		Menu();
		var fade = Play.Find("FadeWhite").renderer.material;
		Engine.Tap("ACMCircle");
		// One step after the tap the white fade is more than half opaque and the camera has not
		// moved yet. The camera reaches -20.1 within 0.5 s, and the fade clears by 1.5 s.
		Engine.Step();
		Assert.True(fade.color.a > 0.5f);
		Assert.Equal(0f, Cam.y, 2);
		Engine.Run(0.5f);
		Assert.Equal(-20.1f, Cam.y, 2);
		Engine.Run(1f);
		Assert.True(fade.color.a < 0.05f);
		Assert.True(MainMenuScript.m_bParentCamera);
		// A second Escape while the camera climbs back is not taken: the background rejoins it first.
		Engine.Press(KeyCode.Escape);
		Engine.Run(0.5f);
		Engine.Press(KeyCode.Escape);
		Engine.Run(2f);
		Assert.InRange(Cam.x, -0.01f, 0.01f);
		Engine.Press(KeyCode.Escape);
		Engine.Run(2f);
		Assert.True(Engine.Aim("BG"));
	}

	[Theory]
	[InlineData(RuntimePlatform.IPhonePlayer, true)]
	[InlineData(RuntimePlatform.Android, false)]
	public void TitleBannerComesAfterTwoAndAHalfSecondsForFifteen(RuntimePlatform platform, bool shown)
	{
		// Application.platform is static, so it is put back to IPhonePlayer in finally for the
		// tests that follow.
		Application.platform = platform;
		try
		{
			Title();
			// The checks straddle the window: 2.4 and 2.6 s around its start, and 17.4 and 17.7 s
			// around its end at 2.5 + 15 = 17.5 s.
			Engine.Run(2.4f);
			Assert.False(iADTest.bannerEnabled);
			Engine.Run(0.2f);
			Assert.Equal(shown, iADTest.bannerEnabled);
			Engine.Run(14.8f);
			Assert.Equal(shown, iADTest.bannerEnabled);
			Engine.Run(0.3f);
			Assert.False(iADTest.bannerEnabled);
		}
		finally { Application.platform = RuntimePlatform.IPhonePlayer; }
	}

	[Fact]
	public void OptionsHideTheBannerForThreeSecondsThenShowItForTen()
	{
		Menu();
		// Menu has already run one second, so the banner is up by 2.5 s. The Fork tap hides it, it
		// comes back between 2.9 and 3.1 s later, and it is gone again 10 s after that.
		Engine.Run(1.5f);
		Assert.True(iADTest.bannerEnabled);
		Engine.Tap("Fork");
		Assert.False(iADTest.bannerEnabled);
		Engine.Run(2.9f);
		Assert.False(iADTest.bannerEnabled);
		Engine.Run(0.2f);
		Assert.True(iADTest.bannerEnabled);
		Engine.Run(10f);
		Assert.False(iADTest.bannerEnabled);
	}

	static void ForgetGameCenter()
	{
		// GameCenterBinding keeps its records in statics that outlive a test, so every test that
		// reads them clears them first.
		GameCenterBinding.authenticated = false;
		GameCenterBinding.reportedAchievements.Clear();
		GameCenterBinding.reportedScores.Clear();
	}

	[Fact]
	public void GameCenterGetsThePercentagesAndHighScoreAfterFiveSecondsOnce()
	{
		ForgetGameCenter();
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("m_nSumScore", 1000);
		PlayerPrefs.SetInt("m_nHighScore", 300);
		Title(false);
		Assert.True(GameCenterBinding.authenticated);
		// Nothing is reported at 4.9 s, and all 27 achievements are reported by 5.1 s. With
		// SumScore 1000 the score500 entry is 200, and with HighScore 300 the high200 entry is
		// 150.
		Engine.Run(4.9f);
		Assert.Empty(GameCenterBinding.reportedAchievements);
		Engine.Run(0.2f);
		Assert.Equal(27, GameCenterBinding.reportedAchievements.Count);
		Assert.Equal(200f, GameCenterBinding.reportedAchievements["score500"]);
		Assert.Equal(150f, GameCenterBinding.reportedAchievements["high200"]);
		Assert.Equal(300, GameCenterBinding.reportedScores["highscore"]);
		// The records are cleared and six more seconds are run, which shows that the report is not
		// sent again.
		ForgetGameCenter();
		Engine.Run(6f);
		Assert.Empty(GameCenterBinding.reportedScores);
		// Back in scene 0: the first visit's handlers left the static events with its scene.
		Title(false);
		foreach (string loaded in new[] { "achievementMetadataLoaded", "categoriesLoaded" })
			Assert.Single(((System.Delegate)typeof(GameCenterManager).GetField(loaded, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null)).GetInvocationList());
	}

	[Fact]
	public void GameCenterIsLeftAloneOffIPhone()
	{
		ForgetGameCenter();
		Application.platform = RuntimePlatform.Android;
		try { Title(); Engine.Run(6f); }
		finally { Application.platform = RuntimePlatform.IPhonePlayer; }
		Assert.False(GameCenterBinding.authenticated);
		Assert.Empty(GameCenterBinding.reportedAchievements);
	}

	[Fact]
	public void GameCenterAuthenticatesAndReportsOnlyFromSceneZero()
	{
		ForgetGameCenter();
		Play.Load("Option");
		// The component is added by hand to a scene other than the menu. After 11 s, well past the
		// 5 s report time, nothing has authenticated or been reported.
		new GameObject("GameCenter").AddComponent<ScriptGameCenterConrol>();
		Engine.Run(11f);
		Assert.False(GameCenterBinding.authenticated);
		Assert.Empty(GameCenterBinding.reportedScores);
	}
}
