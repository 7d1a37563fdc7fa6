// The GamePlay scene: the chick over its start platform, the floor generator with all its pools,
// the background props, the pause menu, the tutorials, the rating prompt, the game-over panel and
// the oil below the platforms. Blank placeholders only, named and tagged as the scripts look them up.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	static void GamePlay()
	{
		// The camera looks along +z from z -30; the view spans 18 units high, so what the game parks 10 above or below it is out of the view.
		var camera = MainCamera(3, 2, -30);
		camera.orthographicSize = 9;
		var cam = camera.gameObject;
		// A child of the camera at a place relative to it.
		System.Func<string, float, float, float, GameObject> onCam = (name, x, y, z) => Make(name, 3 + x, 2 + y, -30 + z, parent: cam);
		System.Func<string, float, float, float, float, float, GameObject> onCamBox = (name, x, y, z, w, h) => Box(name, 3 + x, 2 + y, -30 + z, w, h, 1, parent: cam);

		// First, so its Start resets the types the pooled parts read in theirs.
		var floor = Make("FloorController").AddComponent<FloorGenerator>();
		floor.BeefGround = Many(7, i => Platform("Beef" + i, 5.5f));
		floor.HotdogGround = Many(9, i => Platform("Hotdog" + i, 2.7f));
		floor.PotatoGround = Many(7, i => Platform("Potato" + i, 5.2f));
		floor.TufuGround = Many(8, i => Platform("Tufu" + i, 4.4f));
		floor.PotatoBurnedGround = Many(7, i => BurnedPlatform("BurnedPotato" + i));
		floor.BoostHelper = Many(6, i => Helper("BoostHelper" + i, 1f));
		floor.BarrierHelper = Many(6, i => Helper("BarrierHelper" + i, 0.1f));
		floor.Fork = Many(3, i => Fork("Fork" + i));
		floor.Spartula = Many(3, i => Spatula("Spatula" + i));
		floor.Basket = Many(2, i => Basket("Basket" + i));
		floor.OilBomb = Many(2, i => OilBomb("OilBomb" + i));

		// The chick and the platform it starts on.
		var start = Box("StartPlatform", 0, -2, -2, 6, 1, 1, "Ground");
		start.AddComponent<GroundScript>();
		start.AddComponent<AutoDestruct>();
		var chick = Box("Chick", 0, 3, -2, 1, 1, 1, "Player");
		chick.AddComponent<Rigidbody>();
		var animation = chick.AddComponent<Animation>();
		foreach (var clip in new[] { "Jumploop", "BeCatched", "Chilli", "Dead" }) animation.AddClip(clip);
		var chic = chick.AddComponent<ChicController>();
		chic.body = Visible(Make("Body", 0, 3, -2, parent: chick));
		chic.centerChic = Make("CenterChic", 0, 3, -2, parent: chick).transform;
		chic.SoundEffect = Many(6, i => Sound(new[] { "JumpSound", "ShieldSound", "DeadSound", "BoostSound", "CrackSound", "ClickSound" }[i], chick));
		chic.emotions = Many(5, i => new Texture { name = new[] { "Neutral", "Blink", "Caught", "Boost", "Dead" }[i] });
		chic.SmokeParticle = Many(6, i => Make("Smoke" + i).AddComponent<ParticleEmitter>());
		chic.ParticleDead = Make("ParticleDead").AddComponent<ParticleEmitter>();
		chic.m_objPcBoost = Make("PcBoost", -100, 0, -2.5f);

		// The pre-start menu: the start text, the tutorial sign and the tilt gauge with its slider.
		chic.StartFont = Box("FontStart", 3.3f, 4.5f, -5, 4, 1.2f);
		chic.TutorialsignBeforePlay = new List<GameObject> { Box("TutorialCircle", 12, -2.5f, -4, 1.2f, 1.2f), Box("TutorialQuestionSign", 12, -2.5f, -4.5f, 0.6f, 0.6f) };
		var gauge = Box("Tilt_Gauge", -4.57f, -2.25f, -4, 0.6f, 6, 0.2f);
		chic.m_ObjTilt = new List<GameObject> { Box("Tilt_Circle", -4.58f, -2.45f, -4, 1.2f, 1.2f), gauge, Box("Tilt_Pic", -4.58f, -2.45f, -4, 1.2f, 1.2f), Box("Tilt_Point", -5.1f, 1.93f, -4.3f, 0.8f, 0.5f, 0.2f, parent: gauge) };

		// The HUD and the achievement banner ride with the camera.
		chic.m_gScore = new List<TextMesh> { onCam("Score", -12, 18, 15).AddComponent<TextMesh>(), null, null };
		var banner = onCam("AcmUnlock", 0, 13, 29.67f);
		chic.AcmUnlock = banner;
		chic.NameACmUnlock = Make("AcmName", 3, 15, -2, parent: banner).AddComponent<TextMesh>();
		chic.Pic_Emotions = new List<GameObject> { onCam("PicBoost", -12, -5.3f, 15), onCam("PicShield", -10, -5.3f, 15) };

		// The game-over panel, parked below the view until the chick dies.
		var over = new List<GameObject> { onCam("GameOverBG", 0, -10, 12.12f), onCam("GameOverTitle", 0, -22, 16), onCam("GameOverBoard", 0, -10, 9.73f),
			onCamBox("TryAgain2", -3, -22, 16, 2.5f, 1.2f), onCamBox("BackMenu", 3, -22, 16, 2.5f, 1.2f), onCam("Wave", 0, -10, 9.61f), onCam("ScorePanel", 0, -10, 9.61f),
			onCam("BestPanel", 0, -22, 16), onCam("FinalScore", 0, -10, 9.61f), onCam("HighScore", 0, -10, 9.61f), onCam("NewHighScore", 0, -10, 9.61f),
			onCamBox("Gamecenter", 6.6f, 10, 16, 1.5f, 1.5f), onCamBox("Facebook", 5, 10, 16, 1.5f, 1.5f) };
		chic.m_ObjGameOver = over;
		chic.m_gScore[1] = over[8].AddComponent<TextMesh>();
		chic.m_gScore[2] = over[9].AddComponent<TextMesh>();

		// The rating prompt: its sprites start at zero scale, its answers sit below the game-over buttons.
		var rating = Make("CheckRating").AddComponent<CheckRating>();
		rating.FadeWhite = Visible(onCam("FadeWhite", 0, 0, 5)).renderer;
		rating.BGPic = onCam("RatingBG", 0, -5, 8).AddComponent<tk2dSprite>();
		rating.YesPic = onCamBox("Rating_Yes", -4, -6, 8, 2, 1).AddComponent<tk2dSprite>();
		rating.NeverPic = onCamBox("Rating_Never", 0, -6, 8, 2, 1).AddComponent<tk2dSprite>();
		rating.LaterPic = onCamBox("Rating_Later", 4, -6, 8, 2, 1).AddComponent<tk2dSprite>();
		chic.CheckRate = rating;
		var share = Make("MultiShare").AddComponent<MultiShare>();
		share.platforms.Add(new SharePlatform());
		chic.Share = share;

		// The camera, its backdrop layers (SubBG is the tap-to-start background), particles and music.
		var gameplayCamera = cam.AddComponent<CameraGameplay>();
		gameplayCamera.Fade = Visible(onCam("Fade", 0, 0, 2)).renderer;
		gameplayCamera.BG = new List<GameObject> { Box("SubBG", 3, 2, 45, 60, 40), Make("BGWall", 3, 2, 50), Make("BGShelf", 3, 6, 48), Make("BGFloor", 3, -6, 48) };
		gameplayCamera.ParticleBG = Many(3, i => Make("ParticleBG" + i, 3, 2, 0).AddComponent<ParticleEmitter>());
		gameplayCamera.BackMenu = new List<GameObject> { Make("BackMenuFade", 3, 40, -5), Make("BackMenuLoading", 3, 40, -24) };
		gameplayCamera.BGsound = Sound("GameplayMusic", cam);

		// The pause button (the PauseGame object) and its six overlay items.
		var pause = onCamBox("PauseButton", 14, 18, 15, 1.2f, 1.2f).AddComponent<PauseGame>();
		pause.m_gObjectPause = new List<GameObject> { Make("PauseBG", 3, 40, -12), Box("Menu", -2, 40, -12, 2.5f, 1.2f), Box("Resume", 3, 40, -12, 2.5f, 1.2f),
			Make("PauseTitle", 3, 40, -12), Box("TryAgain", 8, 40, -12, 2.5f, 1.2f), Box("Tutorial", 3, 40, -12, 2.5f, 1.2f) };
		pause.SoundClick = Sound("PauseClick");

		// The tutorial pages below the kitchen, at y -90, with their buttons and scrolling backdrop.
		var tutorials = Make("Tutorials").AddComponent<Tutorials>();
		tutorials.Picture = Many(4, i => Make("TutorialPage" + i, i * 50, -90, 0));
		tutorials.Button = new List<GameObject> { Make("TutorialFrame", 0, -90, -16.93f), Box("Back", -9.41f, -90, 0, 1.5f, 1.5f), Box("Next", 9.48f, -90, 0, 1.5f, 1.5f),
			Make("TutorialTitle", -8.5f, -95.27f, 0), Make("TutorialQuit", 6.41f, -84.8f, 0), Box("BackPause", 8.42f, -96.65f, 0, 1.5f, 1.5f) };
		tutorials.SoundClick = Sound("TutorialClick");
		Visible(Make("TutorialBG", 0, -90, 20)).AddComponent<AnimateBGTutorial>();

		// The background props of both layers.
		var sub1 = Make("SubBGController1").AddComponent<SubBG>();
		sub1.Beef_Sub = Many(3, i => Prop<AnimateBG>("BeefSub" + i, 40));
		sub1.Shrimp_Sub = Many(3, i => Prop<AnimateBG>("ShrimpSub" + i, 40));
		sub1.FF_Sub = Many(6, i => Prop<AnimateBG>("FFSub" + i, 40));
		sub1.Turkey_Sub = Many(3, i => Prop<AnimateBG>("TurkeySub" + i, 40));
		sub1.Fish_Sub = Many(3, i => Prop<AnimateBG>("FishSub" + i, 40));
		sub1.Onion_Sub = Many(6, i => Prop<AnimateBG>("OnionSub" + i, 40));
		sub1.Hotdog_Sub = Many(4, i => Prop<AnimateBG>("HotdogSub" + i, 40));
		var sub2 = Make("SubBGController2").AddComponent<SubBG2>();
		sub2.Beef_Sub = Many(3, i => Prop<AnimateBG2>("BeefSub2_" + i, -8));
		sub2.Shrimp_Sub = Many(3, i => Prop<AnimateBG2>("ShrimpSub2_" + i, -8));
		sub2.FF_Sub = Many(6, i => Prop<AnimateBG2>("FFSub2_" + i, -8));
		sub2.Turkey_Sub = Many(3, i => Prop<AnimateBG2>("TurkeySub2_" + i, -8));
		sub2.Fish_Sub = Many(3, i => Prop<AnimateBG2>("FishSub2_" + i, -8));
		sub2.Onion_Sub = Many(6, i => Prop<AnimateBG2>("OnionSub2_" + i, -8));
		sub2.Hotdog_Sub = Many(4, i => Prop<AnimateBG2>("HotdogSub2_" + i, -8));

		// The oil below the platforms keeps under the chick as the camera moves.
		var oil = Box("Oil", 0.5f, -5, -2, 60, 3, 4);
		oil.collider.isTrigger = true;
		oil.AddComponent<OilScript>();
		var follow = oil.AddComponent<FollowCamera>();
		follow.followX = true;
		follow.offset = new Vector3(-2.5f, 0, 0);
		Make("OilBG", 0.5f, -6, -2, parent: oil).AddComponent<OilBGControl>();

		var fps = Make("FPS");
		fps.AddComponent<GUIText>();
		fps.AddComponent<FPS>();
		Make("GameSystem").AddComponent<GameSystem>().grounds = new List<GameObject> { start };
	}

	// A food platform, parked where FloorGenerator parks it; its width is twice the generator's half size.
	static GameObject Platform(string name, float width)
	{
		var go = Box(name, 0, -20, -2, width, 1, 1, "Ground");
		go.AddComponent<GroundScript>();
		return go;
	}

	// A burned potato breaks into the three pieces at the rest offsets BurnGroundScript resets them to.
	static GameObject BurnedPlatform(string name)
	{
		var go = Box(name, 0, -20, -2, 5.6f, 1, 1, "Ground");
		var burned = go.AddComponent<BurnGroundScript>();
		burned.ChildLeft = Make(name + "Left", -1.417f, -20.007f, -2, parent: go);
		burned.ChildCen = Make(name + "Centre", -0.113f, -20.007f, -2, parent: go);
		burned.ChildRight = Make(name + "Right", 1.242f, -20.007f, -2, parent: go);
		return go;
	}

	// A boost or shield pickup: a trigger tagged Helper; the shield starts shrunk as it is handed back.
	static GameObject Helper(string name, float scale)
	{
		var go = Visible(Box(name, 0, -25, -2, 1, 1, 1, "Helper"));
		go.collider.isTrigger = true;
		go.transform.localScale = Vector3.one * scale;
		go.AddComponent<HelperScript>();
		return go;
	}

	// The fork drops its tines (a child trigger tagged Enemy) on the chick. The tines carry an idle
	// EnemyController because the chick reads one from every Enemy trigger it stays in.
	static GameObject Fork(string name)
	{
		var go = Make(name, -20, 0, 0);
		go.AddComponent<EnemyController>().SoundEffectEnemy = Sound(name + "Sound", go);
		var tines = Box(name + "Tines", -20, -1.5f, 0, 1.2f, 3, 1, "Enemy", go);
		tines.collider.isTrigger = true;
		tines.AddComponent<EnemyController>();
		return go;
	}

	// The spatula swings from y 18 by its curve; its blade (a solid child tagged Enemy) reaches the
	// chick's path 16 units below.
	static GameObject Spatula(string name)
	{
		var go = Make(name, -20, 0, 0);
		go.AddComponent<EnemyController>().curve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(0.2f, 5));
		Box(name + "Blade", -20, -16, 0, 1.5f, 3, 1, "Enemy", go);
		return go;
	}

	// The frying basket: a solid body tagged NotEnemy, its inside a trigger tagged Enemy, and above
	// it the sensor tagged CensorBasket that makes it rise.
	static GameObject Basket(string name)
	{
		var go = Box(name, -20, -20, 0, 3, 1, 1, "NotEnemy");
		go.AddComponent<EnemyController>();
		var inside = Box(name + "Inside", -20, -19.4f, 0, 2.4f, 0.6f, 1, "Enemy", go);
		inside.collider.isTrigger = true;
		inside.AddComponent<EnemyController>();
		Box(name + "Censor", -20, -12, 0, 6, 14, 1, "CensorBasket", go).collider.isTrigger = true;
		return go;
	}

	// The oil bomb: a tall trigger tagged Enemy that reaches the platforms when it holds at y -5.
	static GameObject OilBomb(string name)
	{
		var go = Visible(Box(name, -20, 0, 0, 2, 10, 1, "Enemy"));
		go.collider.isTrigger = true;
		var bomb = go.AddComponent<EnemyController>();
		bomb.SoundEffectEnemy = Sound(name + "Sound", go);
		bomb.SoundEffectEnemy2 = Sound(name + "Sound2", go);
		bomb.LavaParticle = Many(1, i => Make(name + "Lava", parent: go).AddComponent<ParticleEmitter>());
		return go;
	}

	static GameObject Prop<T>(string name, float z) where T : Component, new()
	{
		var go = Make(name, -50, 0, z);
		go.AddComponent<T>();
		return go;
	}
}
