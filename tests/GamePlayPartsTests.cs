/*
 * Checks parts of the game against the stub engine. Each test builds a scene or bare objects,
 * drives frames with Engine.Run, Step, Tap and Press, and then asserts on transforms, materials,
 * text or scripts.
 */
using UnityEngine;
using Xunit;

public class GamePlayPartsTests
{
	[Fact]
	public void TutorialBackdropScrollsOnlyWhileTheCameraSeesIt()
	{
		Run.Load();
		var backdrop = Play.Find("TutorialBG").renderer.material;
		Engine.Run(0.5f);
		Assert.Equal(0f, backdrop.mainTextureOffset.x);
		Engine.Tap("TutorialCircle");
		Run.Until(() => Camera.main.transform.position.y < -80);
		// An extra frame before sampling, so that the following second counts only frames in which
		// the backdrop is already seen.
		Engine.Step();
		float seen = backdrop.mainTextureOffset.x;
		Engine.Run(1f);
		// Sixty frames of 1/60 s must move the offset by 0.2, compared to three decimal places.
		Assert.Equal(seen + 0.2f, backdrop.mainTextureOffset.x, 3);
		Engine.Press(KeyCode.Escape);
		Run.Until(() => Camera.main.transform.position.y > -80);
		Engine.Step();
		float left = backdrop.mainTextureOffset.x;
		Engine.Run(1f);
		Assert.Equal(left, backdrop.mainTextureOffset.x);
	}

	[Theory]
	[InlineData(295f, false)]
	[InlineData(305f, true)]
	public void AutoDestructRemovesThePlatformHalfASecondAfterItIs300Behind(float behind, bool removed)
	{
		Run.Load();
		var platform = Play.Find("StartPlatform").transform;
		// Behind means left of the camera on x. At 295 the platform is kept; at 305 it must vanish
		// between 0.45 s and 0.55 s.
		platform.position = new Vector3(Camera.main.transform.position.x - behind, -2, -2);
		Engine.Run(0.45f);
		Assert.NotNull(Play.Find("StartPlatform"));
		Engine.Run(0.1f);
		Assert.Equal(removed, Play.Find("StartPlatform") == null);
	}

	static BarriaScript Barria(string name, float x)
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, 0, 0);
		go.AddComponent<Collider>().isTrigger = true;
		return go.AddComponent<BarriaScript>();
	}

	[Fact]
	public void TheFirstBarriaTriggerBecomesTheOwnersShieldGrowsAndFollows()
	{
		Engine.Reset();
		var owner = new GameObject("Owner");
		owner.AddComponent<Collider>();
		owner.AddComponent<Rigidbody>().useGravity = false;
		var chick = owner.AddComponent<ChickBarria>();
		// Unit boxes overlap when their centres are less than 1 apart on every axis, so the
		// trigger at 0.3 touches the owner and the one at 10 does not.
		var first = Barria("First", 0.3f);
		var second = Barria("Second", 10);
		Engine.Step();
		Assert.Same(first.transform, chick.barria);
		Assert.Same(owner.transform, first.owner);
		Engine.Step();
		Assert.Equal(Vector3.one * 2, first.transform.localScale);
		// Moving the second trigger onto the owner must not switch it on, because the owner
		// already holds the first.
		second.transform.position = Vector3.zero;
		owner.rigidbody.velocity = new Vector3(3, 0, 0);
		Engine.Run(1f);
		Assert.False(second.barriaOn);
		Assert.Same(first.transform, chick.barria);
		Assert.Equal(owner.transform.position.x, first.transform.position.x, 3);
		// The owner starts at 0 and moves at 3 per second without gravity for 60 frames of 1/60 s,
		// which ends near x 3.
		Assert.Equal(3f, owner.transform.position.x, 1);
	}

	[Fact]
	public void FpsShowsTheFrameCountOnceASecond()
	{
		Run.Load();
		var text = Play.Find("FPS").guiText;
		Engine.Run(0.9f);
		Assert.Equal("", text.text);
		Engine.Run(0.2f);
		// Both 60 and 61 are accepted, since the count depends on where the one-second mark falls
		// on the float clock.
		Assert.Matches("^FPS : 6[01]$", text.text);
		for (int i = 0; i < 60; i++) Engine.Step(1f / 30);
		// Sixty frames of 1/30 s span two seconds, so the last reading counts 30 frames.
		Assert.Equal("FPS : 30", text.text);
	}

	[Fact]
	public void OilFollowsTheCameraOnXWithItsOffsetOnly()
	{
		var chick = Run.Start();
		Run.Fly(chick, () => 8, () => false, 1);
		var oil = Play.Find("Oil").transform.position;
		Assert.InRange(Camera.main.transform.position.x, 5, 12);
		Assert.Equal(Camera.main.transform.position.x - 2.5f, oil.x, 4);
		Assert.Equal(new Vector3(oil.x, -5, -2), oil);
	}
}
