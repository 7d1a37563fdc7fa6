/*
 * Drives a menu scene made of a title screen, a main menu, an options screen with a scrolling
 * credits panel, and a paged achievements board, plus an exit dialog that can open over the title.
 * Start reads sound settings and achievement progress from PlayerPrefs, lays objects out for the
 * screen aspect and resets the static screen flags. Update then runs the branch for the current
 * screen each frame, and clicks and Escape switch screens by flipping those flags. Screens are
 * shown and hidden by moving objects into and out of view, not by enabling them. On iPhone one
 * shared timer cycles ads on and off through SendMessage.
 */
using UnityEngine;
using System.Collections.Generic;
// Main menu

public class MainMenuScript : MonoBehaviour {
	
	/// <summary>
	/// Needs at least six entries. Start shifts all six for the aspect, and the main menu spins the
	/// first three.
	/// </summary>
	public List<GameObject> SelectCircle;
	public AudioSource SoundClick;
	/// <summary>
	/// Shared angle in degrees. Start resets it, and it grows by 20 per second while the main menu
	/// shows. Each circle multiplies it by its own factor.
	/// </summary>
	public static float m_fRotateCircle = 0;
	/// <summary>
	/// Horizontal texture offset. It grows by MS per second only while m_bStartGame is false and is
	/// never reset.
	/// </summary>
	public float Offset;
	/// <summary>
	/// Sound flags, 1 for on and 0 for off, saved in PlayerPrefs under keys of the same names. Most
	/// click sounds need both the mute flag and the SFX flag at 1.
	/// </summary>
	public int m_nCheckSFX;
	public int m_nCheckMute;
	public int m_nCheckBGM;
	/// <summary>
	/// Screen width over height, taken once in Start. Every layout split tests it against 1.4,
	/// while the offsets inside each branch use Camera.main.aspect.
	/// </summary>
	private float ratio;
	/// <summary>
	/// Scroll speed of the background texture, in texture units per second.
	/// </summary>
	public float MS = 4 ;
	public float m_fCountTime = 0;
	/// <summary>
	/// Static screen flags that other classes can read and set. Static fields keep their values
	/// when a scene reloads, so Start puts each one back to its main-menu default.
	/// </summary>
	public static bool m_bStartGame = false;
	public static bool m_bGoToOption = false;
	public static bool m_bGoToAchievement = false;
	/// <summary>
	/// Six markers in on/off pairs: 0 and 1 for SFX, 2 and 3 for BGM, 4 and 5 for mute. The active
	/// marker of a pair goes to a visible y at z -2, and the other goes to y 10 at z 2.
	/// </summary>
	public List<GameObject> CheckStatus;
	/// <summary>
	/// Options objects that slide up when credits open and back down when they close. Both loops
	/// also index SavePositionOption, which has 13 slots, so this list needs exactly 13 entries.
	/// </summary>
	public List<GameObject> ObjectOption;
	public GameObject Credit;
	/// <summary>
	/// True while the credits panel is open inside the options screen.
	/// </summary>
	private bool m_bGoToCredit = false;
	/// <summary>
	/// Set while credits are open and kept after they close, until the options objects have slid
	/// back to their start height. Clicks on the options screen wait for it to clear.
	/// </summary>
	private bool m_bCheckMove = false;
	/// <summary>
	/// Static. The main menu branch runs only while this is true, so every button that leads
	/// elsewhere clears it and every way back sets it again.
	/// </summary>
	public static bool m_bGoToMainMenu = false;
	/// <summary>
	/// Positions of the options objects, captured when credits open. Their y values are the targets
	/// for both the slide out and the slide back.
	/// </summary>
	private Vector3[] SavePositionOption = new Vector3[13];
	public List <GameObject> ButtonBackOption;
	/// <summary>
	/// Current achievements page, 0 to 8, with three of the 27 entries per page. Next stops at 8
	/// and Prev stops at 0, so the neighbour indexing in Update stays within 0 to 26.
	/// </summary>
	public static int m_nPageACM = 0;
	/// <summary>
	/// Per-achievement objects, 27 each, in the same order as m_bACM_Active. ACMNotShow is the
	/// locked view and ACMComplete the unlocked one. They start exactly 10 units apart in y so
	/// Start can swap them.
	/// </summary>
	public List<GameObject> ACMNotShow;
	public List<GameObject> ACMComplete;
	/// <summary>
	/// Unlock state per achievement. Start fills it from the saved flags and, for slots 3 to 5,
	/// also from the saved high score.
	/// </summary>
	private bool[] m_bACM_Active = new bool[27];
	/// <summary>
	/// Four achievements-board buttons. Index 1 is parked at x 20 on the last page and index 2 at x
	/// -20.1 on the first page. All four can be parented to the camera.
	/// </summary>
	public List<GameObject> ACMButton;
	/// <summary>
	/// Held at (-0.26, -22.11, -2) while the main menu shows, and parented to the camera together
	/// with the board buttons.
	/// </summary>
	public ParticleEmitter FreezeSmoke;
	/// <summary>
	/// Static. When true, the achievements branch parents the buttons and FreezeSmoke to the main
	/// camera once; when false, it detaches them every frame. This class only ever clears it.
	/// </summary>
	public static bool m_bParentCamera = false;
	/// <summary>
	/// Makes the camera parenting run only once per visit. It is cleared on leaving the
	/// achievements board.
	/// </summary>
	private bool m_bParentComplete = false;
	
	
	
	/// <summary>
	/// Static flag separating the title screen (false) from the menus (true). A click on BG sets
	/// it, and Escape in the main menu clears it.
	/// </summary>
	public static bool m_bStartBeforeMainMenu = false;
	/// <summary>
	/// Direction of the start prompt's pulse: false while it grows toward 1.9, true while it
	/// shrinks toward 1.6.
	/// </summary>
	private bool m_bCheckScale = false;
	/// <summary>
	/// Start prompt on the title screen. Its scale pulses while the title shows.
	/// </summary>
	public GameObject ClickStart;
	public GameObject Logo;
	
	/// <summary>
	/// Saved unlock flags, equal to 1 once earned. Start maps each one, in this order, onto its own
	/// m_bACM_Active slot, except that slot 6 comes from the basket flag and slot 7 from the
	/// double-jump flag.
	/// </summary>
	private int m_nSumScore500;
	private int m_nSumScore2000;
	private int m_nSumScore10000;
	private int m_nHighScore200;
	private int m_nHighScore400;
	private int m_nHighScore600;
	private int m_nCountJumpDouble;
	private int m_nEvadeBasketSuccess;
	private int m_nSumCountDeaded50;
	private int m_nSumCountDeaded500;
	private int m_nDoubleBoost;
	private int m_nSumCountGetBoost100;
	private int m_nDoubleBarrier;
	private int m_nSumCountGetBarrier100;
	private int m_nACMBeef100;
	private int m_nACMBeef1000;
	private int m_nACMHotdog100;
	private int m_nACMHotdog1000;
	private int m_nACMPotato100;
	private int m_nACMPotato1000;
	private int m_nACMTufu100;
	private int m_nACMTufu1000;
	private int m_nACMBurnedGround100;
	private int m_nACMBurnedGround1000;
	private int m_nACMJumpOilBarrier1;
	private int m_nACMJumpOilBarrier100;
	private int m_nACMJumpOilBarrier1000;

	
	/// <summary>
	/// Static. While it is false, the title screen forces all three sound flags on.
	/// </summary>
	public static bool m_bStory = false;
	
	/// <summary>
	/// True from a press on the credits panel until the mouse button is released. While set, the
	/// panel follows the drag and skips its wrap-around.
	/// </summary>
	public bool m_bTouchCredit = false;
	/// <summary>
	/// World-space hit points of the drag: the current one here and the one saved at the press
	/// below. Their y difference sets how far the panel is pushed.
	/// </summary>
	public Vector3 m_vTouchMoveCredit ;
	private Vector3 m_vSaveTouchCredit;
	/// <summary>
	/// Shifted in Start by slot 6 of the main-menu ranges.
	/// </summary>
	public ParticleEmitter SmokeFrezze;
	/// <summary>
	/// Progress-percent texts, 27 entries in the same order as m_bACM_Active.
	/// </summary>
	public List<TextMesh> ACMPercent;
	/// <summary>
	/// Static copy of the saved high score, taken in Start.
	/// </summary>
	public static int m_nHighScoreACMGamecenter;
	/// <summary>
	/// True while the exit dialog shows. It blocks the BG click on the title and enables the
	/// Exit_Yes and Exit_No handling near the end of Update.
	/// </summary>
	public bool m_bExitGame = false;
	/// <summary>
	/// Four exit-dialog pieces. They are parked at y 40 or 60 while hidden and moved to a y near 0
	/// when Escape is pressed on the title.
	/// </summary>
	public List<GameObject> PicExit;
	
	/// <summary>
	/// Makes the title screen write its forced sound flags to PlayerPrefs only once per visit. It
	/// is cleared when Escape sends the main menu back to the title.
	/// </summary>
	private bool m_bCheckSetStartBeforemenu = false;
	
	/// <summary>
	/// Static progress percent per achievement, computed the same way as the ACMPercent texts and
	/// never clamped.
	/// </summary>
	public static int[] m_nScoreACM = new int[27];
	
	/// <summary>
	/// Ad cycle state. The timer advances only on iPhone. Ads turn on at 5 seconds and turn off
	/// after 15 seconds on the title and main menu, or after 10 on the other screens. The timer
	/// resets to 0 at each switch.
	/// </summary>
	private bool m_bShowAds = false;
	private float m_fTimeshowAds ;
	
	/// <summary>
	/// Seconds spent on the main menu, the credits and the achievements board. Each counts up while
	/// its m_bStartTimeView flag is set and drops to 0 when the flag clears.
	/// </summary>
	public float m_fValueTimeViewMainMenu = 0;
	public float m_fValueTimeViewCredit = 0;
	public float m_fValueTimeViewACM = 0;
	private bool m_bStartTimeViewMainMenu = false;
	private bool m_bStartTimeViewCredit = false;
	private bool m_bStartTimeViewACM = false;
	
	private bool Canshare;
	/// <summary>
	/// Per-object x range for aspect-dependent layout. An object moves by ((aspect - base) / 0.28)
	/// times (max - min). At aspect 1.78 with base 1.5 the factor is 1, so the whole range is
	/// added. Entries 0 to 5 belong to SelectCircle and entry 6 to SmokeFrezze.
	/// </summary>
	public float[] m_fMinRangeMainMenu = new float[7];
	public float[] m_fMaxRangeMainMenu = new float[7];
	
	/// <summary>
	/// The same kind of x ranges for ACMButton 1, 2 and 3, in that order.
	/// </summary>
	public float[] m_fMinRangeACM = new float[3];
	public float[] m_fMaxRangeACM = new float[3];
	
	// Use this for initialization
	void Start ()
	{
		// Taken once here, so later changes in screen size are not followed by any of the layout
		// branches.
		ratio = (float)Screen.width/(float)Screen.height;
		m_bStartTimeViewMainMenu = true;
		
		// Starting at 2.5 means the first ad on iPhone appears 2.5 seconds after the scene opens
		// instead of 5.
		m_fTimeshowAds = 2.5f;
		m_fRotateCircle = 0;
		// Title-screen place of the logo. The main menu moves it to x -40, and Escape brings it
		// back here.
		Logo.transform.position = new Vector3(-28.850f , 2.0100f , 12.0000f);
		// Screens narrower than 1.4 measure from base 1.4, wider ones from 1.5. At aspect 1.33 the
		// factor is (1.33 - 1.4) / 0.28 = -0.25, so each circle moves left by a quarter of its
		// range. At aspect 1.5 the factor is 0 and the layout stays as placed.
		if(ratio < 1.4f)
		{
			SelectCircle[0].transform.position = new Vector3 (SelectCircle[0].transform.position.x + ((Camera.main.aspect-1.4f)/0.28f)*(m_fMaxRangeMainMenu[0]-m_fMinRangeMainMenu[0]),SelectCircle[0].transform.position.y , SelectCircle[0].transform.position.z);
			SelectCircle[1].transform.position = new Vector3 (SelectCircle[1].transform.position.x + ((Camera.main.aspect-1.4f)/0.28f)*(m_fMaxRangeMainMenu[1]-m_fMinRangeMainMenu[1]),SelectCircle[1].transform.position.y , SelectCircle[1].transform.position.z);
			SelectCircle[2].transform.position = new Vector3 (SelectCircle[2].transform.position.x + ((Camera.main.aspect-1.4f)/0.28f)*(m_fMaxRangeMainMenu[2]-m_fMinRangeMainMenu[2]),SelectCircle[2].transform.position.y , SelectCircle[2].transform.position.z);
			
			SelectCircle[3].transform.position = new Vector3 (SelectCircle[3].transform.position.x + ((Camera.main.aspect-1.4f)/0.28f)*(m_fMaxRangeMainMenu[3]-m_fMinRangeMainMenu[3]),SelectCircle[3].transform.position.y , SelectCircle[3].transform.position.z);
			SelectCircle[4].transform.position = new Vector3 (SelectCircle[4].transform.position.x + ((Camera.main.aspect-1.4f)/0.28f)*(m_fMaxRangeMainMenu[4]-m_fMinRangeMainMenu[4]),SelectCircle[4].transform.position.y , SelectCircle[4].transform.position.z);
			SelectCircle[5].transform.position = new Vector3 (SelectCircle[5].transform.position.x + ((Camera.main.aspect-1.4f)/0.28f)*(m_fMaxRangeMainMenu[5]-m_fMinRangeMainMenu[5]),SelectCircle[5].transform.position.y , SelectCircle[5].transform.position.z);
			
			SmokeFrezze.transform.position = new Vector3 (SmokeFrezze.transform.position.x + ((Camera.main.aspect-1.4f)/0.28f)*(m_fMaxRangeMainMenu[6]-m_fMinRangeMainMenu[6]),SmokeFrezze.transform.position.y , SmokeFrezze.transform.position.z);
		}
		else if(ratio >= 1.4f)
		{
			SelectCircle[0].transform.position = new Vector3 (SelectCircle[0].transform.position.x + ((Camera.main.aspect-1.5f)/0.28f)*(m_fMaxRangeMainMenu[0]-m_fMinRangeMainMenu[0]),SelectCircle[0].transform.position.y , SelectCircle[0].transform.position.z);
			SelectCircle[1].transform.position = new Vector3 (SelectCircle[1].transform.position.x + ((Camera.main.aspect-1.5f)/0.28f)*(m_fMaxRangeMainMenu[1]-m_fMinRangeMainMenu[1]),SelectCircle[1].transform.position.y , SelectCircle[1].transform.position.z);
			SelectCircle[2].transform.position = new Vector3 (SelectCircle[2].transform.position.x + ((Camera.main.aspect-1.5f)/0.28f)*(m_fMaxRangeMainMenu[2]-m_fMinRangeMainMenu[2]),SelectCircle[2].transform.position.y , SelectCircle[2].transform.position.z);
			
			SelectCircle[3].transform.position = new Vector3 (SelectCircle[3].transform.position.x + ((Camera.main.aspect-1.5f)/0.28f)*(m_fMaxRangeMainMenu[3]-m_fMinRangeMainMenu[3]),SelectCircle[3].transform.position.y , SelectCircle[3].transform.position.z);
			SelectCircle[4].transform.position = new Vector3 (SelectCircle[4].transform.position.x + ((Camera.main.aspect-1.5f)/0.28f)*(m_fMaxRangeMainMenu[4]-m_fMinRangeMainMenu[4]),SelectCircle[4].transform.position.y , SelectCircle[4].transform.position.z);
			SelectCircle[5].transform.position = new Vector3 (SelectCircle[5].transform.position.x + ((Camera.main.aspect-1.5f)/0.28f)*(m_fMaxRangeMainMenu[5]-m_fMinRangeMainMenu[5]),SelectCircle[5].transform.position.y , SelectCircle[5].transform.position.z);
			
			SmokeFrezze.transform.position = new Vector3 (SmokeFrezze.transform.position.x + ((Camera.main.aspect-1.5f)/0.28f)*(m_fMaxRangeMainMenu[6]-m_fMinRangeMainMenu[6]),SmokeFrezze.transform.position.y , SmokeFrezze.transform.position.z);
			
		}
		// m_bGoToMainMenu true with every other screen flag false selects the main menu branch
		// once the title is passed.
		m_bStory = false;
		m_bGoToMainMenu = true;
		m_bStartGame = false;
		m_bGoToAchievement = false;
		m_bGoToOption = false;
		// PlayerPrefs.GetInt returns 0 for a key never saved, so on a first launch all three sound
		// flags read as off here until the title screen forces them on.
		m_nCheckSFX = PlayerPrefs.GetInt ("m_nCheckSFX");
		m_nCheckMute = PlayerPrefs.GetInt ("m_nCheckMute");
		m_nCheckBGM = PlayerPrefs.GetInt ("m_nCheckBGM");
		// Back buttons start at y -3, the height they are eased back to whenever credits close.
		ButtonBackOption[0].transform.position = new Vector3 (ButtonBackOption[0].transform.position.x , -3 , ButtonBackOption[0].transform.position.z);
		ButtonBackOption[1].transform.position = new Vector3 (ButtonBackOption[1].transform.position.x , -3 , ButtonBackOption[1].transform.position.z);
		
		if(ratio < 1.4f)
		{
			// The credits panel's x, y and scale are each nudged by the aspect factor. At aspect
			// 1.78 (factor 1) the start y is -8.5 - 1.5 = -10 and the scale grows by 0.06, 0.06
			// and 0.21. Narrow screens start from -9 instead. Update reuses this y formula when
			// the panel wraps or returns.
			Credit.transform.position = new Vector3 (Credit.transform.position.x + ((Camera.main.aspect - 1.4f)/0.28f)*0.29000092f , -9f + ((Camera.main.aspect - 1.4f)/0.28f)*-1.5f , Credit.transform.position.z);
			Credit.transform.localScale = new Vector3 (Credit.transform.localScale.x + ((Camera.main.aspect - 1.4f)/0.28f)*0.06f , Credit.transform.localScale.y + ((Camera.main.aspect - 1.4f)/0.28f)*0.06f , Credit.transform.localScale.z + ((Camera.main.aspect - 1.4f)/0.28f)*0.21000004f);
		}
		else if(ratio >= 1.4f)
		{
			Credit.transform.position = new Vector3 (Credit.transform.position.x + ((Camera.main.aspect - 1.5f)/0.28f)*0.29000092f , -8.5f + ((Camera.main.aspect - 1.5f)/0.28f)*-1.5f , Credit.transform.position.z);
			Credit.transform.localScale = new Vector3 (Credit.transform.localScale.x + ((Camera.main.aspect - 1.5f)/0.28f)*0.06f , Credit.transform.localScale.y + ((Camera.main.aspect - 1.5f)/0.28f)*0.06f , Credit.transform.localScale.z + ((Camera.main.aspect - 1.5f)/0.28f)*0.21000004f);
		}
		
		m_bGoToCredit = false;
		
		// With mute on, marker 4 shows and marker 5 hides. The else branch covers mute off, and
		// here it also forces BGM and SFX off, so a muted save never shows either channel as on.
		if(m_nCheckMute == 1)
		{
			CheckStatus[4].transform.position = new Vector3 (CheckStatus[4].transform.position.x , -1.067621f , -2f);
			CheckStatus[5].transform.position = new Vector3 (CheckStatus[5].transform.position.x , 10f , 2f);
		}
		else if(m_nCheckMute == 0 || (m_nCheckBGM == 0 && m_nCheckSFX == 0))
		{
			CheckStatus[4].transform.position = new Vector3 (CheckStatus[4].transform.position.x , 10f , 2f);
			CheckStatus[5].transform.position = new Vector3 (CheckStatus[5].transform.position.x , -1.067621f , -2f);
			m_nCheckBGM = 0;
			m_nCheckSFX = 0;
		}
		// BGM markers 2/3 and SFX markers 0/1 follow their own flags. A saved value other than 0
		// or 1 leaves them where they were.
		if(m_nCheckBGM == 1)
		{
			CheckStatus[2].transform.position = new Vector3 (CheckStatus[2].transform.position.x , 1.082216f , -2f);
			CheckStatus[3].transform.position = new Vector3 (CheckStatus[3].transform.position.x , 10f , 2f);
		}
		else if(m_nCheckBGM == 0)
		{
			CheckStatus[2].transform.position = new Vector3 (CheckStatus[2].transform.position.x , 10f , 2f);
			CheckStatus[3].transform.position = new Vector3 (CheckStatus[3].transform.position.x , 1.082216f , -2f);
		}
		if(m_nCheckSFX == 1)
		{
			CheckStatus[0].transform.position = new Vector3 (CheckStatus[0].transform.position.x , 1.082216f , -2f);
			CheckStatus[1].transform.position = new Vector3 (CheckStatus[1].transform.position.x , 10f , 2f);
		}
		else if(m_nCheckSFX == 0)
		{
			CheckStatus[0].transform.position = new Vector3 (CheckStatus[0].transform.position.x , 10f , 2f);
			CheckStatus[1].transform.position = new Vector3 (CheckStatus[1].transform.position.x , 1.082216f , -2f);
		}
		// Every visit to the board starts on page 0 with its buttons detached from the camera.
		m_nPageACM = 0;
		m_bParentCamera = false;
		// On narrow screens the board buttons get fixed places, with ACMButton[2] parked at y 500.
		// On wide screens they are shifted by the ACM ranges.
		if(ratio < 1.4f)
		{
			ACMButton[1].transform.position = new Vector3 (4.24f , 0.03f , 5.770f);
			ACMButton[2].transform.position = new Vector3 (-1.26f , 500.0f , 5.770f);
			ACMButton[3].transform.position = new Vector3 (-4.160f , -2.90f , 5.770f);
		}
		else if(ratio >= 1.4f)
		{
			ACMButton[1].transform.position = new Vector3 (ACMButton[1].transform.position.x + ((Camera.main.aspect-1.5f)/0.28f)*(m_fMaxRangeACM[0]-m_fMinRangeACM[0]),ACMButton[1].transform.position.y , ACMButton[1].transform.position.z);
			ACMButton[2].transform.position = new Vector3 (ACMButton[2].transform.position.x + ((Camera.main.aspect-1.5f)/0.28f)*(m_fMaxRangeACM[1]-m_fMinRangeACM[1]),ACMButton[2].transform.position.y , ACMButton[2].transform.position.z);
			ACMButton[3].transform.position = new Vector3 (ACMButton[3].transform.position.x + ((Camera.main.aspect-1.5f)/0.28f)*(m_fMaxRangeACM[2]-m_fMinRangeACM[2]),ACMButton[3].transform.position.y , ACMButton[3].transform.position.z);
		}
		// Lays the 27 achievements out in nine columns of three, with column i at x 0.046 + 10i.
		// Locked views sit at y between about -18 and -22, unlocked views exactly 10 lower, and
		// the percent texts beside the locked views. For example, entry 7 is column 2, row 1, so
		// its locked view goes to (20.046, -20).
		for(int i = 0 ; i < 9 ; i++)
		{
			ACMNotShow[i*3].transform.position = new Vector3 (0.046f + i*10 , -17.84f , 0.0f);
			ACMNotShow[i*3+1].transform.position = new Vector3 (0.046f + i*10 , -20.0f , 0.0f);
			ACMNotShow[i*3+2].transform.position = new Vector3 (0.046f + i*10 , -22.1f , 0.0f);
			ACMComplete[i*3].transform.position =  new Vector3 (0.046f + i*10 , -27.84f , 0.0f);
			ACMComplete[i*3+1].transform.position = new Vector3 (0.046f + i*10 , -30.0f , 0.0f);
			ACMComplete[i*3+2].transform.position = new Vector3 (0.046f + i*10 , -32.1f , 0.0f);
			ACMPercent[i*3].transform.position = new Vector3 (-2.56f + i*10 , -18.37f , 0.0f);
			ACMPercent[i*3+1].transform.position = new Vector3 (-2.56f + i*10 , -20.53f , 0.0f);
			ACMPercent[i*3+2].transform.position = new Vector3 (-2.56f + i*10 , -22.62f , 0.0f);
		}
		
		
		// Unlock flags saved by gameplay. A key never saved reads as 0, which counts as locked.
		m_nSumScore500 = PlayerPrefs.GetInt("m_nSumScore500");
		m_nSumScore2000 = PlayerPrefs.GetInt("m_nSumScore2000");
		m_nSumScore10000 = PlayerPrefs.GetInt("m_nSumScore10000");
		
		m_nHighScore200 = PlayerPrefs.GetInt("m_nHighScore200");
		m_nHighScore400 = PlayerPrefs.GetInt("m_nHighScore400");
		m_nHighScore600 = PlayerPrefs.GetInt("m_nHighScore600");
		
		m_nCountJumpDouble = PlayerPrefs.GetInt("m_nCountJumpDouble");
		m_nEvadeBasketSuccess = PlayerPrefs.GetInt("m_nEvadeBasketSuccess");
		
		m_nSumCountDeaded50 = PlayerPrefs.GetInt("m_nSumCountDeaded50");
		m_nSumCountDeaded500 = PlayerPrefs.GetInt("m_nSumCountDeaded500");
		
		m_nDoubleBoost = PlayerPrefs.GetInt("m_nDoubleBoost");
		m_nSumCountGetBoost100 = PlayerPrefs.GetInt("m_nSumCountGetBoost100");
		
		m_nDoubleBarrier = PlayerPrefs.GetInt("m_nDoubleBarrier");
		m_nSumCountGetBarrier100 = PlayerPrefs.GetInt("m_nSumCountGetBarrier100");
		
		m_nACMBeef100 = PlayerPrefs.GetInt("m_nACMBeef100");
		m_nACMBeef1000 = PlayerPrefs.GetInt("m_nACMBeef1000");
		m_nACMHotdog100 = PlayerPrefs.GetInt("m_nACMHotdog100");
		m_nACMHotdog1000 = PlayerPrefs.GetInt("m_nACMHotdog1000");
		m_nACMPotato100 = PlayerPrefs.GetInt("m_nACMPotato100");
		m_nACMPotato1000 = PlayerPrefs.GetInt("m_nACMPotato1000");
		m_nACMTufu100 = PlayerPrefs.GetInt("m_nACMTufu100");
		m_nACMTufu1000 = PlayerPrefs.GetInt("m_nACMTufu1000");
		m_nACMBurnedGround100 = PlayerPrefs.GetInt("m_nACMBurnedGround100");
		m_nACMBurnedGround1000 = PlayerPrefs.GetInt("m_nACMBurnedGround1000");
		
		m_nACMJumpOilBarrier1 = PlayerPrefs.GetInt("m_nACMJumpOilBarrier1");
		m_nACMJumpOilBarrier100 = PlayerPrefs.GetInt("m_nACMJumpOilBarrier100");
		m_nACMJumpOilBarrier1000 = PlayerPrefs.GetInt("m_nACMJumpOilBarrier1000");
		
		
		
		if(m_nSumScore500 == 1)
		{
			m_bACM_Active[0] = true;
		}
		if(m_nSumScore2000 == 1)
		{
			m_bACM_Active[1] = true;
		}
		if(m_nSumScore10000 == 1)
		{
			m_bACM_Active[2] = true;
		}
		// The high-score achievements also unlock from the saved high score itself. A high score
		// of 400 unlocks slots 3 and 4 even if their flags were never saved.
		if(m_nHighScore200 == 1 || PlayerPrefs.GetInt("m_nHighScore") >= 200)
		{
			m_bACM_Active[3] = true;
		}
		if(m_nHighScore400 == 1 || PlayerPrefs.GetInt("m_nHighScore") >= 400)
		{
			m_bACM_Active[4] = true;
		}
		if(m_nHighScore600 == 1 || PlayerPrefs.GetInt("m_nHighScore") >= 600)
		{
			m_bACM_Active[5] = true;
		}
		if(m_nEvadeBasketSuccess == 1)
		{
			m_bACM_Active[6] = true;
		}
		if(m_nCountJumpDouble == 1)
		{
			m_bACM_Active[7] = true;
		}
		if(m_nSumCountDeaded50 == 1)
		{
			m_bACM_Active[8] = true;
		}
		if(m_nSumCountDeaded500 == 1)
		{
			m_bACM_Active[9] = true;
		}
		if(m_nDoubleBoost == 1)
		{
			m_bACM_Active[10] = true;
		}
		if(m_nSumCountGetBoost100 == 1)
		{
			m_bACM_Active[11] = true;
		}
		if(m_nDoubleBarrier == 1)
		{
			m_bACM_Active[12] = true;
		}
		if(m_nSumCountGetBarrier100 == 1)
		{
			m_bACM_Active[13] = true;
		}
		if(m_nACMBeef100 == 1)
		{
			m_bACM_Active[14] = true;
		}
		if(m_nACMBeef1000 == 1)
		{
			m_bACM_Active[15] = true;
		}
		if(m_nACMHotdog100 == 1)
		{
			m_bACM_Active[16] = true;
		}
		if(m_nACMHotdog1000 == 1)
		{
			m_bACM_Active[17] = true;
		}
		if(m_nACMPotato100 == 1)
		{
			m_bACM_Active[18] = true;
		}
		if(m_nACMPotato1000 == 1)
		{
			m_bACM_Active[19] = true;
		}
		if(m_nACMTufu100 == 1)
		{
			m_bACM_Active[20] = true;
		}
		if(m_nACMTufu1000 == 1)
		{
			m_bACM_Active[21] = true;
		}
		if(m_nACMBurnedGround100 == 1)
		{
			m_bACM_Active[22] = true;
		}
		if(m_nACMBurnedGround1000 == 1)
		{
			m_bACM_Active[23] = true;
		}
		if(m_nACMJumpOilBarrier1 == 1)
		{
			m_bACM_Active[24] = true;
		}
		if(m_nACMJumpOilBarrier100 == 1)
		{
			m_bACM_Active[25] = true;
		}
		if(m_nACMJumpOilBarrier1000 == 1)
		{
			m_bACM_Active[26] = true;
		}
		
		// Progress is the raw count times 100 divided by the target, in integer math. Multiplying
		// first keeps small counts visible: 7 deaths against 50 gives 700 / 50 = 14%, where
		// dividing first would give 0. Nothing clamps the result, so a total score of 1234 against
		// 500 shows 246%.
		ACMPercent[0].text = "" + PlayerPrefs.GetInt("m_nSumScore")*100/500+"%";
		ACMPercent[1].text = "" + PlayerPrefs.GetInt("m_nSumScore")*100/2000+"%";
		ACMPercent[2].text = "" + PlayerPrefs.GetInt("m_nSumScore")*100/10000+"%";
		ACMPercent[3].text = "" + PlayerPrefs.GetInt("m_nHighScore")*100/200+"%";
		ACMPercent[4].text = "" + PlayerPrefs.GetInt("m_nHighScore")*100/400+"%";
		ACMPercent[5].text = "" + PlayerPrefs.GetInt("m_nHighScore")*100/600+"%";
		ACMPercent[6].text = "" + PlayerPrefs.GetInt("m_nEvadeBasketSuccess")*100/1+"%";
		ACMPercent[7].text = "" + PlayerPrefs.GetInt("m_nCountJumpDouble")*100/1+"%";
		ACMPercent[8].text = "" + PlayerPrefs.GetInt("m_nSumCountDeaded")*100/50+"%";
		ACMPercent[9].text = "" + PlayerPrefs.GetInt("m_nSumCountDeaded")*100/500+"%";
		ACMPercent[10].text = "" + PlayerPrefs.GetInt("m_nDoubleBoost")*100/1+"%";
		ACMPercent[11].text = "" + PlayerPrefs.GetInt("m_nSumCountGetBoost")*100/100+"%";
		ACMPercent[12].text = "" + PlayerPrefs.GetInt("m_nDoubleBarrier")*100/1+"%";
		ACMPercent[13].text = "" + PlayerPrefs.GetInt("m_nSumCountGetBarrier")*100/100+"%";
		ACMPercent[14].text = "" + PlayerPrefs.GetInt("m_nSumBeefGround")*100/100+"%";
		ACMPercent[15].text = "" + PlayerPrefs.GetInt("m_nSumBeefGround")*100/1000+"%";
		ACMPercent[16].text = "" + PlayerPrefs.GetInt("m_nSumHotdogGround")*100/100+"%";
		ACMPercent[17].text = "" + PlayerPrefs.GetInt("m_nSumHotdogGround")*100/1000+"%";
		ACMPercent[18].text = "" + PlayerPrefs.GetInt("m_nSumPotatoGround")*100/100+"%";
		ACMPercent[19].text = "" + PlayerPrefs.GetInt("m_nSumPotatoGround")*100/1000+"%";
		ACMPercent[20].text = "" + PlayerPrefs.GetInt("m_nSumTufuGround")*100/100+"%";
		ACMPercent[21].text = "" + PlayerPrefs.GetInt("m_nSumTufuGround")*100/1000+"%";
		ACMPercent[22].text = "" + PlayerPrefs.GetInt("m_nSumBurnedGround")*100/100+"%";
		ACMPercent[23].text = "" + PlayerPrefs.GetInt("m_nSumBurnedGround")*100/1000+"%";
		ACMPercent[24].text = "" + PlayerPrefs.GetInt("m_nSumJumpOilBarrier")*100/1+"%";
		ACMPercent[25].text = "" + PlayerPrefs.GetInt("m_nSumJumpOilBarrier")*100/100+"%";
		ACMPercent[26].text = "" + PlayerPrefs.GetInt("m_nSumJumpOilBarrier")*100/1000+"%";
		
		// The same percentages are kept as numbers in the static array, next to the displayed
		// text.
		m_nScoreACM[0] = PlayerPrefs.GetInt("m_nSumScore")*100/500;
		m_nScoreACM[1] = PlayerPrefs.GetInt("m_nSumScore")*100/2000;
		m_nScoreACM[2] = PlayerPrefs.GetInt("m_nSumScore")*100/10000;
		m_nScoreACM[3] = PlayerPrefs.GetInt("m_nHighScore")*100/200;
		m_nScoreACM[4] = PlayerPrefs.GetInt("m_nHighScore")*100/400;
		m_nScoreACM[5] = PlayerPrefs.GetInt("m_nHighScore")*100/600;
		m_nScoreACM[6] = PlayerPrefs.GetInt("m_nEvadeBasketSuccess")*100/1;
		m_nScoreACM[7] = PlayerPrefs.GetInt("m_nCountJumpDouble")*100/1;
		m_nScoreACM[8] = PlayerPrefs.GetInt("m_nSumCountDeaded")*100/50;
		m_nScoreACM[9] = PlayerPrefs.GetInt("m_nSumCountDeaded")*100/500;
		m_nScoreACM[10] = PlayerPrefs.GetInt("m_nDoubleBoost")*100/1;
		m_nScoreACM[11] = PlayerPrefs.GetInt("m_nSumCountGetBoost")*100/100;
		m_nScoreACM[12] = PlayerPrefs.GetInt("m_nDoubleBarrier")*100/1;
		m_nScoreACM[13] = PlayerPrefs.GetInt("m_nSumCountGetBarrier")*100/100;
		m_nScoreACM[14] = PlayerPrefs.GetInt("m_nSumBeefGround")*100/100;
		m_nScoreACM[15] = PlayerPrefs.GetInt("m_nSumBeefGround")*100/1000;
		m_nScoreACM[16] = PlayerPrefs.GetInt("m_nSumHotdogGround")*100/100;
		m_nScoreACM[17] = PlayerPrefs.GetInt("m_nSumHotdogGround")*100/1000;
		m_nScoreACM[18] = PlayerPrefs.GetInt("m_nSumPotatoGround")*100/100;
		m_nScoreACM[19] = PlayerPrefs.GetInt("m_nSumPotatoGround")*100/1000;
		m_nScoreACM[20] = PlayerPrefs.GetInt("m_nSumTufuGround")*100/100;
		m_nScoreACM[21] = PlayerPrefs.GetInt("m_nSumTufuGround")*100/1000;
		m_nScoreACM[22] = PlayerPrefs.GetInt("m_nSumBurnedGround")*100/100;
		m_nScoreACM[23] = PlayerPrefs.GetInt("m_nSumBurnedGround")*100/1000;
		m_nScoreACM[24] = PlayerPrefs.GetInt("m_nSumJumpOilBarrier")*100/1;
		m_nScoreACM[25] = PlayerPrefs.GetInt("m_nSumJumpOilBarrier")*100/100;
		m_nScoreACM[26] = PlayerPrefs.GetInt("m_nSumJumpOilBarrier")*100/1000;
		
		m_nHighScoreACMGamecenter = PlayerPrefs.GetInt("m_nHighScore");
		
		// For each unlocked entry, the unlocked view takes the locked view's place, and the locked
		// view and its percent text drop 10 units. The unlocked view started exactly 10 lower, so
		// the two trade places.
		for(int i = 0 ; i < 27 ; i++)
		{
			if(m_bACM_Active[i])
			{
				ACMComplete[i].transform.position = new Vector3 (ACMNotShow[i].transform.position.x , ACMNotShow[i].transform.position.y , ACMNotShow[i].transform.position.z);
				ACMNotShow[i].transform.position = new Vector3 (ACMNotShow[i].transform.position.x , ACMNotShow[i].transform.position.y - 10 , ACMNotShow[i].transform.position.z);
				ACMPercent[i].transform.position = new Vector3 (ACMPercent[i].transform.position.x , ACMPercent[i].transform.position.y - 10 , ACMPercent[i].transform.position.z);
			}
		}
		// All exit-dialog pieces start parked high above the view.
		PicExit[0].transform.position = new Vector3 (-29.6f , 40 , 10f);
		PicExit[1].transform.position = new Vector3 (-34.3f , 40 , 10f);
		PicExit[2].transform.position = new Vector3 (-24.87f , 40 , 10f);
		PicExit[3].transform.position = new Vector3 (-29.93f , 60 , -1f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Reading renderer.material gives this renderer its own material instance, so the
		// scrolling offset changes only this object.
		if(!m_bStartGame)
		{
			Offset += Time.deltaTime * MS;
			renderer.material.mainTextureOffset = new Vector2 (Offset , 0);
		}
		
		// Title screen. The ad blocks here and on each screen below share one timer, so its count
		// carries over between screens unless a click resets it.
		if(!m_bStartBeforeMainMenu)
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				m_fTimeshowAds += Time.deltaTime;
			}
			// The else-if reaches the off test only once ads are showing. From the starting 2.5,
			// ads appear after 2.5 seconds and then alternate: 15 seconds on, 5 seconds off.
			if(m_fTimeshowAds >= 5 && !m_bShowAds)
			{
				if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
					// SendMessage calls EnableAds or DisableAds on the components of this same
					// GameObject.
					SendMessage("EnableAds");
					m_bShowAds = true;
					m_fTimeshowAds = 0;
				}
			}
			else if(m_fTimeshowAds >= 15 && m_bShowAds)
			{
				if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
					SendMessage("DisableAds");
					m_bShowAds = false;
					m_fTimeshowAds = 0;
				}
			}
			// Sound is forced on in every title frame. The flags are written to PlayerPrefs only
			// on the first frame of each visit.
			if(!m_bStory)
			{
				m_nCheckSFX = 1;
				m_nCheckMute = 1;
				m_nCheckBGM = 1;
				if(!m_bCheckSetStartBeforemenu)
				{
					PlayerPrefs.SetInt ("m_nCheckSFX" , m_nCheckSFX);
					PlayerPrefs.SetInt ("m_nCheckBGM" , m_nCheckBGM);
					PlayerPrefs.SetInt ("m_nCheckMute" , m_nCheckMute);
					m_bCheckSetStartBeforemenu = true;
				}
				// MoveTowards grows the prompt at 0.4 per second up to 1.9, then shrinks it at 0.2
				// per second to 1.6, with z going to 0.43. MoveTowards lands exactly on its
				// target, so the >= and <= tests do fire. From 1.6 the growth takes 0.75 seconds
				// and the shrink 1.5.
				if(!m_bCheckScale)
				{
					ClickStart.transform.localScale = Vector3.MoveTowards(ClickStart.transform.localScale , new Vector3(1.900f , 1.900f , 0.500f) , 0.400f * Time.deltaTime);
					if(ClickStart.transform.localScale.x >= 1.900f)
					{
						m_bCheckScale = true;
					}
				}
				else{
					ClickStart.transform.localScale = Vector3.MoveTowards(ClickStart.transform.localScale , new Vector3(1.600f , 1.600f , 0.43f) , 0.20f * Time.deltaTime);
					if(ClickStart.transform.localScale.x <= 1.600f)
					{
						m_bCheckScale = false;
					}
				}
				// RaycastAll returns every collider along the ray, so a click that reaches BG
				// leaves the title even if other objects lie in front. The exit dialog blocks this
				// while it is open.
				if(Input.GetMouseButtonDown(0) && !m_bExitGame)
				{
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					RaycastHit[] Hit = Physics.RaycastAll(ray);
					
					foreach(RaycastHit Clicked in Hit)
					{
						if(Clicked.collider.name == "BG")
						{
							if(m_nCheckMute == 1 && m_nCheckSFX == 1)
							{
								SoundClick.Play();
							}
							m_bStartBeforeMainMenu = true;
						}
					}
				}
				
				// Escape on the title opens the exit dialog. Its buttons are handled near the end
				// of Update.
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					m_bExitGame = true;
					PicExit[0].transform.position = new Vector3 (-29.6f , 3.2f , 10f);
					PicExit[1].transform.position = new Vector3 (-34.3f , -3.27f , 10f);
					PicExit[2].transform.position = new Vector3 (-24.87f , -3.27f , 10f);
					PicExit[3].transform.position = new Vector3 (-29.93f , 0 , -1f);
				}
			}
			
		}
		// Main menu. It runs only when no other screen flag is set and the title has been passed.
		if(!m_bGoToOption && m_bGoToMainMenu && !m_bGoToAchievement && m_bStartBeforeMainMenu)
		{
			// Once the game has started, the menu's ad cycle stops advancing.
			if(!m_bStartGame)
			{
				if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
					m_fTimeshowAds += Time.deltaTime;
				}
				if(m_fTimeshowAds >= 5 && !m_bShowAds)
				{
					if(Application.platform == RuntimePlatform.IPhonePlayer)
					{
						SendMessage("EnableAds");
						m_bShowAds = true;
						m_fTimeshowAds = 0;
					}
				}
				else if(m_fTimeshowAds >= 15 && m_bShowAds)
				{
					if(Application.platform == RuntimePlatform.IPhonePlayer)
					{
						SendMessage("DisableAds");
						m_bShowAds = false;
						m_fTimeshowAds = 0;
					}
				}
			}
			// Set every frame, which holds the board buttons and smoke at their board places below
			// the menu while it shows.
			ACMButton[0].transform.position = new Vector3 (-0.0400f , -20.30f , 2.000f);
			if(ratio < 1.4f)
			{
				ACMButton[1].transform.position = new Vector3 (4.2400f , -20.0000f , 0.0000f);
				ACMButton[3].transform.position = new Vector3 (-4.1500f , -23.0000f , 0.0000f);
			}
			else if(ratio >= 1.4f)
			{
				ACMButton[1].transform.position = new Vector3 (4.1900f + ((Camera.main.aspect-1.5f)/0.28f)*(m_fMaxRangeACM[0]-m_fMinRangeACM[0]) , -20.0000f , 0.0000f);
				ACMButton[3].transform.position = new Vector3 (-4.1500f + ((Camera.main.aspect-1.5f)/0.28f)*(m_fMaxRangeACM[2]-m_fMinRangeACM[2]) , -22.52f , 0.0000f);
			}
			FreezeSmoke.transform.position = new Vector3 (-0.26f , -22.1100f , -2.0000f);
			
			// The logo is parked to the side while the menu shows.
			Logo.transform.position = new Vector3 (-40.0000f , 2.0100f , 12.0000f);
			
			// Angles grow by 20 degrees per second. After 3 seconds the counter is 60, so circle 0
			// is at 120 degrees about x, circle 1 at -180 and circle 2 at -138.
			m_fRotateCircle += Time.deltaTime * 20;
			SelectCircle[0].transform.rotation = Quaternion.Euler(m_fRotateCircle*2 , 52 , 270);
			SelectCircle[1].transform.rotation = Quaternion.Euler(-m_fRotateCircle*3 , 125 , 270);
			SelectCircle[2].transform.rotation = Quaternion.Euler(-m_fRotateCircle*2.3f , 142 , 270);
			
			// Clicks count only once the main camera's x is at -0.1 or more. Physics.Raycast takes
			// only the nearest collider, unlike the RaycastAll used on the title.
			if(Input.GetMouseButtonDown(0))
			{
				if(Camera.main.transform.position.x >= -0.100f)
				{
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					RaycastHit Click;
					if(Physics.Raycast(ray, out Click))
					{
						
						Debug.Log(Click.collider.name);
						
						
						if(Click.collider.name == "MoreGameBtn")
						{
							Debug.Log("ShowMoreGames");
						}
						else if(Click.collider.name == "Chick" || Click.collider.name == "GameplayCircle")
						{
							// Starting the game stops the menu timer and clears m_bGoToMainMenu.
							// With no screen flag left set, none of the screen branches run after
							// this frame, and the background scroll stops as well.
							m_bStartTimeViewMainMenu = false;
							if(Application.platform == RuntimePlatform.IPhonePlayer)
							{
								SendMessage("DisableAds");
							}
							m_bStartGame = true;
							m_bGoToMainMenu = false;
							if(m_nCheckMute == 1 && m_nCheckSFX == 1)
							{
								SoundClick.Play();
							}
						}
						else if(Click.collider.name == "Fork" || Click.collider.name == "OptionCircle")
						{
							if(Application.platform == RuntimePlatform.IPhonePlayer)
							{
								SendMessage("DisableAds");
							}
							// A timer of 2 with ads off means an ad appears 3 seconds after the
							// options screen opens on iPhone.
							m_fTimeshowAds = 2;
							m_bShowAds = false;
							
							
							m_bGoToOption = true;
							m_bGoToMainMenu = false;
							if(m_nCheckMute == 1 && m_nCheckSFX == 1)
							{
								SoundClick.Play();
							}
							// Markers are refreshed on entry so the options screen shows the
							// current flags. Unlike in Start, this else branch does not change BGM
							// or SFX.
							if(m_nCheckMute == 1)
							{
								CheckStatus[4].transform.position = new Vector3 (CheckStatus[4].transform.position.x , -1.067621f , -2f);
								CheckStatus[5].transform.position = new Vector3 (CheckStatus[5].transform.position.x , 10f , 2f);
							}
							else if(m_nCheckMute == 0 || (m_nCheckBGM == 0 && m_nCheckSFX == 0))
							{
								CheckStatus[4].transform.position = new Vector3 (CheckStatus[4].transform.position.x , 10f , 2f);
								CheckStatus[5].transform.position = new Vector3 (CheckStatus[5].transform.position.x , -1.067621f , -2f);
							}
							if(m_nCheckBGM == 1)
							{
								CheckStatus[2].transform.position = new Vector3 (CheckStatus[2].transform.position.x , 1.082216f , -2f);
								CheckStatus[3].transform.position = new Vector3 (CheckStatus[3].transform.position.x , 10f , 2f);
							}
							else if(m_nCheckBGM == 0)
							{
								CheckStatus[2].transform.position = new Vector3 (CheckStatus[2].transform.position.x , 10f , 2f);
								CheckStatus[3].transform.position = new Vector3 (CheckStatus[3].transform.position.x , 1.082216f , -2f);
							}
							if(m_nCheckSFX == 1)
							{
								CheckStatus[0].transform.position = new Vector3 (CheckStatus[0].transform.position.x , 1.082216f , -2f);
								CheckStatus[1].transform.position = new Vector3 (CheckStatus[1].transform.position.x , 10f , 2f);
							}
							else if(m_nCheckSFX == 0)
							{
								CheckStatus[0].transform.position = new Vector3 (CheckStatus[0].transform.position.x , 10f , 2f);
								CheckStatus[1].transform.position = new Vector3 (CheckStatus[1].transform.position.x , 1.082216f , -2f);
							}
						}
						else if(Click.collider.name == "ACMCircle" || Click.collider.name == "Refrigerator")
						{
							// Starts the achievements view timer. Ads restart after the same
							// 3-second delay as on the options screen.
							m_bStartTimeViewACM = true;
							if(Application.platform == RuntimePlatform.IPhonePlayer)
							{
								SendMessage("DisableAds");
							}
							m_fTimeshowAds = 2;
							m_bShowAds = false;
							
							
							m_bGoToAchievement = true;
							m_bGoToMainMenu = false;
							if(m_nCheckMute == 1 && m_nCheckSFX == 1)
							{
								SoundClick.Play();
							}
						}
						else if(Click.collider.name == "Facebook")
						{
							if(m_nCheckMute == 1 && m_nCheckSFX == 1)
							{
								SoundClick.Play();
							}
						}
						else if(Click.collider.name == "Twister")
						{
							if(m_nCheckMute == 1 && m_nCheckSFX == 1)
							{
								SoundClick.Play();
							}
							Application.OpenURL("http://Twitter.com/");
						}
					}
				}
				
			}
			
			
			// Not before the camera is back from the achievements board (y -0.05), where the
			// background it left behind rejoins it and the white fade clears.
			if(Input.GetKeyDown(KeyCode.Escape) && Camera.main.transform.position.y >= -0.05f)
			{
				if(m_nCheckMute == 1 && m_nCheckSFX == 1)
				{
					SoundClick.Play();
				}
				// Clearing m_bCheckSetStartBeforemenu makes the title write its forced sound flags
				// again on this next visit.
				m_bStartBeforeMainMenu = false;
				Logo.transform.position = new Vector3 (-28.850f , 2.0100f , 12.0000f);
				m_bCheckSetStartBeforemenu = false;
			}
		}
		
		
		else if(m_bGoToOption)
		{
			// Options screen ads turn on after 5 seconds and off after 10.
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				m_fTimeshowAds += Time.deltaTime;
			}
			if(m_fTimeshowAds >= 5 && !m_bShowAds)
			{
				if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
					SendMessage("EnableAds");
					m_bShowAds = true;
					m_fTimeshowAds = 0;
				}
			}
			else if(m_fTimeshowAds >= 10 && m_bShowAds)
			{
				if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
					SendMessage("DisableAds");
					m_bShowAds = false;
					m_fTimeshowAds = 0;
				}
			}
			
			// Options screen with credits closed.
			if(!m_bGoToCredit)
			{
				// Return slide after credits. The panel eases back to its start height, the
				// options objects ease down toward their saved y, and the back buttons ease to y
				// -3. Each Lerp covers a fixed share of the remaining gap per frame.
				if(m_bCheckMove)
				{
					if(ratio < 1.4f)
					{
						Credit.transform.position = Vector3.Lerp(Credit.transform.position , new Vector3 (Credit.transform.position.x , -9f + ((Camera.main.aspect - 1.4f)/0.28f)*-1.5f , -2.0000f) , 4.0000f * Time.deltaTime);
					}
					else if(ratio >= 1.4f)
					{
						Credit.transform.position = Vector3.Lerp(Credit.transform.position , new Vector3 (Credit.transform.position.x , -8.5f + ((Camera.main.aspect - 1.5f)/0.28f)*-1.5f , -2.0000f) , 4.0000f * Time.deltaTime);
					}
					
					for(int i = 0 ; i < ObjectOption.Count ; i++)
					{
						ObjectOption[i].transform.position = Vector3.Lerp(ObjectOption[i].transform.position , new Vector3(ObjectOption[i].transform.position.x , SavePositionOption[i].y , ObjectOption[i].transform.position.z) , 2.5f * Time.deltaTime);
					}
					for(int i = 0 ; i < ButtonBackOption.Count ; i++)
					{
						ButtonBackOption[i].transform.position = Vector3.Lerp(ButtonBackOption[i].transform.position , new Vector3(ButtonBackOption[i].transform.position.x , -3.000f , -2.00f) , 2.20f * Time.deltaTime);
					}
					
					// Leaving credits lowered each saved y by 0.5, so the target lies 0.5 below
					// the start height and this test fires when the object is back at its start. A
					// Lerp never quite reaches its own target, so testing against the target
					// itself would never end the slide. Example: start 2.0, target 1.5, stop at y
					// <= 2.0.
					if(ObjectOption[0].transform.position.y <= SavePositionOption[0].y + 0.500f)
					{
						print("CheckMoveFalse");
						m_bCheckMove = false;
					}
				}
				
				// Escape leaves options at once, and ads re-enable immediately with the timer
				// restarted.
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					if(Application.platform == RuntimePlatform.IPhonePlayer)
					{
						SendMessage("EnableAds");
					}
					m_fTimeshowAds = 0;
					m_bGoToOption = false;
					m_bGoToMainMenu = true;
					if(m_nCheckMute == 1 && m_nCheckSFX == 1)
					{
						SoundClick.Play();
					}
				}
				
				
				// Clicks wait until the return slide has finished.
				if(Input.GetMouseButtonDown(0) && !m_bCheckMove)
				{
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					RaycastHit Check;
					if(Physics.Raycast(ray, out Check))
					{
						if(Check.collider.name == "BackButton" || Check.collider.name == "BackCircle")
						{
							if(Application.platform == RuntimePlatform.IPhonePlayer)
							{
								SendMessage("EnableAds");
							}
							m_fTimeshowAds = 0;
							m_bGoToOption = false;
							m_bGoToMainMenu = true;
							if(m_nCheckMute == 1 && m_nCheckSFX == 1)
							{
								SoundClick.Play();
							}
						}
						// Opening credits snapshots all 13 options positions before the slide up
						// begins from them.
						if(Check.collider.name == "People" || Check.collider.name == "CreditCircle")
						{
							m_bStartTimeViewCredit = true;
							if(m_nCheckMute == 1 && m_nCheckSFX == 1)
							{
								SoundClick.Play();
							}
							for(int i = 0 ; i < 13 ; i ++)
							{
								SavePositionOption[i] = new Vector3(ObjectOption[i].transform.position.x , ObjectOption[i].transform.position.y , ObjectOption[i].transform.position.z);
							}
							m_bGoToCredit = true;
							
						}
						
						// Turning BGM on also sets mute to 1, so a channel switched on after
						// muting is heard again; turning it off leaves mute alone. The click plays
						// here whatever the flags are, and the saved value is read straight back.
						if(Check.collider.name == "BGMCircle" || Check.collider.name == "BGMCheck" || Check.collider.name == "BGMCross")
						{
							if(m_nCheckBGM == 1)
							{
								SoundClick.Play();
								m_nCheckBGM = 0;
								PlayerPrefs.SetInt("m_nCheckBGM" , m_nCheckBGM);
								m_nCheckBGM = PlayerPrefs.GetInt("m_nCheckBGM");
							}
							else if (m_nCheckBGM == 0)
							{
								SoundClick.Play();
								m_nCheckBGM = 1;
								m_nCheckMute = 1;
								PlayerPrefs.SetInt("m_nCheckBGM" , m_nCheckBGM);
								PlayerPrefs.SetInt("m_nCheckMute" , m_nCheckMute);
								m_nCheckBGM = PlayerPrefs.GetInt("m_nCheckBGM");
							}
						}
						// The SFX toggle works the same way as the BGM toggle.
						if(Check.collider.name == "SFXCircle" || Check.collider.name == "SFXCheck" || Check.collider.name == "SFXCross")
						{
							if(m_nCheckSFX == 1)
							{
								SoundClick.Play();
								m_nCheckSFX = 0;
								PlayerPrefs.SetInt("m_nCheckSFX" , m_nCheckSFX);
								m_nCheckSFX = PlayerPrefs.GetInt("m_nCheckSFX");
							}
							else if (m_nCheckSFX == 0)
							{
								SoundClick.Play();
								m_nCheckSFX = 1;
								m_nCheckMute = 1;
								PlayerPrefs.SetInt("m_nCheckSFX" , m_nCheckSFX);
								PlayerPrefs.SetInt("m_nCheckMute" , m_nCheckMute);
								m_nCheckSFX = PlayerPrefs.GetInt("m_nCheckSFX");
							}
						}
						// Muting turns off both channels and saves all three flags.
						if(Check.collider.name == "MuteCircle" || Check.collider.name == "MuteOn" || Check.collider.name == "MuteOFF")
						{
							// Unmuting turns both channels back on and plays the click, while
							// muting makes no sound.
							if(m_nCheckMute == 1)
							{
								m_nCheckMute = 0;
								m_nCheckBGM = 0;
								m_nCheckSFX = 0;
								PlayerPrefs.SetInt("m_nCheckMute" , m_nCheckMute);
								PlayerPrefs.SetInt("m_nCheckSFX" , m_nCheckSFX);
								PlayerPrefs.SetInt("m_nCheckBGM" , m_nCheckBGM);
								m_nCheckMute = PlayerPrefs.GetInt("m_nCheckMute");
							}
							else if (m_nCheckMute == 0)
							{
								SoundClick.Play();
								m_nCheckMute = 1;
								m_nCheckBGM = 1;
								m_nCheckSFX = 1;
								PlayerPrefs.SetInt("m_nCheckMute" , m_nCheckMute);
								PlayerPrefs.SetInt("m_nCheckSFX" , m_nCheckSFX);
								PlayerPrefs.SetInt("m_nCheckBGM" , m_nCheckBGM);
								m_nCheckMute = PlayerPrefs.GetInt("m_nCheckMute");
							}
						}
					}
					// Runs after every click on this screen, hit or miss, so the markers follow
					// the flags just changed. With both channels off but mute still 1, marker 4
					// stays shown, because the mute test comes first.
					if(m_nCheckMute == 1)
					{
						CheckStatus[4].transform.position = new Vector3 (CheckStatus[4].transform.position.x , -1.067621f , -2f);
						CheckStatus[5].transform.position = new Vector3 (CheckStatus[5].transform.position.x , 10f , 2f);
					}
					else if(m_nCheckMute == 0 || (m_nCheckBGM == 0 && m_nCheckSFX == 0))
					{
						CheckStatus[4].transform.position = new Vector3 (CheckStatus[4].transform.position.x , 10f , 2f);
						CheckStatus[5].transform.position = new Vector3 (CheckStatus[5].transform.position.x , -1.067621f , -2f);
					}
					if(m_nCheckBGM == 1)
					{
						CheckStatus[2].transform.position = new Vector3 (CheckStatus[2].transform.position.x , 1.082216f , -2f);
						CheckStatus[3].transform.position = new Vector3 (CheckStatus[3].transform.position.x , 10f , 2f);
					}
					else if(m_nCheckBGM == 0)
					{
						CheckStatus[2].transform.position = new Vector3 (CheckStatus[2].transform.position.x , 10f , 2f);
						CheckStatus[3].transform.position = new Vector3 (CheckStatus[3].transform.position.x , 1.082216f , -2f);
					}
					if(m_nCheckSFX == 1)
					{
						CheckStatus[0].transform.position = new Vector3 (CheckStatus[0].transform.position.x , 1.082216f , -2f);
						CheckStatus[1].transform.position = new Vector3 (CheckStatus[1].transform.position.x , 10f , 2f);
					}
					else if(m_nCheckSFX == 0)
					{
						CheckStatus[0].transform.position = new Vector3 (CheckStatus[0].transform.position.x , 10f , 2f);
						CheckStatus[1].transform.position = new Vector3 (CheckStatus[1].transform.position.x , 1.082216f , -2f);
					}
				}
			}
			else
			{
				// Setting this here makes the return slide run once credits close.
				m_bCheckMove = true;
				// Options objects ease up to 10 above their saved y, slightly faster on wide
				// screens (factor 1.5 against 1.4 per second).
				for(int i = 0 ; i < ObjectOption.Count ; i ++)
				{
					if(ratio < 1.4f)
					{
						ObjectOption[i].transform.position = Vector3.Lerp(ObjectOption[i].transform.position , new Vector3(ObjectOption[i].transform.position.x , SavePositionOption[i].y + 10.0000f , ObjectOption[i].transform.position.z) , 1.40f * Time.deltaTime);
					}
					else if(ratio >= 1.4f)
					{
						ObjectOption[i].transform.position = Vector3.Lerp(ObjectOption[i].transform.position , new Vector3(ObjectOption[i].transform.position.x , SavePositionOption[i].y + 10.0000f , ObjectOption[i].transform.position.z) , 1.50f * Time.deltaTime);
					}
				}
				for(int i = 0 ; i < ButtonBackOption.Count ; i++)
				{
					// Back buttons rise to y -1.8 while credits are open.
					ButtonBackOption[i].transform.position = Vector3.Lerp(ButtonBackOption[i].transform.position , new Vector3(ButtonBackOption[i].transform.position.x , -1.8f , -2.00f) , 1.20f * Time.deltaTime);
				}
				// The panel scrolls up 0.7 units per second. Unless held, it wraps back to its
				// start height at y 8.5. From -10 on a 1.78 screen that is 18.5 units, about 26
				// seconds per pass.
				Credit.transform.position = new Vector3 (Credit.transform.position.x , Credit.transform.position.y + Time.deltaTime*0.7f , Credit.transform.position.z);
				if(!m_bTouchCredit)
				{
					if(Credit.transform.position.y >= 8.5f)
					{
						if(ratio < 1.4f)
						{
							Credit.transform.position = new Vector3 (Credit.transform.position.x , -9f + ((Camera.main.aspect - 1.4f)/0.28f)*-1.5f , Credit.transform.position.z);
						}
						else if(ratio >= 1.4f)
						{
							Credit.transform.position = new Vector3 (Credit.transform.position.x , -8.5f + ((Camera.main.aspect - 1.5f)/0.28f)*-1.5f , Credit.transform.position.z);
						}
					}
				}
				// Escape closes credits, and this click checks only the SFX flag. Lowering each
				// saved y by 0.5 sets up the stop test of the return slide.
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					if(m_nCheckSFX == 1)
					{
						SoundClick.Play();
					}
					for(int i = 0 ; i < 13 ; i ++)
					{
						SavePositionOption[i] = new Vector3(SavePositionOption[i].x , SavePositionOption[i].y - 0.5000f , SavePositionOption[i].z);
					}
					m_bGoToCredit = false;
					m_bStartTimeViewCredit = false;
				}
				if(Input.GetMouseButtonDown(0))
				{
					// Only the nearest collider under the pointer is considered.
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					RaycastHit Check;
					if(Physics.Raycast(ray, out Check))
					{
						print(Check.collider.name);
						
						// Does the same as Escape.
						if(Check.collider.name == "BackOption1" || Check.collider.name == "BackOption2")
						{
							if(m_nCheckSFX == 1)
							{
								SoundClick.Play();
							}
							for(int i = 0 ; i < 13 ; i ++)
							{
								SavePositionOption[i] = new Vector3(SavePositionOption[i].x , SavePositionOption[i].y - 0.5000f , SavePositionOption[i].z);
							}
							m_bGoToCredit = false;
							m_bStartTimeViewCredit = false;
						}
						// A press on the panel records the hit point as the drag origin.
						if(Check.collider.name == "Credit")
						{
							m_vSaveTouchCredit = Check.point;
							m_bTouchCredit = true;
						}
					}
				}
				// While held, a ray under the pointer gives the current point. The panel eases
				// toward its y plus three times the distance from the press point, scaled by
				// Time.deltaTime. The origin is never updated, so after a 1-unit drag up, holding
				// still keeps pushing about 0.05 per frame at 60 fps. A frame whose ray misses
				// moves nothing.
				if(m_bTouchCredit)
				{
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					RaycastHit Check;
					if(Physics.Raycast(ray, out Check))
					{
						m_vTouchMoveCredit = Check.point;
						Credit.transform.position = Vector3.Lerp(Credit.transform.position , new Vector3( Credit.transform.position.x ,Credit.transform.position.y + (m_vTouchMoveCredit.y - m_vSaveTouchCredit.y)*3  ,Credit.transform.position.z) , Time.deltaTime);
					}
					if(Input.GetMouseButtonUp(0))
					{
						m_bTouchCredit = false;
					}
				}
			}
		}
		else if(m_bGoToAchievement)
		{
			// Achievements board ads turn on after 5 seconds and off after 10.
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				m_fTimeshowAds += Time.deltaTime;
			}
			if(m_fTimeshowAds >= 5 && !m_bShowAds)
			{
				if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
					SendMessage("EnableAds");
					m_bShowAds = true;
					m_fTimeshowAds = 0;
				}
			}
			else if(m_fTimeshowAds >= 10 && m_bShowAds)
			{
				if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
					SendMessage("DisableAds");
					m_bShowAds = false;
					m_fTimeshowAds = 0;
				}
			}
			// Escape leaves the board: page 0, camera parenting undone, and every entry snapped to
			// a fixed x, so the next visit opens on page 0.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				m_bStartTimeViewACM = false;
				if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
					SendMessage("EnableAds");
				}
				if(m_nCheckMute == 1 && m_nCheckSFX == 1)
				{
					SoundClick.Play();
				}
				m_fTimeshowAds = 0;
				m_nPageACM = 0;
				m_bGoToAchievement = false;
				
				m_bParentCamera = false;
				m_bParentComplete = false;
				
				m_bGoToMainMenu = true;
				for(int i = 0 ; i < 3 ; i++)
				{
					// Entries 0 to 2 return to their on-board x. All later entries park at x 30 on
					// the right, where Next slides them in from.
					ACMComplete[i].transform.position = new Vector3 (0.046f,ACMComplete[i].transform.position.y , ACMComplete[i].transform.position.z);
					ACMNotShow[i].transform.position = new Vector3 (0.046f,ACMNotShow[i].transform.position.y , ACMNotShow[i].transform.position.z);
					ACMPercent[i].transform.position = new Vector3 (-2.56f,ACMPercent[i].transform.position.y , ACMPercent[i].transform.position.z);
				}
				for(int i = 3 ; i < 27 ; i ++)
				{
					ACMComplete[i].transform.position = new Vector3 (30f,ACMComplete[i].transform.position.y , ACMComplete[i].transform.position.z);
					ACMNotShow[i].transform.position = new Vector3 (30f,ACMNotShow[i].transform.position.y , ACMNotShow[i].transform.position.z);
					ACMPercent[i].transform.position = new Vector3 (30f,ACMPercent[i].transform.position.y , ACMPercent[i].transform.position.z);
				}
			}
			
			// On iPhone a click counts only while a touch is active. On other platforms the mouse
			// press alone is enough.
			if(Input.GetMouseButtonDown(0))
			{
				if((Application.platform == RuntimePlatform.IPhonePlayer && Input.touchCount > 0) || Application.platform != RuntimePlatform.IPhonePlayer)
				{
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					RaycastHit Check;
					if(Physics.Raycast(ray, out Check))
					{
						// Does the same reset as Escape.
						if(Check.collider.name == "BackButton")
						{
							m_bStartTimeViewACM = false;
							if(m_nCheckMute == 1 && m_nCheckSFX == 1)
							{
								SoundClick.Play();
							}
							if(Application.platform == RuntimePlatform.IPhonePlayer)
							{
								SendMessage("EnableAds");
							}
							m_fTimeshowAds = 0;
							m_nPageACM = 0;
							m_bGoToAchievement = false;
							
							
							m_bParentCamera = false;
							m_bParentComplete = false;
							
							m_bGoToMainMenu = true;
							for(int i = 0 ; i < 3 ; i++)
							{
								ACMComplete[i].transform.position = new Vector3 (0.046f,ACMComplete[i].transform.position.y , ACMComplete[i].transform.position.z);
								ACMNotShow[i].transform.position = new Vector3 (0.046f,ACMNotShow[i].transform.position.y , ACMNotShow[i].transform.position.z);
								ACMPercent[i].transform.position = new Vector3 (-2.56f,ACMPercent[i].transform.position.y , ACMPercent[i].transform.position.z);
							}
							for(int i = 3 ; i < 27 ; i ++)
							{
								ACMComplete[i].transform.position = new Vector3 (30f,ACMComplete[i].transform.position.y , ACMComplete[i].transform.position.z);
								ACMNotShow[i].transform.position = new Vector3 (30f,ACMNotShow[i].transform.position.y , ACMNotShow[i].transform.position.z);
								ACMPercent[i].transform.position = new Vector3 (30f,ACMPercent[i].transform.position.y , ACMPercent[i].transform.position.z);
							}
						}
						// Leaving page 0 brings ACMButton[2] onto the board. From then on, the
						// page 1 to 7 layout places it every frame.
						if(Check.collider.name == "NextButton" && m_nPageACM != 8)
						{
							if(m_nCheckMute == 1 && m_nCheckSFX == 1)
							{
								SoundClick.Play();
							}
							if(m_nPageACM == 0)
							{
								if(ratio < 1.4f)
								{
									ACMButton[2].transform.position = new Vector3 (-4.26f , -20.0000f , 0.0000f);
								}
								else if(ratio >=1.4f)
								{
									ACMButton[2].transform.position = new Vector3 (-4.1000f + ((Camera.main.aspect-1.5f)/0.28f)*(m_fMaxRangeACM[1]-m_fMinRangeACM[1]) , -20.0000f , 0.0000f);
								}
							}
							m_nPageACM ++;
						}
						// Leaving page 8 moves ACMButton[1] to x 84.2, and the page 7 layout then
						// takes over its placement.
						if(Check.collider.name == "PrevButton" && m_nPageACM != 0)
						{
							if(m_nCheckMute == 1 && m_nCheckSFX == 1)
							{
								SoundClick.Play();
							}
							if(m_nPageACM == 8)
							{
								if(ratio < 1.4f)
								{
									ACMButton[1].transform.position = new Vector3 (84.2f , -20.0000f , 0.0000f);
								}
								else if(ratio >=1.4f)
								{
									ACMButton[1].transform.position = new Vector3 (84.2f + ((Camera.main.aspect-1.5f)/0.28f)*(m_fMaxRangeACM[0]-m_fMinRangeACM[0]) , -20.0000f , 0.0000f);
								}
							}
							m_nPageACM --;
						}
					}
				}
			}
			// Page 0: its three entries ease to x 0.17 (percent texts to -2.56), and page 1's
			// entries ease out to x 30.046 on the right. A Lerp factor of 6 times deltaTime closes
			// about a tenth of the gap per frame at 60 fps.
			if(m_nPageACM == 0)
			{
				ACMButton[2].transform.position = new Vector3 (-20.100f , -20.0000f , 0.0000f);
				ACMNotShow[0].transform.position = Vector3.Lerp(ACMNotShow[0].transform.position , new Vector3 (0.170f ,ACMNotShow[0].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMNotShow[1].transform.position = Vector3.Lerp(ACMNotShow[1].transform.position , new Vector3 (0.170f ,ACMNotShow[1].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMNotShow[2].transform.position =Vector3.Lerp( ACMNotShow[2].transform.position , new Vector3 (0.170f ,ACMNotShow[2].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMComplete[0].transform.position = Vector3.Lerp(ACMComplete[0].transform.position , new Vector3 (0.170f ,ACMComplete[0].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMComplete[1].transform.position = Vector3.Lerp(ACMComplete[1].transform.position , new Vector3 (0.170f ,ACMComplete[1].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMComplete[2].transform.position =Vector3.Lerp( ACMComplete[2].transform.position , new Vector3 (0.170f ,ACMComplete[2].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMPercent[0].transform.position = Vector3.Lerp(ACMPercent[0].transform.position , new Vector3 (-2.56f ,ACMPercent[0].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMPercent[1].transform.position = Vector3.Lerp(ACMPercent[1].transform.position , new Vector3 (-2.56f ,ACMPercent[1].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMPercent[2].transform.position =Vector3.Lerp( ACMPercent[2].transform.position , new Vector3 (-2.56f ,ACMPercent[2].transform.position.y , 0f) , 6f*Time.deltaTime);
				
				ACMNotShow[3].transform.position = Vector3.Lerp(ACMNotShow[3].transform.position , new Vector3 (30.046f ,ACMNotShow[3].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMNotShow[4].transform.position = Vector3.Lerp(ACMNotShow[4].transform.position , new Vector3 (30.046f ,ACMNotShow[4].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMNotShow[5].transform.position =Vector3.Lerp( ACMNotShow[5].transform.position , new Vector3 (30.046f ,ACMNotShow[5].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMComplete[3].transform.position = Vector3.Lerp(ACMComplete[3].transform.position , new Vector3 (30.046f ,ACMComplete[3].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMComplete[4].transform.position = Vector3.Lerp(ACMComplete[4].transform.position , new Vector3 (30.046f ,ACMComplete[4].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMComplete[5].transform.position =Vector3.Lerp( ACMComplete[5].transform.position , new Vector3 (30.046f ,ACMComplete[5].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMPercent[3].transform.position = Vector3.Lerp(ACMPercent[3].transform.position , new Vector3 (32.56f ,ACMPercent[3].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMPercent[4].transform.position = Vector3.Lerp(ACMPercent[4].transform.position , new Vector3 (32.56f ,ACMPercent[4].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMPercent[5].transform.position =Vector3.Lerp( ACMPercent[5].transform.position , new Vector3 (32.56f ,ACMPercent[5].transform.position.y , 0f) , 6f*Time.deltaTime);
			}
			else if(m_nPageACM > 0 && m_nPageACM < 8)
			{
				// Both arrow buttons sit on the board on middle pages, shifted by the aspect
				// factor.
				if(ratio < 1.4f)
				{
					ACMButton[1].transform.position = new Vector3 (4.2000f + ((Camera.main.aspect - 1.4f)/0.28f)*(m_fMaxRangeACM[0]-m_fMinRangeACM[0]) , -20.0000f , 0.0000f);
					ACMButton[2].transform.position = new Vector3 (-4.1000f + ((Camera.main.aspect - 1.4f)/0.28f)*(m_fMaxRangeACM[1]-m_fMinRangeACM[1]) , -20.0000f , 0.0000f);
				}
				else if(ratio >= 1.4f)
				{
					ACMButton[1].transform.position = new Vector3 (4.2000f + ((Camera.main.aspect - 1.5f)/0.28f)*(m_fMaxRangeACM[0]-m_fMinRangeACM[0]) , -20.0000f , 0.0000f);
					ACMButton[2].transform.position = new Vector3 (-4.1000f + ((Camera.main.aspect - 1.5f)/0.28f)*(m_fMaxRangeACM[1]-m_fMinRangeACM[1]) , -20.0000f , 0.0000f);
				}
				ACMNotShow[m_nPageACM*3].transform.position = Vector3.Lerp(ACMNotShow[m_nPageACM*3].transform.position , new Vector3 (0.170f ,ACMNotShow[m_nPageACM*3].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMNotShow[m_nPageACM*3+1].transform.position = Vector3.Lerp(ACMNotShow[m_nPageACM*3+1].transform.position , new Vector3 (0.170f ,ACMNotShow[m_nPageACM*3+1].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMNotShow[m_nPageACM*3+2].transform.position =Vector3.Lerp( ACMNotShow[m_nPageACM*3+2].transform.position , new Vector3 (0.170f ,ACMNotShow[m_nPageACM*3+2].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMComplete[m_nPageACM*3].transform.position = Vector3.Lerp(ACMComplete[m_nPageACM*3].transform.position , new Vector3 (0.170f ,ACMComplete[m_nPageACM*3].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMComplete[m_nPageACM*3+1].transform.position = Vector3.Lerp(ACMComplete[m_nPageACM*3+1].transform.position , new Vector3 (0.170f ,ACMComplete[m_nPageACM*3+1].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMComplete[m_nPageACM*3+2].transform.position =Vector3.Lerp( ACMComplete[m_nPageACM*3+2].transform.position , new Vector3 (0.170f ,ACMComplete[m_nPageACM*3+2].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMPercent[m_nPageACM*3].transform.position = Vector3.Lerp(ACMPercent[m_nPageACM*3].transform.position , new Vector3 (-2.56f ,ACMPercent[m_nPageACM*3].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMPercent[m_nPageACM*3+1].transform.position = Vector3.Lerp(ACMPercent[m_nPageACM*3+1].transform.position , new Vector3 (-2.56f ,ACMPercent[m_nPageACM*3+1].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMPercent[m_nPageACM*3+2].transform.position =Vector3.Lerp( ACMPercent[m_nPageACM*3+2].transform.position , new Vector3 (-2.56f ,ACMPercent[m_nPageACM*3+2].transform.position.y , 0f) , 6f*Time.deltaTime);
				
				ACMNotShow[m_nPageACM*3 - 3].transform.position = Vector3.Lerp(ACMNotShow[m_nPageACM*3 - 3].transform.position , new Vector3 (-30.046f ,ACMNotShow[m_nPageACM*3-3].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMNotShow[m_nPageACM*3 - 2].transform.position = Vector3.Lerp(ACMNotShow[m_nPageACM*3 - 2].transform.position , new Vector3 (-30.046f ,ACMNotShow[m_nPageACM*3-2].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMNotShow[m_nPageACM*3 - 1].transform.position =Vector3.Lerp( ACMNotShow[m_nPageACM*3 - 1].transform.position , new Vector3 (-30.046f ,ACMNotShow[m_nPageACM*3-1].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMComplete[m_nPageACM*3 - 3].transform.position = Vector3.Lerp(ACMComplete[m_nPageACM*3 - 3].transform.position , new Vector3 (-30.046f ,ACMComplete[m_nPageACM*3-3].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMComplete[m_nPageACM*3 - 2].transform.position = Vector3.Lerp(ACMComplete[m_nPageACM*3 - 2].transform.position , new Vector3 (-30.046f ,ACMComplete[m_nPageACM*3-2].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMComplete[m_nPageACM*3 - 1].transform.position =Vector3.Lerp( ACMComplete[m_nPageACM*3 - 1].transform.position , new Vector3 (-30.046f ,ACMComplete[m_nPageACM*3-1].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMPercent[m_nPageACM*3 - 3].transform.position = Vector3.Lerp(ACMPercent[m_nPageACM*3 - 3].transform.position , new Vector3 (-32.56f ,ACMPercent[m_nPageACM*3-3].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMPercent[m_nPageACM*3 - 2].transform.position = Vector3.Lerp(ACMPercent[m_nPageACM*3 - 2].transform.position , new Vector3 (-32.56f ,ACMPercent[m_nPageACM*3-2].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMPercent[m_nPageACM*3 - 1].transform.position =Vector3.Lerp( ACMPercent[m_nPageACM*3 - 1].transform.position , new Vector3 (-32.56f ,ACMPercent[m_nPageACM*3-1].transform.position.y , 0f) , 6f*Time.deltaTime);
				
				ACMNotShow[m_nPageACM*3 + 3].transform.position = Vector3.Lerp(ACMNotShow[m_nPageACM*3 + 3].transform.position , new Vector3 (30.046f ,ACMNotShow[m_nPageACM*3+3].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMNotShow[m_nPageACM*3 + 4].transform.position = Vector3.Lerp(ACMNotShow[m_nPageACM*3 + 4].transform.position , new Vector3 (30.046f ,ACMNotShow[m_nPageACM*3+4].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMNotShow[m_nPageACM*3 + 5].transform.position =Vector3.Lerp( ACMNotShow[m_nPageACM*3 + 5].transform.position , new Vector3 (30.046f ,ACMNotShow[m_nPageACM*3+5].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMComplete[m_nPageACM*3 + 3].transform.position = Vector3.Lerp(ACMComplete[m_nPageACM*3 + 3].transform.position , new Vector3 (30.046f ,ACMComplete[m_nPageACM*3+3].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMComplete[m_nPageACM*3 + 4].transform.position = Vector3.Lerp(ACMComplete[m_nPageACM*3 + 4].transform.position , new Vector3 (30.046f ,ACMComplete[m_nPageACM*3+4].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMComplete[m_nPageACM*3 + 5].transform.position =Vector3.Lerp( ACMComplete[m_nPageACM*3 + 5].transform.position , new Vector3 (30.046f ,ACMComplete[m_nPageACM*3+5].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMPercent[m_nPageACM*3 + 3].transform.position = Vector3.Lerp(ACMPercent[m_nPageACM*3 + 3].transform.position , new Vector3 (32.56f ,ACMPercent[m_nPageACM*3+3].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMPercent[m_nPageACM*3 + 4].transform.position = Vector3.Lerp(ACMPercent[m_nPageACM*3 + 4].transform.position , new Vector3 (32.56f ,ACMPercent[m_nPageACM*3+4].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMPercent[m_nPageACM*3 + 5].transform.position =Vector3.Lerp( ACMPercent[m_nPageACM*3 + 5].transform.position , new Vector3 (32.56f ,ACMPercent[m_nPageACM*3+5].transform.position.y , 0f) , 6f*Time.deltaTime);
			}
			else if(m_nPageACM == 8)
			{
				ACMButton[1].transform.position = new Vector3 (20f , -20.0000f , 0.0000f);
				ACMNotShow[24].transform.position = Vector3.Lerp(ACMNotShow[24].transform.position , new Vector3 (0.170f ,ACMNotShow[24].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMNotShow[25].transform.position = Vector3.Lerp(ACMNotShow[25].transform.position , new Vector3 (0.170f ,ACMNotShow[25].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMNotShow[26].transform.position =Vector3.Lerp( ACMNotShow[26].transform.position , new Vector3 (0.170f ,ACMNotShow[26].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMComplete[24].transform.position = Vector3.Lerp(ACMComplete[24].transform.position , new Vector3 (0.170f ,ACMComplete[24].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMComplete[25].transform.position = Vector3.Lerp(ACMComplete[25].transform.position , new Vector3 (0.170f ,ACMComplete[25].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMComplete[26].transform.position =Vector3.Lerp( ACMComplete[26].transform.position , new Vector3 (0.170f ,ACMComplete[26].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMPercent[24].transform.position = Vector3.Lerp(ACMPercent[24].transform.position , new Vector3 (-2.56f ,ACMPercent[24].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMPercent[25].transform.position = Vector3.Lerp(ACMPercent[25].transform.position , new Vector3 (-2.56f ,ACMPercent[25].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMPercent[26].transform.position =Vector3.Lerp( ACMPercent[26].transform.position , new Vector3 (-2.56f ,ACMPercent[26].transform.position.y , 0f) , 6f*Time.deltaTime);
				
				ACMNotShow[21].transform.position = Vector3.Lerp(ACMNotShow[21].transform.position , new Vector3 (-30.046f ,ACMNotShow[21].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMNotShow[22].transform.position = Vector3.Lerp(ACMNotShow[22].transform.position , new Vector3 (-30.046f ,ACMNotShow[22].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMNotShow[23].transform.position =Vector3.Lerp( ACMNotShow[23].transform.position , new Vector3 (-30.046f ,ACMNotShow[23].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMComplete[21].transform.position = Vector3.Lerp(ACMComplete[21].transform.position , new Vector3 (-30.046f ,ACMComplete[21].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMComplete[22].transform.position = Vector3.Lerp(ACMComplete[22].transform.position , new Vector3 (-30.046f ,ACMComplete[22].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMComplete[23].transform.position =Vector3.Lerp( ACMComplete[23].transform.position , new Vector3 (-30.046f ,ACMComplete[23].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMPercent[21].transform.position = Vector3.Lerp(ACMPercent[21].transform.position , new Vector3 (-32.56f ,ACMPercent[21].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMPercent[22].transform.position = Vector3.Lerp(ACMPercent[22].transform.position , new Vector3 (-32.56f ,ACMPercent[22].transform.position.y , 0f) , 6f*Time.deltaTime);
				ACMPercent[23].transform.position =Vector3.Lerp( ACMPercent[23].transform.position , new Vector3 (-32.56f ,ACMPercent[23].transform.position.y , 0f) , 6f*Time.deltaTime);
			}
			
			// Assigning Transform.parent keeps the world position, so the buttons and smoke stay
			// where they are and then move with the camera. This happens once per visit. While the
			// flag is off, they are detached every frame.
			if(m_bParentCamera)
			{
				if(!m_bParentComplete)
				{
					ACMButton[0].transform.parent = Camera.main.transform;
					ACMButton[1].transform.parent = Camera.main.transform;
					ACMButton[2].transform.parent = Camera.main.transform;
					ACMButton[3].transform.parent = Camera.main.transform;
					FreezeSmoke.transform.parent = Camera.main.transform;
					m_bParentComplete = true;
				}
			}
			else if(!m_bParentCamera)
			{
				for(int i = 0 ; i < ACMButton.Count ; i ++)
				{
					ACMButton[i].transform.parent = null;
				}
				FreezeSmoke.transform.parent = null;
			}
		}
		// Exit dialog. RaycastAll lets its buttons register even behind other colliders. Exit_Yes
		// quits the application, and Exit_No parks the dialog again and returns input to the
		// title.
		if(m_bExitGame)
		{
			if(Input.GetMouseButtonDown(0))
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit[] Clicked = Physics.RaycastAll(ray);
				
				foreach(RaycastHit Click in Clicked)
				{
					if(Click.collider.name == "Exit_Yes")
					{
						if(m_nCheckMute == 1 && m_nCheckSFX == 1)
						{
							SoundClick.Play();
						}
						Application.Quit();
					}
					else if(Click.collider.name == "Exit_No")
					{
						if(m_nCheckMute == 1 && m_nCheckSFX == 1)
						{
							SoundClick.Play();
						}
						m_bExitGame = false;
						PicExit[0].transform.position = new Vector3 (-29.6f , 40 , 10f);
						PicExit[1].transform.position = new Vector3 (-34.3f , 40 , 10f);
						PicExit[2].transform.position = new Vector3 (-24.87f , 40 , 10f);
						PicExit[3].transform.position = new Vector3 (-29.93f , 60 , -1f);
					}
				}
			}
		}
		// Each view timer counts up while its flag is set and drops to 0 in the frame the flag
		// clears.
		if(m_bStartTimeViewMainMenu)
		{
			m_fValueTimeViewMainMenu += Time.deltaTime;
		}
		else if(!m_bStartTimeViewMainMenu)
		{
			m_fValueTimeViewMainMenu = 0;
		}
		
		if(m_bStartTimeViewCredit)
		{
			m_fValueTimeViewCredit += Time.deltaTime;
		}
		else if(!m_bStartTimeViewCredit)
		{
			m_fValueTimeViewCredit = 0;
		}
		
		if(m_bStartTimeViewACM)
		{
			m_fValueTimeViewACM += Time.deltaTime;
		}
		else if(!m_bStartTimeViewACM)
		{
			m_fValueTimeViewACM = 0;
		}
	}
}
