// The host's menu scenes: MainMenu (title page at camera x -30, menu at x 0, options page at
// x 24.81, achievements board at y -20.1, where MainMenuScript and CameraMainMenu put them),
// Option and Story. Blank placeholders only; tap targets sit where the code moves them.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	static void MainMenu()
	{
		var cam = MainCamera(-30, 0, -5.77f).gameObject;
		var camMenu = cam.AddComponent<CameraMainMenu>();
		camMenu.FadeWhite = Visible(Make("FadeWhite", -30, 0, -5, parent: cam)).renderer;
		camMenu.m_ASoundBGM = new List<AudioSource> { Sound("MenuBGM", cam) };

		// The scrolling backdrop: the title page's tap target, carried along by the camera.
		var bg = Visible(Box("BG", -30, 0, 20, 20, 12));
		bg.AddComponent<iADTest>();
		var menu = bg.AddComponent<MainMenuScript>();
		camMenu.Background = bg;
		camMenu.ObjSubBG = new List<GameObject> { Make("SubBGMenu", -30, -4, 15) };
		menu.SoundClick = Sound("SoundClick", bg);

		// Title page.
		menu.ClickStart = Make("ClickStart", -30, -4, 0);
		menu.ClickStart.transform.localScale = new Vector3(1.6f, 1.6f, 0.43f);
		menu.Logo = Make("Logo");
		menu.PicExit = new List<GameObject> { Make("ExitTitle"), Box("Exit_Yes", 0, 0, 0, 3, 1.5f), Box("Exit_No", 0, 0, 0, 3, 1.5f), Make("ExitShade") };
		Box("StartGround", -30, -2.2f, 0, 6, 1).AddComponent<StartGround>();
		Box("TitleChick", -30, 1, 0, 1, 1, tag: "Player").AddComponent<Rigidbody>();

		// Menu: circles 0-2 turn; 3-5 are the pictures under them; the aspect ranges shift the
		// left column left and the right column right on wide screens.
		menu.SelectCircle = new List<GameObject>
		{
			Box("GameplayCircle", -5, 2.5f, 0, 2, 2), Box("OptionCircle", 0, 2.5f, 0, 2, 2), Box("ACMCircle", 5, 2.5f, 0, 2, 2),
			Box("Chick", -5, -1, 0, 2, 2), Box("Fork", 0, -1, 0, 2, 2), Box("Refrigerator", 5, -1, 0, 2, 2),
		};
		menu.SmokeFrezze = Make("SmokeFrezze", 5, 0.5f, -1).AddComponent<ParticleEmitter>();
		menu.m_fMinRangeMainMenu = new float[7];
		menu.m_fMaxRangeMainMenu = new[] { -0.5f, 0, 0.5f, -0.5f, 0, 0.5f, 0.5f };
		Box("Facebook", -7.5f, -4, 0, 1.2f, 1.2f);
		Box("Twister", -6, -4, 0, 1.2f, 1.2f);
		Box("MoreGameBtn", 7.5f, -4, 0, 1.2f, 1.2f);

		// Options page.
		List<GameObject> objects, status, back;
		menu.Credit = OptionPage(24.81f, out objects, out status, out back);
		menu.ObjectOption = objects; menu.CheckStatus = status; menu.ButtonBackOption = back;

		// Achievements board: frame, Next, Prev, Back; 27 entries of 9 pages.
		menu.ACMButton = new List<GameObject>
		{
			Make("ACMBoard", -0.04f, -20.3f, 2), Box("NextButton", 4.19f, -20, 0, 1.2f, 1.2f),
			Box("PrevButton", -20.1f, -20, 0, 1.2f, 1.2f), Box("BackButton", -4.15f, -22.52f, 0, 1.2f, 1.2f),
		};
		menu.m_fMinRangeACM = new float[3];
		menu.m_fMaxRangeACM = new[] { 0.5f, -0.5f, -0.5f };
		menu.ACMNotShow = Many(27, i => Make("ACMNotShow" + i));
		menu.ACMComplete = Many(27, i => Make("ACMComplete" + i));
		menu.ACMPercent = Many(27, i => Make("ACMPercent" + i).AddComponent<TextMesh>());
		menu.FreezeSmoke = Make("FreezeSmoke").AddComponent<ParticleEmitter>();

		Make("GameCenter").AddComponent<ScriptGameCenterConrol>();
		if (GameCenterBinding.achievements.Count == 0)
		{
			foreach (string id in new[] { "score500", "score2000", "score10000", "high200", "high400", "high600", "evadeBasket",
				"jumpDouble", "dead50", "dead500", "doubleBoost", "boost100", "doubleBarrier", "barrier100", "beef100", "beef1000",
				"hotdog100", "hotdog1000", "potato100", "potato1000", "tofu100", "tofu1000", "burned100", "burned1000",
				"oilJump1", "oilJump100", "oilJump1000" })
				GameCenterBinding.achievements.Add(new GameCenterAchievementMetadata { identifier = id });
		}
		if (GameCenterBinding.leaderboards.Count == 0)
			GameCenterBinding.leaderboards.Add(new GameCenterLeaderboard { leaderboardId = "highscore" });

		// Falling food and the small moving parts of the menu.
		for (int i = 0; i < 2; i++)
		{
			var food = Make("FallingFood" + i, i == 0 ? -7 : 7).AddComponent<RandomObjBorn>();
			food.curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
			food.PosY = 6 - 3 * i;
			food.m_fMaxRange = i == 0 ? -0.5f : 0.5f;
		}
		var ratio = Make("SetRatio", 6, 4, 1).AddComponent<SetRatio>();
		ratio.minPosX = 6; ratio.maxPosX = 6.5f; ratio.PosForIPad = new Vector3(5.5f, 4, 1);
		var sin = Make("MoveSinGraph", -3, 4, 1);
		sin.AddComponent<ScriptSinGraph>();
		var bob = sin.AddComponent<MoveSinGraph>();
		bob.m_fMin = -0.2f; bob.m_fMax = 0.2f; bob.m_fSpeed = 2;
		var cramp = Make("AnimateCramp", -2, -3, 1);
		var clips = cramp.AddComponent<Animation>();
		clips.AddClip("Close"); clips.AddClip("Open");
		cramp.AddComponent<AnimateCramp>();
		var loop = Make("AnimatedLoop", 2, -3, 1);
		loop.AddComponent<Animation>().AddClip("Take 001");
		loop.AddComponent<AnimatedLoop>();
	}

	// The options page round x cx: its 13 objects (toggle circles, indicator pairs SFX 0/1, BGM
	// 2/3, Mute 4/5, credits and back), the credits' two back buttons, and the credits.
	static GameObject OptionPage(float cx, out List<GameObject> objects, out List<GameObject> status, out List<GameObject> back)
	{
		System.Func<string, float, float, float, GameObject> button = (name, x, y, z) => Box(name, cx + x, y, z, 1.2f, 1.2f);
		status = new List<GameObject>
		{
			button("SFXCheck", 3.7f, 10, 2), button("SFXCross", 3.7f, 10, 2), button("BGMCheck", -3.3f, 10, 2),
			button("BGMCross", -3.3f, 10, 2), button("MuteOn", 0.2f, 10, 2), button("MuteOFF", 0.2f, 10, 2),
		};
		objects = new List<GameObject>(status)
		{
			button("SFXCircle", 2.2f, 1.08f, 0), button("BGMCircle", -4.8f, 1.08f, 0), button("MuteCircle", -1.3f, -1.07f, 0),
			button("CreditCircle", 4.2f, -3.5f, 0), button("People", 5.7f, -3.5f, 0), button("BackButton", -7.3f, 3.5f, 0),
			button("BackCircle", -5.8f, 3.5f, 0),
		};
		back = new List<GameObject> { button("BackOption1", -6.8f, -3, -2), button("BackOption2", -2.8f, -3, -2) };
		return Box("Credit", cx, -8.5f, 1, 8, 6, 0.5f);
	}

	static void Option()
	{
		MainCamera(0, 0, -10);
		var option = Make("Option").AddComponent<OptionScript>();
		option.SoundClick = Sound("SoundClick", option.gameObject);
		option.Credit = OptionPage(0, out option.ObjectOption, out option.CheckStatus, out option.ButtonBackOption);
	}

	// The story: a strip that scrolls left to x -7.79 (StoryScroll stands in for its animation
	// clip), a black fade in front of the camera with the Loading picture on it.
	static void Story()
	{
		var cam = MainCamera(0, 0, -10).gameObject;
		var fade = Visible(Make("FadeBlack", 0, 0, -9, parent: cam));
		var loading = Make("Loading", 0.87f, 0, -8, parent: fade);
		Make("StoryPage").AddComponent<SetRatioIPadPageStory>().Loading = loading;
		var story = Make("Story").AddComponent<ScriptStory>();
		story.SoundBGM = Sound("StoryBGM", story.gameObject);
		story.FadeBlack = fade.renderer;
		story.StoryScene = Make("StoryScene");
		story.StoryScene.AddComponent<StoryScroll>();
		story.Loading = loading;
	}
}

/// <summary>Host stand-in for the story strip's animation clip: slides left at 1 a second to x -7.79.</summary>
public class StoryScroll : MonoBehaviour
{
	void Update() { transform.position = Vector3.MoveTowards(transform.position, new Vector3(-7.79f, 0, 0), Time.deltaTime); }
}
