/*
 * Checks the platform generator by carrying the chick high above the level, so it never lands and
 * the camera and generator keep moving ahead. Kitchen.Record watches the five ground pools for the
 * next platform number and, in the same frame, notes any hazard or helper whose x changed and lies
 * ahead of the camera. The log it builds lets the tests check gaps, levels, hazard spacing, slides
 * and helpers. Gaps are measured edge to edge using Half, a half-width for each ground type
 * indexed by m_fGroundType in pool order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Test helper: the GamePlay scene's level parts, a flight that carries the chick ahead high above
// them (so the camera and the generator move on), and a log of what the generator places.
public static class Kitchen
{
	/// <summary>
	/// Indexed by ground type 0–4 in pool order: beef, hotdog, potato, tufu, burned potato.
	/// </summary>
	public static readonly float[] Half = { 2.75f, 1.35f, 2.6f, 2.2f, 2.8f };
	public static FloorGenerator Floor { get { return Play.Get<FloorGenerator>("FloorController"); } }
	public static float CamX { get { return Camera.main.transform.position.x; } }

	public static List<GameObject>[] Pools()
	{
		var f = Floor;
		return new[] { f.BeefGround, f.HotdogGround, f.PotatoGround, f.TufuGround, f.PotatoBurnedGround };
	}

	public static List<GroundScript> Platforms() { return Pools().SelectMany(p => p).Select(g => g.GetComponent<GroundScript>()).ToList(); }

	public static void Load(int seed, bool start = true, bool sound = false)
	{
		PlayerPrefs.DeleteAll();
		if (sound) { PlayerPrefs.SetInt("m_nCheckSFX", 1); PlayerPrefs.SetInt("m_nCheckMute", 1); }
		UnityEngine.Random.seed = seed;
		Play.Load("GamePlay", false);
		// Waits a second for the start text to grow, taps it, then allows 1.5 s for the run to
		// begin.
		if (start) { Engine.Run(1); Engine.Tap("FontStart"); Engine.Run(1.5f); Assert.True(ChicController.m_bStartTouch); }
	}

	// Steps until done, moving the chick on by speed units a frame at height y (speed 0 holds it).
	public static void Fly(Func<bool> done, float speed = 2, float y = 30, Action look = null)
	{
		var chick = Play.Find("Chick");
		for (int i = 0; i < 20000 && !done(); i++)
		{
			// Pins the height and a z of -2 and zeroes the velocity each frame, so physics never
			// carries the chick down or away. The loop is capped at 20000 frames, and the final
			// assert fails if done never became true.
			chick.transform.position = new Vector3(chick.transform.position.x + speed, y, -2);
			chick.rigidbody.velocity = Vector3.zero;
			Engine.Step();
			if (look != null) look();
		}
		Assert.True(done());
	}

	public static void Hold(float seconds, float y = 30, Action look = null)
	{
		// Holds the chick in place for n = round(seconds × 60) frames. done is checked before each
		// step and is true from the n-th check on, so exactly n steps run; for example, 0.5 s
		// gives 30.
		int n = (int)Math.Round(seconds * 60), i = 0;
		Fly(() => i++ >= n, 0, y, look);
	}

	/// <summary>
	/// For a sliding platform, x is where its slide starts, and range is how far it slides.
	/// </summary>
	public class Placed { public GroundScript ground; public int score; public float type, x, slide, range, level; public GameObject hazard, helper; public Vector3 at, helperAt; }

	// Flies on until the platform numbered last is placed, logging each platform with the hazard
	// and helper placed in the same frame.
	public static List<Placed> Record(int last, float speed = 2)
	{
		var f = Floor;
		var grounds = Platforms();
		var others = f.Fork.Concat(f.Spartula).Concat(f.OilBomb).Concat(f.Basket).Concat(f.BoostHelper).Concat(f.BarrierHelper).ToList();
		// Keeps the last seen x of every hazard and helper; a part counts as placed in the frame
		// its x changes.
		var xs = others.ToDictionary(o => o, o => o.transform.position.x);
		var log = new List<Placed>();
		// Starts from the highest number already placed. Each frame logs at most one new platform,
		// the one numbered score + 1.
		int score = (int)grounds.Max(g => g.m_fNowScore);
		Fly(() => score >= last, speed, look: () =>
		{
			var g = grounds.FirstOrDefault(p => p.m_fNowScore == score + 1);
			if (g == null) return;
			score++;
			var p = new Placed { ground = g, score = score, type = g.m_fGroundType, slide = g.m_fDataSlide, range = g.m_fRangeSlide, level = FloorGenerator.Level };
			p.x = p.slide == 1 ? g.m_fStartSlide : g.transform.position.x;
			foreach (var o in others.Where(o => o.transform.position.x != xs[o]).ToList())
			{
				xs[o] = o.transform.position.x;
				// Parts that moved behind the camera were handed back; their new x is stored but
				// they are not logged.
				if (xs[o] < CamX) continue;
				// A HelperScript marks a helper, and anything else is a hazard. If two move in the
				// same frame, the later one overwrites the earlier.
				if (o.GetComponent<HelperScript>() != null) { p.helper = o; p.helperAt = o.transform.position; }
				else { p.hazard = o; p.at = o.transform.position; }
			}
			log.Add(p);
		});
		return log;
	}

	public static bool Slot(string pool, int i)
	{
		// Reads the private bool array named after the pool plus "_Active" by reflection; GetValue
		// throws if no such field exists.
		var field = typeof(FloorGenerator).GetField(pool + "_Active", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		return ((bool[])field.GetValue(Floor))[i];
	}
}

public class LevelTests
{
	/// <summary>
	/// Clear space between the far end of a and the near edge of b. For example, beef at x 10 with
	/// range 0 and hotdog at 16.6 gives 16.6 − 10 − 2.75 − 1.35 = 2.5.
	/// </summary>
	static float Gap(Kitchen.Placed a, Kitchen.Placed b) { return b.x - (a.x + a.range) - Kitchen.Half[(int)a.type] - Kitchen.Half[(int)b.type]; }

	[Fact]
	public void PlatformsArePlacedAheadOfTheCameraWithGapsTypesAndNumbers()
	{
		Kitchen.Load(1, start: false);
		Engine.Run(0.5f);
		var pools = Kitchen.Pools();
		var placed = Kitchen.Platforms().Where(g => g.transform.position.y > -10).OrderBy(g => g.m_fNowScore)
			.Select(g => new Kitchen.Placed { ground = g, score = (int)g.m_fNowScore, type = g.m_fGroundType, x = g.transform.position.x }).ToList();
		Assert.True(placed.Count >= 5);
		Assert.Equal(Enumerable.Range(1, placed.Count), placed.Select(p => p.score));
		// At level 1 every gap, including the space from the camera's start at x 3 to the first
		// platform's left edge, lies between 1.5 and 1.5 + 1 / 1.5 ≈ 2.17.
		Assert.InRange(placed[0].x - Kitchen.Half[(int)placed[0].type] - 3, 1.5f, 1.5f + 1 / 1.5f);
		for (int i = 1; i < placed.Count; i++)
			Assert.InRange(Gap(placed[i - 1], placed[i]), 1.5f, 1.5f + 1 / 1.5f);
		// Each type fills its own pool from slot 0 on.
		for (int t = 0; t < 5; t++)
			Assert.Equal(placed.Where(p => p.type == t).Select(p => p.ground.gameObject), pools[t].Take(placed.Count(p => p.type == t)));
		// Placing goes on, one a frame, until the last platform is 30 ahead of the camera (which started at x 3).
		Assert.True(placed[placed.Count - 1].x - 30 >= Kitchen.CamX);
		// The platform before the last was still within 30 of the camera's start, so placing
		// stopped just after crossing that line.
		Assert.True(placed[placed.Count - 2].x - 30 < 3);
	}

	[Fact]
	public void PoolsWrapAndPartsHandedBackAreParkedWithTheirSlotsFreed()
	{
		Kitchen.Load(2);
		// Running to 160 makes the pools wrap, so some slots have been handed back and used again.
		Kitchen.Record(160);
		var f = Kitchen.Floor;
		foreach (var pool in Kitchen.Pools())
		{
			var scores = pool.Select(g => g.GetComponent<GroundScript>().m_fNowScore).ToList();
			Assert.DoesNotContain(0f, scores);
			// Slots are reused in turn: the numbers rise along the pool but for one drop where it wrapped.
			Assert.True(scores.Zip(scores.Skip(1), (a, b) => b < a).Count(d => d) <= 1);
		}
		var parked = new Dictionary<string, Vector3> {
			{ "BeefGround", new Vector3(0, -20, -2) }, { "HotdogGround", new Vector3(0, -20, -2) }, { "PotatoGround", new Vector3(0, -20, -2) },
			{ "TufuGround", new Vector3(0, -20, -2) }, { "PotatoBurnedGround", new Vector3(0, -20, -2) }, { "BoostHelper", new Vector3(0, -25, -2) },
			{ "BarrierHelper", new Vector3(0, -25, -2) }, { "Fork", new Vector3(-20, 0, 0) }, { "Spartula", new Vector3(-20, 0, 0) },
			{ "OilBomb", new Vector3(-20, 0, 0) }, { "Basket", new Vector3(-20, -20, 0) } };
		int handedBack = 0;
		foreach (var kv in parked)
		{
			var pool = (List<GameObject>)typeof(FloorGenerator).GetField(kv.Key).GetValue(f);
			for (int i = 0; i < pool.Count; i++)
			{
				// A part is free exactly when it sits at its pool's parking spot. Every active
				// part is less than 27 behind the camera.
				bool isParked = pool[i].transform.position == kv.Value;
				Assert.Equal(!isParked, Kitchen.Slot(kv.Key, i));
				if (!isParked) Assert.True(pool[i].transform.position.x > Kitchen.CamX - 27);
				if (isParked && pool[i].GetComponent<GroundScript>() != null) handedBack++;
			}
		}
		Assert.True(handedBack > 20);
	}

	[Fact]
	public void LevelRisesEvery30PlatformsBut60AtLevel4()
	{
		Kitchen.Load(3);
		foreach (var p in Kitchen.Record(185))
			Assert.Equal(p.score < 30 ? 1 : p.score < 60 ? 2 : p.score < 90 ? 3 : p.score < 150 ? 4 : p.score < 180 ? 5 : 6, p.level);
	}

	[Fact]
	public void HazardsComeFromLevel2WithTheirCooldownAndNeverAfterABurnedPotato()
	{
		Kitchen.Load(4);
		var log = Kitchen.Record(260);
		var f = Kitchen.Floor;
		var hazards = log.Where(p => p.hazard != null).ToList();
		Assert.True(hazards.Count > 20);
		Assert.All(new[] { f.Fork, f.Spartula, f.OilBomb, f.Basket }, pool => Assert.Contains(hazards, p => pool.Contains(p.hazard)));
		for (int k = 0; k < hazards.Count; k++)
		{
			var p = hazards[k];
			int i = log.IndexOf(p);
			var h = p.hazard;
			bool basket = f.Basket.Contains(h), oil = f.OilBomb.Contains(h);
			Assert.True(p.level >= (basket ? 6 : oil ? 4 : 2));
			// level is a float, so the minimum spacing is 5 − level / 5. For example, level 2
			// gives 4.6 and level 6 gives 3.8, so whole-number scores must differ by at least 5
			// and at least 4 respectively.
			if (k > 0) Assert.True(p.score - hazards[k - 1].score >= Math.Max(2, 5 - p.level / 5));
			// Neither of the two platforms before a hazard is a burned potato; the indexing
			// assumes the hazard comes at least two entries into the log.
			Assert.True(log[i - 1].type != 4 && log[i - 2].type != 4);
			// The platform placed with it is no burned potato and has the wider gap of the cooldown.
			Assert.NotEqual(4, log[i].type);
			// For example, at level 3 the widened gap must lie between 2.5 and 3.5 + 3 / 3 = 4.5.
			Assert.InRange(Gap(log[i - 1], log[i]), 2.5f, 3.5f + p.level / 3);
			// Just past the last platform's far edge (the basket half a platform and 10 further), plus 0 to 2.
			var prev = log[i - 1];
			// A whole offset of 0, 1 or 2 from the previous platform's far edge, within 0.001. For
			// a basket the half-width counts twice and 10 more is added.
			float d = p.at.x - (prev.x + prev.range + Kitchen.Half[(int)prev.type] * (basket ? 2 : 1) + (basket ? 10 : 0));
			Assert.Contains(Math.Round(d), new[] { 0.0, 1.0, 2.0 });
			Assert.InRange(d - Math.Round(d), -0.001, 0.001);
			// Each hazard kind has its own fixed depth.
			Assert.Equal(f.Fork.Contains(h) ? -1.6f : f.Spartula.Contains(h) ? -1.3f : oil ? -2.8f : -2.6f, p.at.z);
		}
	}

	[Fact]
	public void SlidesComeFromLevel3OnBeefAndTofuAndTheNextPlatformClearsThem()
	{
		Kitchen.Load(5);
		var log = Kitchen.Record(120);
		var sliders = log.Where(p => p.slide == 1).ToList();
		Assert.True(sliders.Count > 3);
		foreach (var p in sliders)
		{
			// Sliders appear from level 3, are beef (0) or tofu (3), carry no hazard, and slide
			// between 4 and 6 + level / 2 (7.5 at level 3).
			Assert.True(p.level >= 3);
			Assert.Contains(p.type, new[] { 0f, 3f });
			Assert.InRange(p.range, 4f, 6 + p.level / 2);
			Assert.Null(p.hazard);
		}
		for (int i = 1; i < log.Count; i++)
			Assert.InRange(Gap(log[i - 1], log[i]), 1.5f, Math.Max(1.5f + log[i].level / 1.5f, 3.5f + log[i].level / 3));
	}

	[Fact]
	public void HelpersComeByChanceOverTheLastPlatformButNeverOverABurnedPotato()
	{
		Kitchen.Load(6);
		var log = Kitchen.Record(150);
		var f = Kitchen.Floor;
		var helped = log.Where(p => p.helper != null).ToList();
		Assert.Contains(helped, p => f.BoostHelper.Contains(p.helper));
		Assert.Contains(helped, p => f.BarrierHelper.Contains(p.helper));
		foreach (var p in helped)
		{
			// Helpers are never placed over a burned potato. They sit within 3 of the platform's
			// far end, at 5 to 5.1 over potato and 5.6 to 5.8 otherwise, with m_fType 0 for boost
			// and 1 for barrier.
			Assert.NotEqual(4, p.type);
			Assert.InRange(p.helperAt.x - (p.x + p.range), -3f, 3f);
			Assert.InRange(p.helperAt.y, p.type == 2 ? 5f : 5.6f, p.type == 2 ? 5.1f : 5.8f);
			Assert.Equal(f.BoostHelper.Contains(p.helper) ? 0 : 1, p.helper.GetComponent<HelperScript>().m_fType);
		}
	}

	[Fact]
	public void ALongRunLosesNoMessageAndThrowsNothing()
	{
		var output = new StringWriter();
		var console = Console.Out;
		// Console output is captured for the whole run and restored in finally. "has no receiver"
		// is the text Unity prints when a SendMessage call finds no handler.
		Console.SetOut(output);
		try { Kitchen.Load(4); Kitchen.Record(260); }
		finally { Console.SetOut(console); }
		Assert.DoesNotContain("has no receiver", output.ToString());
		Assert.DoesNotContain("Exception", output.ToString());
	}
}
