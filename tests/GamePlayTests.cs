/*
 * Exercises the GamePlay scene end to end through a simulated engine. Run loads the scene with a
 * fixed seed and freshly written PlayerPrefs, can tap through the start screen, and steers the
 * chick by feeding a tilt each frame. Each test seeds the preferences it depends on and drives
 * taps, key presses and time steps. It then checks chick state, the static flags on
 * ChicController, PauseGame and Tutorials, object transforms and the PlayerPrefs the game writes
 * back. Dispose sets Application.platform back to IPhonePlayer after each test, because some tests
 * switch it to Android.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Drives the GamePlay scene: loads it, starts the run, steers the chick by tilt, kills it.
public static class Run
{
	/// <summary>
	/// Sets up a repeatable run without starting it. The screen size and random seed are fixed, and
	/// PlayerPrefs are wiped and refilled from the pairs before the scene loads, so the game reads
	/// them on load. A float value goes through SetFloat; any other value is cast to int, so a
	/// value that is neither a float nor an int throws InvalidCastException.
	/// </summary>
	public static ChicController Load(params (string key, object value)[] prefs)
	{
		Screen.SetResolution(1136, 640, true);
		// Seeding before the load makes Unity's random draws during and after the load repeat from
		// one run to the next.
		UnityEngine.Random.seed = 5;
		// Wiping first keeps values saved by an earlier test from leaking into this one.
		PlayerPrefs.DeleteAll();
		foreach (var p in prefs)
			if (p.value is float f) PlayerPrefs.SetFloat(p.key, f); else PlayerPrefs.SetInt(p.key, (int)p.value);
		Play.Load("GamePlay", false);
		return Play.Get<ChicController>("Chick");
	}

	// Taps the start text once it has grown; the run starts when it has shrunk away.
	public static ChicController Start(params (string key, object value)[] prefs)
	{
		var chick = Load(prefs);
		// The half second lets the start text grow first; the test below shows that a tap at 0.1 s
		// is ignored.
		Engine.Run(0.5f);
		Engine.Tap("FontStart");
		Engine.Run(1f);
		return chick;
	}

	/// <summary>
	/// Looked up anew on each read, so after a reload it returns the new scene's generator.
	/// </summary>
	public static FloorGenerator Floor { get { return Play.Get<FloorGenerator>("FloorController"); } }

	// The generated platform that carries the given number.
	public static GroundScript Platform(int number)
	{
		// Searches all five ground pools for the first platform with this m_fNowScore above y -10,
		// which skips parked pooled platforms (LevelTests finds them at y -20); First throws
		// InvalidOperationException when none matches.
		var f = Floor;
		return f.BeefGround.Concat(f.HotdogGround).Concat(f.PotatoGround).Concat(f.TufuGround).Concat(f.PotatoBurnedGround)
			.Select(g => g.GetComponent<GroundScript>()).First(g => g.m_fNowScore == number && g.transform.position.y > -10);
	}

	// Tilts toward x each frame until done (or the time is up), then levels the device.
	public static void Fly(ChicController chick, Func<float> x, Func<bool> done, float seconds = 8)
	{
		// Runs at most seconds × 60 frames (480 for the default 8 s), and checks done before each
		// step.
		for (int i = 0; i < seconds * 60 && !done(); i++)
		{
			// Tilt is proportional to the horizontal distance left to cover at 0.05 per unit,
			// clamped to ±0.5. For example, a target 4 units to the right gives 0.2, and one 20
			// units to the right gives 1.0, which is clamped to 0.5.
			Engine.Tilt(Mathf.Clamp((x() - chick.transform.position.x) * 0.05f, -0.5f, 0.5f));
			Engine.Step();
		}
		// Levelling afterwards keeps the chick from drifting during the caller's later steps.
		Engine.Tilt(0);
	}

	// Steers left off the start platform into the oil.
	public static void Die(ChicController chick)
	{
		// Steering toward x -20 keeps the chick heading left until it dies, and the assert fails
		// if 8 seconds pass first.
		Fly(chick, () => -20, () => ChicController.Dead);
		Assert.True(ChicController.Dead);
	}

	/// <summary>
	/// Steps without input for up to seconds × 60 frames (360 by default) and does not assert, so
	/// callers check the outcome themselves.
	/// </summary>
	public static void Until(Func<bool> done, float seconds = 6)
	{
		for (int i = 0; i < seconds * 60 && !done(); i++) Engine.Step();
	}
}

public class GamePlayTests : IDisposable
{
	public void Dispose() { Application.platform = RuntimePlatform.IPhonePlayer; }

	static Transform T(string name) { return Play.Find(name).transform; }

	[Theory]
	[InlineData("FontStart")]
	[InlineData("SubBG")]
	public void PreStartTapStartsTheRunOnlyOnceTheTextHasGrown(string target)
	{
		// The first tap at 0.1 s comes before the text has grown and is ignored. A second later
		// the scale sits between 2.5 and 2.97, and the second tap starts the run; the two data
		// rows show the background tap works the same way.
		Run.Load();
		Engine.Run(0.1f);
		Engine.Tap(target);
		Engine.Run(1f);
		Assert.False(ChicController.m_bStartTouch);
		Assert.InRange(T("FontStart").localScale.x, 2.5f, 2.97f);
		Engine.Tap(target);
		Engine.Run(1f);
		Assert.True(ChicController.m_bStartTouch);
		// Once the run starts, the start text and all tutorial and tilt-setting objects are gone,
		// and the score text has moved to y 6.25.
		foreach (var name in new[] { "FontStart", "TutorialCircle", "TutorialQuestionSign", "Tilt_Circle", "Tilt_Gauge", "Tilt_Pic", "Tilt_Point" })
			Assert.Null(Play.Find(name));
		Assert.Equal(6.25f, T("Score").position.y, 2);
	}

	[Fact]
	public void TiltCircleOpensAndTiltPicClosesTheGauge()
	{
		Run.Load();
		Engine.Run(0.5f);
		// The gauge grows to full height (scale y 1) within 0.3 s of tapping the circle, and
		// tapping the picture shrinks it back to 0.
		Engine.Tap("Tilt_Circle");
		Engine.Run(0.3f);
		Assert.Equal(1f, T("Tilt_Gauge").localScale.y, 2);
		Engine.Tap("Tilt_Pic");
		Engine.Run(0.3f);
		Assert.Equal(0f, T("Tilt_Gauge").localScale.y, 2);
	}

	[Theory]
	[InlineData(3.5f, 5.5f)]
	[InlineData(9f, 7f)]
	[InlineData(-4f, 1.36f)]
	public void DraggingTheTiltPointSavesItsHeightAndTheGain(float fingerY, float height)
	{
		// The point comes to rest at a height that differs from the finger's: finger 3.5 gives
		// 5.5, 9 gives 7 and -4 gives 1.36. The saved gain follows from that height. For example,
		// height 7 gives 1 + 2.82 / 5.64 = 1.5, and 1.36 gives 1 − 2.82 / 5.64 = 0.5.
		Run.Load();
		Engine.Run(0.5f);
		var point = T("Tilt_Point");
		Engine.PointAt(point.position);
		// Press, drag and release each get their own frame, so the game sees them in separate
		// updates.
		Engine.Press(true);
		Engine.Step();
		Engine.PointAt(new Vector3(point.position.x, fingerY, 0));
		Engine.Step();
		Engine.Press(false);
		Engine.Step();
		Assert.Equal(height, point.localPosition.y, 3);
		Assert.Equal(height, PlayerPrefs.GetFloat("m_ObjTiltPosY"), 3);
		Assert.Equal(1f + (height - 4.18f) / 5.64f, PlayerPrefs.GetFloat("m_fRangeTilt"), 3);
	}

	[Theory]
	[InlineData(0.2f, 1f, 0.2f)]
	[InlineData(-0.9f, 1f, -0.5f)]
	[InlineData(0.2f, 1.5f, 0.3f)]
	public void TiltSteersTheAirborneChickByTheSavedGainAndTheCameraFollows(float tilt, float gain, float step)
	{
		// One frame of tilt moves the chick by tilt × gain, but not more than 0.5. Tilt 0.2 with
		// gain 1 moves it 0.2, tilt -0.9 is held to -0.5, and tilt 0.2 with gain 1.5 moves it 0.3.
		// A second later the camera sits 2.5 ahead of the chick at height 2.
		var chick = Run.Start(("SetTlitFirstStart", 1), ("m_fRangeTilt", gain)).transform;
		float x = chick.position.x;
		Engine.Tilt(tilt);
		Engine.Step();
		Engine.Tilt(0);
		Assert.Equal(x + step, chick.position.x, 4);
		Engine.Run(1f);
		Assert.Equal(chick.position.x + 2.5f, Camera.main.transform.position.x, 2);
		Assert.Equal(2f, Camera.main.transform.position.y, 2);
	}

	[Fact]
	public void LandingOnAGeneratedPlatformBouncesAndScoresItsNumber()
	{
		var chick = Run.Start();
		var platform = Run.Platform(1);
		// Flies over platform 1 until the first score. The landing sets the velocity straight up
		// to 17, shows "1", and adds exactly one to the total for the platform's type, with the
		// other four totals at 0.
		Run.Fly(chick, () => platform.transform.position.x, () => chick.m_nScore > 0);
		Assert.Equal(1, chick.m_nScore);
		Assert.Equal(new Vector3(0, 17, 0), chick.rigidbody.velocity);
		Assert.Equal("1", Play.Get<TextMesh>("Score").text);
		var totals = new[] { "m_nSumBeefGround", "m_nSumHotdogGround", "m_nSumPotatoGround", "m_nSumTufuGround", "m_nSumBurnedGround" };
		// The totals are in the same type order as the pools (beef, hotdog, potato, tufu, burned),
		// so the cast ground type indexes this array directly.
		for (int type = 0; type < 5; type++)
			Assert.Equal(type == (int)platform.m_fGroundType ? 1 : 0, PlayerPrefs.GetInt(totals[type]));
		Assert.Equal(0, PlayerPrefs.GetInt("m_nCountJumpDouble"));
	}

	[Fact]
	public void SkippingThreePlatformsUnlocksHyperJumpAndTheBannerComesAndGoes()
	{
		var chick = Run.Start();
		// Landing on platform 4 skips 1 to 3, so the score jumps to 4 and sets the double-jump
		// count to 1. The "Hyper Jump" banner reaches y 10.21 after a second, is back at 15 four
		// seconds later, and clears m_bAcmUnlock.
		var platform = Run.Platform(4);
		Run.Fly(chick, () => platform.transform.position.x, () => chick.m_nScore > 0);
		Assert.Equal(4, chick.m_nScore);
		Assert.Equal(1, PlayerPrefs.GetInt("m_nCountJumpDouble"));
		Assert.Equal("Hyper Jump", chick.NameACmUnlock.text);
		Engine.Run(1f);
		Assert.Equal(10.21f, chick.AcmUnlock.transform.position.y, 2);
		Engine.Run(4f);
		Assert.Equal(15f, chick.AcmUnlock.transform.position.y, 2);
		Assert.False(chick.m_bAcmUnlock);
	}

	[Theory]
	[InlineData(200, "Bronze Medal")]
	[InlineData(400, "Silver Medal")]
	[InlineData(600, "Gold Medal")]
	public void HighScoresUnlockTheMedalsAndTheBannerNamesTheLast(int score, string medal)
	{
		var chick = Run.Start();
		// The start platform is given the score, and the next bounce off it reports that number.
		// Every medal threshold at or below the score is saved as 1, and the banner names the
		// highest medal reached.
		Play.Find("StartPlatform").SendMessage("SetScore", (float)score);
		Run.Until(() => chick.m_nScore > 0);
		Engine.Step();
		Assert.Equal(score, chick.m_nScore);
		for (int s = 200; s <= 600; s += 200)
			Assert.Equal(s <= score ? 1 : 0, PlayerPrefs.GetInt("m_nHighScore" + s));
		Assert.Equal(medal, chick.NameACmUnlock.text);
		Assert.True(chick.m_bAcmUnlock);
	}

	[Theory]
	[InlineData(0, "m_nSumBeefGround", "Beef Bouncer")]
	[InlineData(1, "m_nSumHotdogGround", "Sausage Bouncer")]
	[InlineData(2, "m_nSumPotatoGround", "Potato Bouncer")]
	[InlineData(3, "m_nSumTufuGround", "Tufu Bouncer")]
	[InlineData(4, "m_nSumBurnedGround", "Burning Meat Bouncer")]
	public void TheHundredthLandingOnAFoodUnlocksItsAchievement(int type, string total, string name)
	{
		// Starting the total at 99 makes the first landing the hundredth. Both sound prefs are on
		// so that the crack sound can play, and only the burned type (4) plays it. The x component
		// of the Vector3 sent with SetType carries the ground type.
		var chick = Run.Start((total, 99), ("m_nCheckMute", 1), ("m_nCheckSFX", 1));
		Play.Find("StartPlatform").SendMessage("SetType", new Vector3(type, 0, 0));
		Run.Until(() => PlayerPrefs.GetInt(total) == 100);
		Engine.Step();
		Assert.Equal(name, chick.NameACmUnlock.text);
		Assert.Equal(type == 4, Play.Get<AudioSource>("CrackSound").isPlaying);
		// Four seconds later the total still reads 100.
		Engine.Run(4f);
		Assert.Equal(100, PlayerPrefs.GetInt(total));
	}

	// Puts a pooled pickup on the chick, handed out as FloorGenerator hands them out.
	static GameObject Take(System.Collections.Generic.List<GameObject> pool, int i, int type, ChicController chick)
	{
		// Sends SetTypeHelper with (type, slot, 1), puts the pickup on the chick and steps two
		// frames before returning it.
		pool[i].SendMessage("SetTypeHelper", new Vector3(type, i, 1));
		pool[i].transform.position = chick.transform.position;
		Engine.Step();
		Engine.Step();
		return pool[i];
	}

	[Fact]
	public void BoostFliesTheChickForwardThenLaunchesIt()
	{
		// The count starts at 98, so the second pickup makes it 100, which saves m_nDoubleBoost
		// and shows "Hot & Spicy". While boosting, the chick is a trigger and holds its height
		// while travelling more than 100 units.
		var chick = Run.Start(("m_nSumCountGetBoost", 98));
		Take(Run.Floor.BoostHelper, 0, 0, chick);
		Assert.True(ChicController.m_bGetBoostMode);
		Assert.True(chick.collider.isTrigger);
		float x = chick.transform.position.x, y = chick.transform.position.y;
		Engine.Run(1f);
		Take(Run.Floor.BoostHelper, 1, 0, chick);
		Assert.Equal(100, PlayerPrefs.GetInt("m_nSumCountGetBoost"));
		Assert.Equal(1, PlayerPrefs.GetInt("m_nDoubleBoost"));
		Assert.Equal("Hot & Spicy", chick.NameACmUnlock.text);
		Engine.Run(4.3f);
		Assert.True(ChicController.m_bGetBoostMode);
		Assert.Equal(y, chick.transform.position.y, 3);
		Assert.True(chick.transform.position.x > x + 100);
		// Once boost mode ends, the chick is launched with a vertical speed between 14.8 and 15,
		// and gravity and solid collision return.
		Run.Until(() => !ChicController.m_bGetBoostMode, 0.2f);
		Assert.InRange(chick.rigidbody.velocity.y, 14.8f, 15f);
		Assert.True(chick.rigidbody.useGravity);
		Assert.False(chick.collider.isTrigger);
		// Picks the nearest platform by x among the four non-burned pools. The boost passed
		// several platforms, so the score on landing is above 3, and it still counts as no double
		// jump.
		var next = Run.Floor.BeefGround.Concat(Run.Floor.HotdogGround).Concat(Run.Floor.PotatoGround).Concat(Run.Floor.TufuGround)
			.OrderBy(g => Math.Abs(g.transform.position.x - chick.transform.position.x)).First().transform;
		Run.Fly(chick, () => next.position.x, () => chick.m_nScore > 0);
		Assert.True(chick.m_nScore > 3);
		Assert.Equal(0, PlayerPrefs.GetInt("m_nCountJumpDouble"));
	}

	[Fact]
	public void ShieldTurnsTheOilIntoABounceUntilItBlinksOutAfterEightSeconds()
	{
		// The count starts at 99, so this pickup makes it 100. The shield becomes a child of the
		// chick and turns flying into the oil into a jump off it, which saves the first-oil-jump
		// flag and shows its banner.
		var chick = Run.Start(("m_nSumCountGetBarrier", 99));
		var shield = Take(Run.Floor.BarrierHelper, 0, 1, chick);
		Assert.True(ChicController.m_bGetBarrierMode);
		Assert.Equal(100, PlayerPrefs.GetInt("m_nSumCountGetBarrier"));
		Assert.Same(chick.transform, shield.transform.parent);
		Run.Fly(chick, () => -20, () => chick.m_nSumJumpOilBarrier > 0);
		Assert.False(ChicController.Dead);
		Assert.Equal(1, PlayerPrefs.GetInt("m_nACMJumpOilBarrier1"));
		Assert.Equal("First Time Touching", chick.NameACmUnlock.text);
		bool blinked = false;
		// The closure sets blinked if the shield's renderer is off in any frame before barrier
		// mode ends. After that the timer is near 0, the shield is detached, and the oil kills the
		// chick within 5 s.
		Run.Until(() => { blinked |= !shield.renderer.enabled; return !ChicController.m_bGetBarrierMode; }, 8);
		Assert.True(blinked);
		Assert.InRange(chick.m_fTimeHelper, 0, 0.1f);
		Assert.Null(shield.transform.parent);
		Run.Until(() => ChicController.Dead, 5);
		Assert.True(ChicController.Dead);
	}

	[Fact]
	public void ForkCatchesTheChickAndCarriesItUpToDeath()
	{
		var chick = Run.Start();
		var fork = Run.Floor.Fork[0];
		// The fork is put 4 above the chick and 0.4 further back. In GetDataEnemy the x component
		// picks the kind: 0 here, 1 for the spatula, 2 for the oil bomb and 3 for the basket in
		// the tests below.
		fork.transform.position = chick.transform.position + new Vector3(0, 4, 0.4f);
		fork.SendMessage("GetDataEnemy", new Vector3(0, 0, 1));
		// After the catch, the chick plays BeCatched and is dead within 2 s at a height between 11
		// and 12.
		Run.Until(() => ChicController.m_bCatched, 1);
		Engine.Step();
		Assert.True(ChicController.m_bCatched);
		Assert.True(chick.animation.IsPlaying("BeCatched"));
		Run.Until(() => ChicController.Dead, 2);
		Assert.True(ChicController.Dead);
		Assert.InRange(chick.transform.position.y, 11, 12);
	}

	[Theory]
	[InlineData(0f, -20f)]
	[InlineData(1.3f, 0f)]
	public void SpatulaKnocksTheChickBackOrStopsItByItsSwing(float wait, float knock)
	{
		var chick = Run.Start();
		var spatula = Run.Floor.Spartula[0];
		// The spatula starts 100 up, out of the way, while the wait decides where its swing is; it
		// is then moved in front of the chick.
		spatula.transform.position = new Vector3(chick.transform.position.x + 2, 100, -1.3f);
		spatula.SendMessage("GetDataEnemy", new Vector3(1, 0, 1));
		Engine.Run(wait);
		spatula.transform.position = chick.transform.position + new Vector3(2, 16, 0.7f);
		int vibrations = iPhoneUtils.vibrations;
		// The chick flies right for at most half a second until the hit vibrates once. With no
		// wait the chick is knocked back at -20; after 1.3 s it is stopped dead. In both cases it
		// is left grounded.
		Run.Fly(chick, () => 10, () => iPhoneUtils.vibrations > vibrations, 0.5f);
		Assert.Equal(vibrations + 1, iPhoneUtils.vibrations);
		Assert.Equal(new Vector3(knock, 0, 0), chick.rigidbody.velocity);
		Assert.False(chick.m_bOnAir);
	}

	[Theory]
	[InlineData(0f)]
	[InlineData(2.5f)]
	public void BasketCatchesTheChickAboveItOrIsEvaded(float offset)
	{
		var chick = Run.Start();
		var basket = Run.Floor.Basket[0];
		// With offset 0 the basket is straight below the chick and catches it, killing it at
		// height 9 or more. With offset 2.5 the chick evades it, which saves m_nEvadeBasketSuccess
		// and shows "Frying Basket Avoider". In both cases the basket's m_bCensorBasket is set.
		basket.transform.position = new Vector3(chick.transform.position.x + offset, -1.8f, -2.6f);
		basket.SendMessage("GetDataEnemy", new Vector3(3, 0, 1));
		Run.Until(() => ChicController.Dead || PlayerPrefs.GetInt("m_nEvadeBasketSuccess") == 1, 5);
		Assert.True(basket.GetComponent<EnemyController>().m_bCensorBasket);
		Assert.Equal(offset == 0, ChicController.Dead);
		if (offset == 0) Assert.True(chick.transform.position.y >= 9);
		else Assert.Equal("Frying Basket Avoider", chick.NameACmUnlock.text);
	}

	[Fact]
	public void OilBombSnapsTheChickIntoItsOil()
	{
		var chick = Run.Start();
		var bomb = Run.Floor.OilBomb[0];
		// The bomb is half a unit ahead of the chick. The chick ends dead at the bomb's x and at
		// height -5.
		bomb.transform.position = new Vector3(chick.transform.position.x + 0.5f, -1.7f, -2.8f);
		bomb.SendMessage("GetDataEnemy", new Vector3(2, 0, 1));
		var output = new System.IO.StringWriter();
		var console = Console.Out;
		// Console output is captured to check that no exception text is printed. The finally block
		// restores the console even if waiting fails.
		Console.SetOut(output);
		try { Run.Until(() => ChicController.Dead, 4); }
		finally { Console.SetOut(console); }
		Assert.True(ChicController.Dead);
		Assert.DoesNotContain("Exception", output.ToString());
		Assert.Equal(bomb.transform.position.x, chick.transform.position.x, 3);
		Assert.Equal(-5f, chick.transform.position.y, 1);
	}

	[Theory]
	[InlineData(RuntimePlatform.IPhonePlayer)]
	[InlineData(RuntimePlatform.Android)]
	public void DeathInTheOilSavesTheTotalsAndHighScoreAndShowsTheGameOverPanel(RuntimePlatform platform)
	{
		Application.platform = platform;
		// Saved totals plus this run: score sum 10 + 7 = 17, deaths 49 + 1 = 50 (which unlocks
		// "Fried Chicken"), and a high score of 6 beaten by 7. m_nChooseNever is preset to 1, the
		// value the Never answer saves below.
		var chick = Run.Start(("m_nSumScore", 10), ("m_nSumCountDeaded", 49), ("m_nHighScore", 6), ("m_nChooseNever", 1));
		Play.Find("StartPlatform").SendMessage("SetScore", 7f);
		Run.Until(() => chick.m_nScore == 7);
		Run.Die(chick);
		Engine.Step();
		Assert.Equal(17, PlayerPrefs.GetInt("m_nSumScore"));
		Assert.Equal(50, PlayerPrefs.GetInt("m_nSumCountDeaded"));
		Assert.Equal("Fried Chicken", chick.NameACmUnlock.text);
		Assert.Equal(7, PlayerPrefs.GetInt("m_nHighScore"));
		Assert.Equal("7", chick.m_gScore[1].text);
		Assert.Equal("7", chick.m_gScore[2].text);
		Assert.True(chick.animation.IsPlaying("Dead"));
		Assert.Equal("Dead", chick.body.renderer.material.mainTexture.name);
		// Four seconds on, the ending wave has run and the game-over buttons are in place. On
		// Android the leaderboard button cannot be aimed at.
		Engine.Run(4f);
		Assert.True(chick.m_bEndingWave);
		Assert.Equal(-1.2f, T("TryAgain2").position.y, 2);
		Assert.Equal(-1.11f, T("BackMenu").position.y, 2);
		if (platform == RuntimePlatform.Android) Assert.False(Engine.Aim("Gamecenter"));
		else Assert.Equal(2.8f, T("Gamecenter").localPosition.y, 2);
		Assert.Equal(0.6f, T("NewHighScore").localPosition.y, 2);
	}

	// Dies and waits for the end of the wave, when the rating check runs.
	static ChicController GameOver(params (string key, object value)[] prefs)
	{
		var chick = Run.Start(prefs);
		Run.Die(chick);
		Run.Until(() => chick.m_bEndingWave);
		return chick;
	}

	[Theory]
	[InlineData("Rating_Yes", 1, 0)]
	[InlineData("Rating_Never", 1, 0)]
	[InlineData("Rating_Later", 0, 4)]
	public void RatingPromptShowsAtTheFirstGameOverAndKeepsTheAnswer(string answer, int never, int count)
	{
		var chick = GameOver();
		var rating = chick.CheckRate;
		// At the first game over the prompt is showing (m_bEndShowCheckRate false) over a
		// half-transparent fade. Its Yes picture grows to 10.87 in 0.7 s.
		Assert.False(rating.m_bEndShowCheckRate);
		Assert.Equal(0.5f, rating.FadeWhite.material.color.a);
		Engine.Run(0.7f);
		Assert.Equal(10.87f, rating.YesPic.transform.localScale.x, 2);
		// Tapping TryAgain2 while the prompt shows does not reload; the chick is the same object.
		// An answer then closes the prompt: Yes and Never save never = 1 with count 0, Later saves
		// count 4, and the picture shrinks to 0 within 0.3 s.
		Engine.Tap("TryAgain2");
		Engine.Tap(answer);
		Assert.Same(chick, Play.Get<ChicController>("Chick"));
		Assert.True(rating.m_bEndShowCheckRate);
		Assert.Equal(0f, rating.FadeWhite.material.color.a);
		Assert.Equal(never, PlayerPrefs.GetInt("m_nChooseNever"));
		Assert.Equal(count, PlayerPrefs.GetInt("m_nCountShowRate"));
		if (answer == "Rating_Yes") Assert.Equal("market://details?id=com.norletra.games.nakedwing", Application.openedURL);
		Engine.Run(0.3f);
		Assert.Equal(0f, rating.YesPic.transform.localScale.x);
	}

	[Fact]
	public void TryAgain2ReloadsAndTheRatingIsDueAfterFourMorePlays()
	{
		// With count 4 and stack 3, this game over raises the stack to 4 and shows no prompt.
		// TryAgain2 reloads with a new chick and the static Dead flag reset, and the next game
		// over shows the prompt.
		var chick = GameOver(("m_nCountShowRate", 4), ("m_nStackShowRate", 3));
		Assert.True(chick.CheckRate.m_bEndShowCheckRate);
		Assert.Equal(4, PlayerPrefs.GetInt("m_nStackShowRate"));
		Engine.Tap("TryAgain2");
		var again = Play.Get<ChicController>("Chick");
		Assert.NotSame(chick, again);
		Assert.False(ChicController.Dead);
		Engine.Run(0.5f);
		Engine.Tap("FontStart");
		Engine.Run(1f);
		Run.Die(again);
		Run.Until(() => again.m_bEndingWave);
		Assert.False(again.CheckRate.m_bEndShowCheckRate);
	}

	[Fact]
	public void AfterASecondLaterTheNextPlayHasNoPrompt()
	{
		// With count 4 and stack 4, the prompt shows at once. After Later and a reload, the next
		// game over shows no prompt and leaves the stack at 1.
		var chick = GameOver(("m_nCountShowRate", 4), ("m_nStackShowRate", 4));
		Assert.False(chick.CheckRate.m_bEndShowCheckRate);
		Engine.Tap("Rating_Later");
		Engine.Tap("TryAgain2");
		var again = Play.Get<ChicController>("Chick");
		Engine.Run(0.5f);
		Engine.Tap("FontStart");
		Engine.Run(1f);
		Run.Die(again);
		Run.Until(() => again.m_bEndingWave);
		Assert.True(again.CheckRate.m_bEndShowCheckRate);
		Assert.Equal(1, PlayerPrefs.GetInt("m_nStackShowRate"));
	}

	[Fact]
	public void BackMenuReturnsToTheMainMenuAfterOneSecond()
	{
		GameOver(("m_nChooseNever", 1));
		// The level is still GamePlay at 0.9 s and is MainMenu by 1.1 s.
		Engine.Tap("BackMenu");
		Assert.True(ChicController.m_bbackmenu);
		Engine.Run(0.9f);
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void GamecenterShowsTheAllTimeLeaderboard()
	{
		// The static value is cleared first, so the assert sees only what this tap shows.
		GameCenterBinding.shownLeaderboard = null;
		GameOver(("m_nChooseNever", 1));
		Engine.Tap("Gamecenter");
		Assert.Equal(GameCenterLeaderboardTimeScope.AllTime, GameCenterBinding.shownLeaderboard);
	}

	[Fact]
	public void FacebookAuthorizesOnceThenShares()
	{
		// A fresh instance starts unbound. The first tap binds it and records one share of 1, and
		// the second tap records another share.
		Facebook.instance = new Facebook();
		var chick = GameOver(("m_nChooseNever", 1));
		Engine.Tap("Facebook");
		Assert.True(Facebook.instance.IsBinded);
		Assert.Equal(new[] { 1 }, chick.Share.shares);
		Engine.Tap("Facebook");
		Assert.Equal(new[] { 1, 1 }, chick.Share.shares);
	}

	[Theory]
	[InlineData("escape")]
	[InlineData("PauseButton")]
	[InlineData("background")]
	public void PauseFreezesTheChickShowsTheBannerAndResumeRestoresItsFlight(string how)
	{
		// Android is set here; after the pause, the tests expect the banner ad to be shown.
		Application.platform = RuntimePlatform.Android;
		var chick = Run.Start();
		Assert.False(LunarAdmob.cur.bannerShown);
		float vy = chick.rigidbody.velocity.y;
		if (how == "escape") Engine.Press(KeyCode.Escape);
		else if (how == "PauseButton") Engine.Tap("PauseButton");
		else { Engine.ApplicationPause(true); Engine.Step(); }
		Engine.Step();
		Assert.True(PauseGame.m_bIsPause);
		var at = chick.transform.position;
		// While paused, the chick does not move for a whole second and the Menu button sits at y
		// -1.18. Resume clears the pause, restores gravity and a vertical speed within 0.7 below
		// the one before, and parks Menu at y 42.
		Engine.Run(1f);
		Assert.Equal(at, chick.transform.position);
		Assert.True(LunarAdmob.cur.bannerShown);
		Assert.Equal(-1.18f, T("Menu").position.y, 2);
		Engine.Tap("Resume");
		Assert.False(PauseGame.m_bIsPause);
		Assert.InRange(chick.rigidbody.velocity.y, vy - 0.7f, vy);
		Assert.True(chick.rigidbody.useGravity);
		Assert.Equal(42f, T("Menu").position.y, 2);
	}

	[Fact]
	public void EscapeAgainClosesThePause()
	{
		Run.Start();
		Engine.Press(KeyCode.Escape);
		// The second Escape closes the pause and parks Resume at y 42.
		Engine.Press(KeyCode.Escape);
		Assert.False(PauseGame.m_bIsPause);
		Assert.Equal(42f, T("Resume").position.y, 2);
	}

	[Fact]
	public void PauseMenuReturnsToTheMainMenuAfterOneSecond()
	{
		Run.Start();
		Engine.Press(KeyCode.Escape);
		Engine.Tap("Menu");
		Assert.True(PauseGame.m_bBackMenu);
		// Menu is taken: Resume and Escape in the second before the menu loads don't resume.
		Engine.Tap("Resume");
		Assert.True(PauseGame.m_bIsPause);
		Engine.Press(KeyCode.Escape);
		Assert.True(PauseGame.m_bIsPause);
		// The level switch falls between 0.75 s and 1.05 s after the Menu tap.
		Engine.Run(0.75f);
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Engine.Run(0.3f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PauseTryAgainReloadsTheLevel()
	{
		var chick = Run.Start();
		Engine.Tap("PauseButton");
		// TryAgain reloads a new, unstarted chick, and the pause flag is cleared.
		Engine.Tap("TryAgain");
		Assert.NotSame(chick, Play.Get<ChicController>("Chick"));
		Assert.False(PauseGame.m_bIsPause);
		Assert.False(ChicController.m_bStartTouch);
	}

	[Fact]
	public void PauseTutorialDropsTheCameraAndBackPauseReturnsIt()
	{
		Run.Start();
		Engine.Tap("PauseButton");
		var at = Camera.main.transform.position;
		// The tutorial drops the camera to y -90.1 within 1.5 s, and Next counts page 1. BackPause
		// resets the page count to 0 and returns the camera to where it was within a second, still
		// paused.
		Engine.Tap("Tutorial");
		Assert.True(PauseGame.m_bTutorials);
		Engine.Run(1.5f);
		Assert.Equal(-90.1f, Camera.main.transform.position.y, 2);
		Engine.Tap("Next");
		Assert.Equal(1, Tutorials.m_nCountPic);
		Engine.Tap("BackPause");
		Assert.False(PauseGame.m_bTutorials);
		Assert.Equal(0, Tutorials.m_nCountPic);
		Engine.Run(1f);
		Assert.Equal(at, Camera.main.transform.position);
		Assert.True(PauseGame.m_bIsPause);
	}

	[Fact]
	public void TutorialBeforeStartDropsTheCameraPagesWithinFourPagesAndLeavesByEscape()
	{
		Run.Load();
		Engine.Run(0.5f);
		Engine.Tap("TutorialQuestionSign");
		Assert.True(ChicController.m_bGotoTutorialbeforeStart);
		Engine.Run(1.5f);
		Assert.Equal(-90.1f, Camera.main.transform.position.y, 2);
		Assert.Equal(0, Tutorials.m_nCountPic);
		// Three Next taps reach page 3, and a bare tap on nothing leaves the count at 3. Back
		// returns to page 2 and slides it to x 0 within a second.
		for (int i = 0; i < 3; i++) Engine.Tap("Next");
		Engine.Tap();
		Assert.Equal(3, Tutorials.m_nCountPic);
		Engine.Tap("Back");
		Engine.Run(1f);
		Assert.Equal(2, Tutorials.m_nCountPic);
		Assert.Equal(0f, T("TutorialPage2").position.x, 1);
		// Escape leaves the tutorial, resets the page to 0 and lifts the camera back to y 2 within
		// 2 s, and the run is still unstarted.
		Engine.Press(KeyCode.Escape);
		Assert.False(ChicController.m_bGotoTutorialbeforeStart);
		Assert.Equal(0, Tutorials.m_nCountPic);
		Engine.Run(2f);
		Assert.Equal(2f, Camera.main.transform.position.y, 2);
		Assert.False(ChicController.m_bStartTouch);
	}

	[Theory]
	[InlineData(1, 0.35f)]
	[InlineData(0, 0f)]
	public void GameplayMusicFadesInToItsLevelWhenTheMusicIsOn(int bgm, float volume)
	{
		Run.Load(("m_nCheckBGM", bgm), ("m_nCheckMute", 1));
		var music = Play.Get<AudioSource>("GameplayMusic");
		Assert.True(music.isPlaying);
		Engine.Run(0.5f);
		// After 0.5 s the volume is 31/70 of its level, for example 0.35 × 31 / 70 = 0.155. After
		// 1.5 s it is 0.35. With music off the source still plays, at 0.
		Assert.Equal(volume * 31 / 70, music.volume, 3);
		Engine.Run(1f);
		Assert.Equal(volume, music.volume, 3);
	}
}
