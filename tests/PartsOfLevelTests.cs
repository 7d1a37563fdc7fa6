/*
 * Checks the parts of a level through the Kitchen helper: platforms that bob, slide, spring or
 * break, four kinds of enemy, pickups, and background props. Most tests load a level, find a part
 * ahead of the camera and sample it through a look callback while holding or flying. They then
 * assert its ranges, its change per sample, and where it goes once the camera has passed it. Parts
 * handed back to their pools end at fixed park positions, which the tests compare exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PartsOfLevelTests
{
	/// <summary>
	/// The expected resting places of a platform and of a pickup once they are handed back.
	/// </summary>
	static readonly Vector3 PlatformPark = new Vector3(0, -20, -2), HelperPark = new Vector3(0, -25, -2);

	// Flies on until a part of the pool is placed ahead of the camera.
	static GameObject Spawned(List<GameObject> pool)
	{
		// If no part of the pool ever lies ahead of the camera, First throws and the test fails.
		Kitchen.Fly(() => pool.Any(o => o.transform.position.x > Kitchen.CamX));
		return pool.First(o => o.transform.position.x > Kitchen.CamX);
	}

	static GroundScript FirstPlatform(Func<GroundScript, bool> which)
	{
		// Only scored platforms ahead of the camera count, and of those the one with the lowest
		// m_fNowScore is taken. First throws when none matches.
		return Kitchen.Platforms().Where(p => p.m_fNowScore > 0 && p.transform.position.x > Kitchen.CamX && which(p)).OrderBy(p => p.m_fNowScore).First();
	}

	// Drops the chick onto a platform from just above it and steps until it lands.
	static void Land(GroundScript g)
	{
		var chick = Play.Find("Chick");
		// The chick is placed 1.5 above the platform and sent down at 5 units per second. Up to 30
		// steps are allowed for m_bChickTouch to be set.
		chick.transform.position = g.transform.position + new Vector3(0, 1.5f, 0);
		chick.rigidbody.velocity = new Vector3(0, -5, 0);
		for (int i = 0; i < 30 && !g.m_bChickTouch; i++) Engine.Step();
		Assert.True(g.m_bChickTouch);
	}

	static List<GameObject> Props(string controller)
	{
		var c = Play.Find(controller).GetComponent<MonoBehaviour>();
		// Reflects over the public fields of the controller's first MonoBehaviour that are of type
		// List<GameObject> and joins them, counting a null list as empty.
		return c.GetType().GetFields().Where(f => f.FieldType == typeof(List<GameObject>)).SelectMany(f => (List<GameObject>)f.GetValue(c) ?? new List<GameObject>()).ToList();
	}

	/// <summary>
	/// x -50 marks a prop that is parked, or that has not been placed yet.
	/// </summary>
	static bool Live(GameObject prop) { return prop.transform.position.x != -50; }

	[Fact]
	public void APlatformBobsBetweenMinus2_2AndMinus1_5BelowLevel3()
	{
		Kitchen.Load(1, start: false);
		var g = FirstPlatform(p => !(p is BurnGroundScript));
		var ys = new List<float>();
		Kitchen.Hold(3, look: () => ys.Add(g.transform.position.y));
		Assert.InRange(ys.Min(), -2.21f, -2.2f);
		Assert.InRange(ys.Max(), -1.5f, -1.49f);
		// Every change between samples is 0.5/60, about 0.0083, so the platform moves at one
		// steady speed across the 0.7 span between -2.2 and -1.5.
		Assert.All(ys.Zip(ys.Skip(1), (a, b) => Math.Abs(b - a)), d => Assert.Equal(0.5f / 60, d, 4));
	}

	[Fact]
	public void FromLevel3APlatformBobsWithARandomExtraRange()
	{
		Kitchen.Load(7);
		Kitchen.Fly(() => FloorGenerator.Level >= 3 && Kitchen.Platforms().Any(p => p.m_fGroundType == 2 && p.m_fNowScore >= 60 && p.transform.position.x > Kitchen.CamX));
		var g = FirstPlatform(p => p.m_fGroundType == 2 && p.m_fNowScore >= 60);
		var ys = new List<float>();
		Kitchen.Hold(4, look: () => ys.Add(g.transform.position.y));
		// Potato bobs between -2 - r and -1.85 + r, with r drawn from 0 to level / 8.
		float below = -2 - ys.Min(), above = ys.Max() + 1.85f;
		// below and above each estimate r. The bound 3/8 = 0.375 is the largest r at level 3, plus
		// 0.01 of slack, and the two estimates must agree to within 0.02.
		Assert.InRange(below, 0.02f, 3 / 8f + 0.01f);
		Assert.InRange(above - below, -0.02f, 0.02f);
	}

	[Fact]
	public void ASlidingPlatformGoesToAndFroOverItsRange()
	{
		Kitchen.Load(5);
		// Waits for a sliding platform whose slide starts ahead of the camera, so that a whole
		// cycle fits into the 7 s of samples. The extremes must fall within 0.05 of start and of
		// start + range.
		Kitchen.Fly(() => Kitchen.Platforms().Any(p => p.m_fDataSlide == 1 && p.m_fStartSlide > Kitchen.CamX));
		var g = FirstPlatform(p => p.m_fDataSlide == 1);
		var xs = new List<float>();
		Kitchen.Hold(7, look: () => xs.Add(g.transform.position.x));
		Assert.InRange(xs.Min() - g.m_fStartSlide, -0.05f, 0);
		Assert.InRange(xs.Max() - g.m_fStartSlide - g.m_fRangeSlide, 0, 0.05f);
		Assert.All(xs.Zip(xs.Skip(1), (a, b) => Math.Abs(b - a)), d => Assert.Equal((2 + FloorGenerator.Level / 5) / 60, d, 3));
	}

	[Fact]
	public void APlatformSpringsOneUnitDownWhenTheChickLands()
	{
		Kitchen.Load(1);
		var g = FirstPlatform(p => !(p is BurnGroundScript));
		Land(g);
		float y = g.transform.position.y;
		var ys = new List<float>();
		for (int i = 0; i < 50; i++) { Engine.Step(); ys.Add(g.transform.position.y); }
		// Within 50 steps of landing the platform dips about one unit and returns to within 0.05
		// of where it was, with the touch flag cleared.
		Assert.InRange(y - ys.Min(), 0.97f, 1.02f);
		Assert.False(g.m_bChickTouch);
		Assert.InRange(ys.Last() - y, -0.05f, 0.05f);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void APlatformIsHandedBack25UnitsBehindTheCameraOnceTheRunStarted(bool start)
	{
		Kitchen.Load(1, start);
		var g = FirstPlatform(p => !(p is BurnGroundScript));
		float x = g.transform.position.x;
		// At 24.7 units past the camera the platform has not moved. By 25.5 it is at PlatformPark,
		// but only when the run was started.
		Kitchen.Fly(() => Kitchen.CamX - x > 24.7f, 0.25f);
		Assert.Equal(x, g.transform.position.x);
		Kitchen.Fly(() => Kitchen.CamX - x > 25.5f, 0.25f);
		Assert.Equal(start, g.transform.position == PlatformPark);
	}

	[Fact]
	public void ABurnedPlatformBreaksInThreeWhenTheChickLeavesAndComesBackReset()
	{
		Kitchen.Load(1);
		var b = (BurnGroundScript)FirstPlatform(p => p is BurnGroundScript);
		// The pool slot index is kept so that the test can check later that the slot is freed.
		int slot = Kitchen.Floor.PotatoBurnedGround.IndexOf(b.gameObject);
		Land(b);
		Assert.False(b.m_bDestroyBurnBlock);
		for (int i = 0; i < 30 && !b.m_bDestroyBurnBlock; i++) Engine.Step();
		float y = b.transform.position.y;
		Engine.Run(0.5f);
		// Half a second after breaking, the platform has dropped about 2. The side pieces have
		// moved out by more than 0.45 from their rest x of -1.417 and 1.242, while the centre
		// piece stays at -0.113.
		Assert.InRange(b.transform.position.y, y - 2.1f, y - 1.9f);
		Assert.True(b.ChildLeft.transform.localPosition.x < -1.417f - 0.45f);
		Assert.Equal(-0.113f, b.ChildCen.transform.localPosition.x, 4);
		Assert.True(b.ChildRight.transform.localPosition.x > 1.242f + 0.45f);
		Engine.Run(0.55f);
		// After 0.55 s more the platform is parked, its slot is freed, the three pieces are back
		// at rest and the break flag is cleared.
		Assert.Equal(PlatformPark, b.transform.position);
		Assert.False(Kitchen.Slot("PotatoBurnedGround", slot));
		Assert.Equal(new Vector3(-1.417f, -0.007f, 0), b.ChildLeft.transform.localPosition);
		Assert.Equal(new Vector3(-0.113f, -0.007f, 0), b.ChildCen.transform.localPosition);
		Assert.Equal(new Vector3(1.242f, -0.007f, 0), b.ChildRight.transform.localPosition);
		Assert.False(b.m_bDestroyBurnBlock);
	}

	[Fact]
	public void ABurnedPlatformPassedMidBreakComesBackWholeAndBobs()
	{
		Kitchen.Load(1);
		var b = (BurnGroundScript)FirstPlatform(p => p is BurnGroundScript);
		Land(b);
		for (int i = 0; i < 30 && !b.m_bDestroyBurnBlock; i++) Engine.Step();
		// The camera flies on before the break ends, so the platform is parked with its flag still
		// set. When it comes back ahead of the camera it is whole and bobbing between -3 and
		// -0.85.
		Kitchen.Fly(() => b.transform.position == PlatformPark, 5);
		Assert.True(b.m_bDestroyBurnBlock);
		Kitchen.Fly(() => b.transform.position.x > Kitchen.CamX);
		Kitchen.Hold(1.5f);
		Assert.InRange(b.transform.position.y, -3f, -0.85f);
		Assert.Equal(new Vector3(-1.417f, -0.007f, 0), b.ChildLeft.transform.localPosition);
		Assert.Equal(new Vector3(1.242f, -0.007f, 0), b.ChildRight.transform.localPosition);
	}

	[Fact]
	public void TheForkDropsRisesWaitsFourSecondsAndIsHandedBack()
	{
		Kitchen.Load(8);
		var fork = Spawned(Kitchen.Floor.Fork);
		var ys = new List<float>();
		Kitchen.Hold(5, look: () => ys.Add(fork.transform.position.y));
		// The fork drops 40/60 per sample at first and rises 30/60 per sample after its lowest
		// point, which lies within one drop step below 3.
		Assert.Equal(40 / 60f, ys[0] - ys[1], 3);
		int low = ys.IndexOf(ys.Min());
		Assert.InRange(ys[low], 3 - 40 / 60f, 3);
		Assert.Equal(30 / 60f, ys[low + 1] - ys[low], 3);
		// About 240 samples sit at y 16.5, which is the wait at the top, and the last sample is
		// below 16 again.
		Assert.InRange(ys.Count(y => y == 16.5f), 239, 241);
		Assert.True(ys.Last() < 16);
		float x = fork.transform.position.x;
		Kitchen.Fly(() => fork.transform.position.x != x, 0.25f);
		// The fork is handed back between 25 and 25.6 units behind the camera, to (-20, 0, 0)
		// rather than to PlatformPark.
		Assert.InRange(Kitchen.CamX - x, 25, 25.6f);
		Assert.Equal(new Vector3(-20, 0, 0), fork.transform.position);
	}

	[Fact]
	public void TheSpatulaSwingsBackAndForthThrough120Degrees()
	{
		Kitchen.Load(8);
		var spatula = Spawned(Kitchen.Floor.Spartula).GetComponent<EnemyController>();
		float angle = 0, last = spatula.transform.rotation.eulerAngles.z;
		var angles = new List<float>();
		var forward = new HashSet<bool>();
		Kitchen.Hold(2.5f, look: () =>
		{
			float z = spatula.transform.rotation.eulerAngles.z;
			// Euler z wraps at 360, so each change is mapped into -180..180 before it is summed.
			// For example, going from 350 to 10 gives (10 - 350 + 540) % 360 - 180 = 20.
			angle += (z - last + 540) % 360 - 180;
			last = z;
			angles.Add(angle);
			forward.Add(spatula.isSpartulaForward);
		});
		int low = angles.IndexOf(angles.Min());
		// The swing reaches about -120 and then comes back to near 0, and isSpartulaForward takes
		// both values along the way.
		Assert.InRange(angles[low], -125, -115);
		Assert.InRange(angles.Skip(low).Max(), -8, 5);
		Assert.Equal(2, forward.Count);
	}

	[Fact]
	public void TheOilBombHoldsSinksWaitsAndRisesWithItsSoundsAndLava()
	{
		Kitchen.Load(4, sound: true);
		var bomb = Spawned(Kitchen.Floor.OilBomb).GetComponent<EnemyController>();
		AudioSource first = bomb.SoundEffectEnemy, second = bomb.SoundEffectEnemy2;
		// At 0.5 s the bomb is held at -5, with the second sound at full volume and the lava
		// emitting. At 3.9 s it has sunk to between -13 and -15, with that sound fading to about
		// 0.55. At 5.9 s it is at -18 with the first sound playing, and at 8.9 s it is back at -5
		// with the second sound again.
		Kitchen.Hold(0.5f);
		Assert.Equal(-5, bomb.transform.position.y);
		Assert.True(second.isPlaying && second.volume == 1 && !first.isPlaying && bomb.LavaParticle[0].emit);
		Kitchen.Hold(3.4f);
		Assert.InRange(bomb.transform.position.y, -15, -13);
		Assert.InRange(second.volume, 0.5f, 0.6f);
		Kitchen.Hold(2);
		Assert.Equal(-18, bomb.transform.position.y);
		Assert.True(first.isPlaying);
		Kitchen.Hold(3);
		Assert.Equal(-5, bomb.transform.position.y);
		Assert.True(second.isPlaying && second.volume == 1 && !first.isPlaying);
		Assert.InRange(bomb.renderer.material.mainTextureOffset.y, 8.8f, 9);
	}

	[Fact]
	public void TheBasketStaysUntilTheChickIsSensedRisesTo13_5AndIsHandedBackUnsensed()
	{
		Kitchen.Load(4);
		var basket = Spawned(Kitchen.Floor.Basket);
		Kitchen.Hold(1);
		Assert.Equal(-1.8f, basket.transform.position.y);
		// The chick is put 10 above the basket and 0.6 forward in z so that it is sensed. Within
		// 0.5 s the basket rises by 7.5 to 7.8, and it then holds at 13.5.
		Play.Find("Chick").transform.position = basket.transform.position + new Vector3(0, 10, 0.6f);
		Engine.Step();
		Kitchen.Hold(0.5f);
		Assert.InRange(basket.transform.position.y, -1.8f + 7.5f, -1.8f + 7.8f);
		Kitchen.Hold(1);
		Kitchen.Hold(0.1f, look: () => Assert.Equal(13.5f, basket.transform.position.y));
		Kitchen.Fly(() => basket.transform.position.x == -20);
		// Once the basket is handed back at x -20, its sensed flag is cleared.
		Assert.False(basket.GetComponent<EnemyController>().m_bCensorBasket);
	}

	[Fact]
	public void ATakenBoostIsHandedBackAtOnce()
	{
		Kitchen.Load(6);
		var boost = Spawned(Kitchen.Floor.BoostHelper);
		Play.Find("Chick").transform.position = boost.transform.position;
		// One step takes the boost, and a second step parks it at HelperPark and frees its slot.
		Engine.Step();
		Assert.True(ChicController.m_bGetBoostMode);
		Engine.Step();
		Assert.Equal(HelperPark, boost.transform.position);
		Assert.False(Kitchen.Slot("BoostHelper", Kitchen.Floor.BoostHelper.IndexOf(boost)));
	}

	[Fact]
	public void ATakenShieldFollowsTheChickBlinksFrom6SecondsAndIsHandedBackAt8()
	{
		Kitchen.Load(6);
		var shield = Spawned(Kitchen.Floor.BarrierHelper);
		var chick = Play.Find("Chick");
		chick.transform.position = shield.transform.position;
		var shown = new List<bool>();
		float scale = 0;
		// Sample 180 gives the scale while the shield follows the chick (0.215). The first 358
		// samples are all visible, and some of the 115 samples after sample 362 are hidden, which
		// brackets the 6-second mark. By 8.1 s the shield is parked, unparented, at scale 0.1 and
		// visible.
		Kitchen.Hold(8.1f, shield.transform.position.y, () =>
		{
			shown.Add(shield.renderer.enabled);
			if (shown.Count == 180) scale = shield.transform.localScale.x;
		});
		Assert.Equal(0.215f, scale, 3);
		Assert.DoesNotContain(false, shown.Take(358));
		Assert.Contains(false, shown.Skip(362).Take(115));
		Assert.Equal(HelperPark, shield.transform.position);
		Assert.Null(shield.transform.parent);
		Assert.Equal(0.1f, shield.transform.localScale.x);
		Assert.True(shield.renderer.enabled);
	}

	[Fact]
	public void BackgroundPropsSpawnOneAFrameAheadOfTheCameraAtTheirLayersYAndZ()
	{
		Kitchen.Load(1, start: false);
		var layers = new[] { Props("SubBGController1"), Props("SubBGController2") };
		// Per layer: the expected y and z, and the last x seen, which starts at -20.
		float[] y = { -8, -7 }, z = { 40, -8 }, lastX = { -20, -20 };
		// Each prop's recorded x starts at -50, the value of a prop not yet placed.
		var xs = layers.Select(l => l.ToDictionary(p => p, p => -50f)).ToArray();
		var frames = new[] { new List<int>(), new List<int>() };
		int frame = 0;
		Action look = () =>
		{
			for (int k = 0; k < 2; k++)
			{
				// A prop counts as fresh when it is live and its x differs from the recorded one.
				// At most one placement per layer is allowed each frame, and each placement must
				// lie further right than the last.
				var fresh = layers[k].Where(p => Live(p) && p.transform.position.x != xs[k][p]).ToList();
				Assert.True(fresh.Count <= 1);
				if (fresh.Count == 0) continue;
				var at = fresh[0].transform.position;
				Assert.InRange(at.y - y[k], -0.01f, 0.01f);
				Assert.Equal(z[k], at.z);
				Assert.True(at.x > lastX[k]);
				xs[k][fresh[0]] = lastX[k] = at.x;
				frames[k].Add(frame);
			}
			frame++;
		};
		// Called once before holding, so that placements in frame 0 are seen.
		look();
		Kitchen.Hold(0.5f, look: look);
		// Before the camera moves, the row grows one prop a frame from the first frame until it reaches 20 ahead.
		Assert.All(frames, f => Assert.Equal(Enumerable.Range(0, f.Count), f));
		// The furthest prop of each layer must be at least 20 ahead of the camera.
		Assert.All(lastX, x => Assert.True(x - 20 >= Kitchen.CamX));
		Kitchen.Fly(() => frame > 1200, 2, look: look);
		// Every slot of every pool has been used.
		Assert.All(xs, d => Assert.DoesNotContain(-50f, d.Values));
	}

	[Theory]
	[InlineData("SubBGController1", -8, true)]
	[InlineData("SubBGController2", -7, true)]
	[InlineData("SubBGController1", -8, false)]
	public void APropBobsAndIsParked50UnitsBehindTheCameraOnceTheRunStarted(string layer, float y, bool start)
	{
		Kitchen.Load(1, start);
		// The leftmost live prop is followed. It keeps its x until the camera is 49.9 past it,
		// bobbing from y down to 0.38 or 0.39 below it.
		var prop = Props(layer).Where(Live).OrderBy(p => p.transform.position.x).First();
		float x = prop.transform.position.x;
		var ys = new List<float>();
		Kitchen.Fly(() => Kitchen.CamX - x > 49.9f, 0.1f, look: () => ys.Add(prop.transform.position.y));
		Assert.Equal(x, prop.transform.position.x);
		Assert.InRange(ys.Min() - y, -0.39f, -0.38f);
		Assert.InRange(ys.Max() - y, -0.01f, 0.01f);
		Kitchen.Fly(() => Kitchen.CamX - x > 50.1f, 0.1f);
		// Past 50.1 the prop is parked at (-50, 0, 0), but only when the run was started.
		Assert.Equal(start, prop.transform.position == new Vector3(-50, 0, 0));
	}
}
