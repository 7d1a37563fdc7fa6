/*
 * Controls the player chick in a bouncing game, from the pre-start menu through play to the
 * game-over screen. Start resets shared static flags, places the menu and game-over pieces for the
 * screen aspect, and loads settings and lifetime counters from PlayerPrefs. Each unpaused Update
 * runs one of three phases: the start menu with the tilt-sensitivity slider, active play (tilt
 * steering, power-up timers, catch checks), or the death sequence, which ends with the end-screen
 * buttons. The collision and trigger callbacks, and the public CheckDead and CheckOilJump, only
 * set flags such as m_bOnAir, m_bNotJump, m_bCatched, Dead and the static boost and barrier modes.
 * Update acts on those flags; while PauseGame.m_bIsPause is set, Update freezes the rigidbody and
 * later restores its velocity.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChicController : MonoBehaviour {
	//######################SET CAMERA#############################
	//How fast the camera will move
	    public float cameraSpeed = 0.1f;
	
	    //How far in front of the chic will be
	    public float cameraOffsetX = 2.5f;
	
	    //If you don't want to use the 'y'
	    public float cameraTargetY = 2;
	
	    /// <summary>
	    /// Offset ranges for four game-over pieces (elements 1, 3, 4 and 7 of m_ObjGameOver, in
	    /// that order). Start multiplies each range's width by the aspect factor and adds the
	    /// result to that piece's x.
	    /// </summary>
	    public float[] m_fMinRangeEnd = new float[4];
		public float[] m_fMaxRangeEnd = new float[4];
	//#####################################################	
	public CheckRating CheckRate;
	/// <summary>
	/// Static game-over flag. It is set by a catch lift, a basket lift, oil, being pinned on a
	/// NotEnemy, or CheckDead, and Update reads it to run the death sequence. Start clears it
	/// because static fields keep their value when the level is reloaded.
	/// </summary>
	public static bool Dead = false;
	/// <summary>
	/// When true, enemy triggers are ignored and CheckDead bounces the chick instead of killing it,
	/// the same as barrier mode.
	/// </summary>
	private bool isGod;
	
	public GameObject body;
	public GameObject StartFont;
	/// <summary>
	/// Game-over pieces addressed by fixed index 0 to 12. Start parks them off-screen at y -10 or
	/// -20, and the death sequence moves them into view.
	/// </summary>
	public List<GameObject> m_ObjGameOver = new List<GameObject>();
	/// <summary>
	/// Element 0 shows the running score during play; elements 1 and 2 show the final score and the
	/// high score on the game-over panel.
	/// </summary>
	public List<TextMesh> m_gScore = new List<TextMesh>();
	/// <summary>
	/// Fixed roles by index: 0 and 1 swap at game over, 2 trails the chick during boost, 3 and 5
	/// are alternating landing puffs, and 4 is the barrier pickup burst that follows centerChic.
	/// </summary>
	public List<ParticleEmitter> SmokeParticle = new List<ParticleEmitter>();
	/// <summary>
	/// Pieces of the tilt-sensitivity control shown on the start menu. Element 3 is the draggable
	/// point whose height sets m_fRangeTilt, and element 1 is the gauge scaled by m_fScaleTilt.
	/// </summary>
	public List<GameObject> m_ObjTilt = new List<GameObject>();
	public GameObject wind;
	
	/// <summary>
	/// Set when the tutorial sign is tapped on the menu. While set, a tap on the background cannot
	/// start play, sound effects in Update are skipped, and the camera does not follow.
	/// </summary>
	public static bool m_bGotoTutorialbeforeStart;
	
	public int	m_nScore;
	
	/// <summary>
	/// Velocity saved when a pause begins, restored on resume so a jump continues where it stopped.
	/// </summary>
	private Vector3	savedVelocity;
	/// <summary>
	/// True after the chick hits a GroundNotJump surface. It blocks steering and ground bounces
	/// until OnCollisionExit or CheckOilJump clears it.
	/// </summary>
	private bool	m_bNotJump;
	/// <summary>
	/// Marks that the pause freeze has been applied, so the freeze runs once per pause and the
	/// restore runs once on resume.
	/// </summary>
	private bool	toPause;
	
	/// <summary>
	/// Static catch flag, set in OnTriggerEnter by a type 0 enemy whose m_bObjUp is false. While it
	/// is set, Update lifts the chick each frame until it is dead.
	/// </summary>
	public static bool		m_bCatched;
	public bool		m_bRecieveDead;
	/// <summary>
	/// Copy of EnemyController.m_fCatchY, refreshed every unpaused frame and added to the chick's y
	/// while it is caught.
	/// </summary>
	private float	m_fRecieveCatchY;
	
	public GUIStyle		textStyle;
	
	private float	timeA;
	public int		fps;
	public int		lastFPS;
	
	/// <summary>
	/// Tilt input from the last frame, clamped to [-0.5, 0.5]; zeroed when the chick is caught or
	/// touches a Censor2 trigger.
	/// </summary>
	private float	m_fAccess;
	
	/// <summary>
	/// Steering and the landing blink run only while this is true. Ground and enemy contacts clear
	/// it, and leaving Ground or NotEnemy sets it again.
	/// </summary>
	public bool		m_bOnAir;
	
	private int		m_nHighScore;
	
	/// <summary>
	/// Death-sequence phase. It is false while m_ObjGameOver[5] rises, and becomes true once that
	/// piece reaches y 0.8, after which the panel is laid out and the piece falls.
	/// </summary>
	private bool	m_bReduceWave;
	
	/// <summary>
	/// Static power-up modes shared with other scripts. Start resets them, Helper pickups in
	/// OnTriggerEnter set them, and Update clears them when their timers run out.
	/// </summary>
	public static bool		m_bGetBoostMode;
	public static bool		m_bGetBarrierMode;
	
	public bool		m_bGetHelper;
	/// <summary>
	/// Seconds since the last barrier pickup; the barrier ends at 8 and the pickup burst shows for
	/// the first 0.7.
	/// </summary>
	public float	m_fTimeHelper;
	public Transform barria;
	
	private float	m_fDelayTimeBoostMode;
	/// <summary>
	/// Seconds into the current boost. It drives the sine sway, and the boost ends at 1.4π. Each
	/// new pepper pickup resets it to 0.
	/// </summary>
	public float	m_fBoostTime;
	
	public List<AudioSource> SoundEffect = new List<AudioSource>();
	/// <summary>
	/// PlayerPrefs sound settings. A sound effect plays only when both this and m_nCheckMute equal
	/// 1.
	/// </summary>
	private int m_nCheckSFX;
	private int m_nCheckMute;
	
	/// <summary>
	/// Set by a basket enemy trigger. Update then plays the catch animation and sets Dead once the
	/// upward launch carries the chick to y 9.
	/// </summary>
	private bool m_bCatchedBasket;
	/// <summary>
	/// Leftward x shift of the final-score digits, picked from the score's digit count;
	/// m_fSpaceHighScore does the same for the high score.
	/// </summary>
	private float m_fSpaceScore;
	private float m_fSpaceHighScore;
	/// <summary>
	/// Guards the digit shift so it runs once, because the shift subtracts from the piece's current
	/// x and would keep sliding it every frame.
	/// </summary>
	private bool m_bStopPlus;
	
	/// <summary>
	/// Seconds since the last landing. For the first 0.2 s the face shows the texture picked by
	/// m_nCloseEyes, and after that it shows emotions[0].
	/// </summary>
	private float m_ftimeChangeTexture;
	public List<Texture> emotions = new List<Texture>();
	
	/// <summary>
	/// Set by CheckDead. While set, the dead chick bobs from its death position along a sine curve
	/// timed by timedead.
	/// </summary>
	private bool m_bDeadByOil;
	private float timedead;
	
	/// <summary>
	/// Random.Range(0,2) on integers gives 0 or 1. A value of 0 shows the eyes-closed texture
	/// emotions[1] during the blink, and 1 keeps emotions[0].
	/// </summary>
	private int m_nCloseEyes;
	public float m_fPosYwhenDead;
	public float m_fPosXwhenDead;
	
	/// <summary>
	/// Sine offset from ScriptSinGraph.sinLength, used as a horizontal sway during boost and as a
	/// vertical bob after an oil death.
	/// </summary>
	public float	m_fSinGraphChick;
	
	/// <summary>
	/// Static flag that is false on the start menu and set once the start prompt has shrunk away.
	/// Ground-type counters only count after it is set.
	/// </summary>
	public static bool m_bStartTouch;
	private bool m_bShowPicNewHighScore;
	
	private Vector3 m_vParticleOnGroundPos;
	private Vector3 m_vPCBarrierPos;
	
	private float m_fCountPCBarrier;
	private bool m_bCountPCBarrier;
	
	public GameObject m_objPcBoost;
	private Vector3 m_vPcBoostPos;
	public float	m_fRotateBoost;
	
	//Achievement for each kind of food
	public int	m_nSumBeefGround;
	public int	m_nSumHotdogGround;
	public int	m_nSumPotatoGround;
	public int	m_nSumTufuGround;
	public int  m_nSumBurnedGround;
	
	//Achievement for Jumping on burners-oil
	public int m_nSumJumpOilBarrier;
	
	//Achievement for get helper
	public int m_nSumCountGetBoost;
	public int m_nSumCountGetBarrier;
	
	public int m_nSumCountDeaded;
	
	/// <summary>
	/// Set when a boost ends and cleared on the next Ground landing, so the jump out of a boost
	/// cannot unlock Hyper Jump.
	/// </summary>
	private bool m_bNotBoostTimeforDoubleJump;
	
	public int m_nSumScore;
	/// <summary>
	/// One-shot guard so lifetime totals and death counts are added once per death, although the
	/// Dead branch runs every frame.
	/// </summary>
	private bool m_bSaveSumScore;
	
	/// <summary>
	/// Highest ground score reached so far; the score only changes when a landed ground's
	/// m_fNowScore is larger.
	/// </summary>
	private int m_nLastScoreUpdate;
	/// <summary>
	/// Set on entering a CensorBasket sensor and cleared by any enemy or basket contact. If it is
	/// still set at the next Ground landing, the basket-avoid achievement unlocks.
	/// </summary>
	private bool m_bEvadeBasket;
	
	/// <summary>
	/// Set when the background or the start prompt is tapped. The menu pieces then shrink, and play
	/// begins once they are gone.
	/// </summary>
	private bool m_bStopFont;
	
	/// <summary>
	/// Delay before m_ObjGameOver[5] starts rising at death; it counts up to 1 second and is then
	/// held at 1.
	/// </summary>
	private float m_fCountDeadWave;
	/// <summary>
	/// True once the game-over animation has finished. It enables the end-screen buttons and fades
	/// out the death sound.
	/// </summary>
	public bool m_bEndingWave;
	
	/// <summary>
	/// Landing-puff timers. Each flag keeps its emitter on for 0.7 s, then turns it off and clears
	/// itself.
	/// </summary>
	public bool m_bShowEmit;
	private float m_fCountTimeEmit;
	public bool m_bShowEmit2;
	private float m_fCountTimeEmit2;
	
	/// <summary>
	/// Scale range for the game-over background m_ObjGameOver[0], applied in Start through the
	/// aspect factor.
	/// </summary>
	public Vector3 m_vMinBGend,m_vMaxBGend;
	
	public ParticleEmitter ParticleDead;
	/// <summary>
	/// Keeps ParticleDead emitting for 0.8 s after CheckDead starts an oil death.
	/// </summary>
	private bool m_bCheckParticleDead;
	private float m_fCountTimeParticleDead;
	
	/// <summary>
	/// Static flag set when the BackMenu button is hit on the end screen; Start clears it.
	/// </summary>
	public static bool m_bbackmenu;
	
	private float m_fCountSpacula;
	private bool m_bCatchSpacula;
	
	/// <summary>
	/// Alternates between 0 and 1 on each landing, so consecutive landings use different puff
	/// emitters and a new puff can start while the last one still runs.
	/// </summary>
	public int m_nCountEmitGround;
	
	/// <summary>
	/// Grows by deltaTime × 0.001 after death. The death sound plays while it is between 0.00045
	/// and 0.0005, which is about 0.45 to 0.5 s after death.
	/// </summary>
	public float m_fCountSoundDead;
	public float m_fCountDeaddInBasket;
	
	/// <summary>
	/// Sound requests set by a Ground landing. Update plays the sound and clears the request only
	/// when both sound settings are on.
	/// </summary>
	private bool m_bPlaySoundJump;
	private bool m_bPlayCrackSound;
	
	/// <summary>
	/// Static flag set when the app is backgrounded during play, so that event pauses the game
	/// once; Start clears it.
	/// </summary>
	public static bool m_bSleepPause;
	
	/// <summary>
	/// Banner timer. The unlock banner slides down for 4 s and then slides back up to y 15, where
	/// m_bAcmUnlock is cleared.
	/// </summary>
	private float m_fCountACMunlock;
	public bool m_bAcmUnlock;
	public TextMesh NameACmUnlock;
	public GameObject AcmUnlock;
	
	public List<GameObject> Pic_Emotions = new List<GameObject>();
	
	/// <summary>
	/// Resting x of the two helper icons, computed in Start. An icon slides to this x + 5 while its
	/// power-up is active and back to this x when it ends.
	/// </summary>
	public float m_fSaveposEmotion1;
	public float m_fSaveposEmotion2;
	public float m_fCountTutorialbefore;
	/// <summary>
	/// Records which power-up was picked second while the other was active. It is 1 when a pepper
	/// was taken during a barrier and 2 when a barrier was taken during a boost; that second icon
	/// stays at rest. Either power-up ending resets it to 0.
	/// </summary>
	public int m_nSwitchPicHelper;
	
	public List<GameObject> TutorialsignBeforePlay = new List<GameObject>();
	
	private float m_fRotateTurorialCircle;
	public float m_fTimeStartAds;
	
	/// <summary>
	/// m_bSetTilt toggles the tilt gauge open or closed; m_bTouchPointTilt is true while the slider
	/// point is being dragged.
	/// </summary>
	private bool m_bSetTilt;
	private bool m_bTouchPointTilt;
	
	private Vector2 m_vMovePoint;
	private Vector2 m_vSavePoint;
	
	/// <summary>
	/// Multiplier on tilt steering, derived from the slider height and saved in PlayerPrefs.
	/// </summary>
	private float m_fRangeTilt;
	/// <summary>
	/// Target gauge height, clamped to 0..1; the gauge's y scale eases toward it.
	/// </summary>
	private float m_fScaleTilt;
	
	private bool m_bShowPoint;
	
	/// <summary>
	/// Direction flag and angle for the swinging tilt picture, which swings between -20 and 10
	/// degrees.
	/// </summary>
	private bool m_bSwitchAnimatePicTilt;
	private float m_fRotatePicTilt;
	
	void Start () {
	
		// countLoad is static, so it counts every scene load in the session. A full-screen ad
		// shows on the 5th, 10th and later multiples of 5.
		countLoad++;
		if (countLoad % 5 == 0) {
			LunarAdmob.cur.ShowFullScreen();
		}
		ratio = (float)(Screen.width) / (float)(Screen.height);
		
		// Hides the running score above the view during the menu; play start moves it down to y
		// 6.25.
		m_gScore[0].transform.position = new Vector3(m_gScore[0].transform.position.x,20,m_gScore[0].transform.position.z);
			
		 // Static flags keep their values across Application.LoadLevel (used by TryAgain2), so
		 // every shared flag is reset here before a new run.
		 m_bSleepPause = false;
		 m_bEvadeBasket = false;
		 m_bGotoTutorialbeforeStart = false;
		 m_nCountEmitGround = 0;
		 ChicController.m_bbackmenu = false;
		 ChicController.m_bStartTouch = false;
		 m_nSumScore = PlayerPrefs.GetInt("m_nSumScore");
		 Dead = false;
		 m_bOnAir = true;
		 ChicController.m_bGetBarrierMode = false;
		 ChicController.m_bGetBoostMode = false;
		 HelperScript.m_bGetHelper =false;
		 ChicController.m_bCatched = false;
		 animation.Play("Jumploop",PlayMode.StopSameLayer);
		 m_nHighScore = PlayerPrefs.GetInt("m_nHighScore");
		 
		 // The factor (aspect − 1.5) / 0.28 is 0 at aspect 1.5 and 1 at about 1.78. At 16:9
		 // (1.777) it is about 0.99, and at 4:3 (1.333) about −0.6, which moves pieces the other
		 // way. Pieces are parked at y −10 or −20 until the death sequence sets their y.
		 m_ObjGameOver[0].transform.localPosition = new Vector3(m_ObjGameOver[0].transform.localPosition.x, -10 , 12.12f);
		 m_ObjGameOver[0].transform.localScale = new Vector3(m_ObjGameOver[0].transform.localScale.x + ((Camera.main.aspect - 1.5f)/0.28f) * (m_vMaxBGend.x- m_vMinBGend.x), m_ObjGameOver[0].transform.localScale.y + ((Camera.main.aspect - 1.5f)/0.28f) * (m_vMaxBGend.y - m_vMinBGend.y), m_ObjGameOver[0].transform.localScale.z + ((Camera.main.aspect - 1.5f)/0.28f) * (m_vMaxBGend.z - m_vMinBGend.z)); 
		 m_ObjGameOver[1].transform.position = new Vector3(m_ObjGameOver[1].transform.position.x + ((Camera.main.aspect - 1.5f)/0.28f) * (m_fMaxRangeEnd[0]-m_fMinRangeEnd[0]) ,-20 ,  m_ObjGameOver[1].transform.position.z);
		 m_ObjGameOver[2].transform.localPosition = new Vector3(m_ObjGameOver[2].transform.localPosition.x, -10 , 9.73f);
		 m_ObjGameOver[3].transform.position = new Vector3(m_ObjGameOver[3].transform.position.x+ ((Camera.main.aspect - 1.5f)/0.28f) * (m_fMaxRangeEnd[1]-m_fMinRangeEnd[1]) , -20 , m_ObjGameOver[3].transform.position.z);
		 m_ObjGameOver[4].transform.position = new Vector3(m_ObjGameOver[4].transform.position.x+ ((Camera.main.aspect - 1.5f)/0.28f) * (m_fMaxRangeEnd[2]-m_fMinRangeEnd[2]), -20 , m_ObjGameOver[4].transform.position.z);
		 m_ObjGameOver[5].transform.localPosition = new Vector3(m_ObjGameOver[5].transform.localPosition.x, -10 , 9.61f);
		 m_ObjGameOver[6].transform.localPosition = new Vector3(m_ObjGameOver[6].transform.localPosition.x, -10 , 9.61f);
		 m_ObjGameOver[7].transform.position = new Vector3(m_ObjGameOver[7].transform.position.x + ((Camera.main.aspect - 1.5f)/0.28f) * (m_fMaxRangeEnd[3]-m_fMinRangeEnd[3]), -20 , m_ObjGameOver[7].transform.position.z);
		 m_ObjGameOver[8].transform.localPosition = new Vector3(m_ObjGameOver[8].transform.localPosition.x, -10 , 9.61f);
		 m_ObjGameOver[9].transform.localPosition = new Vector3(m_ObjGameOver[9].transform.localPosition.x, -10 , 9.61f);
		 m_ObjGameOver[10].transform.localPosition = new Vector3(m_ObjGameOver[10].transform.localPosition.x,-10 ,9.61f);
		 m_ObjGameOver[11].transform.localPosition = new Vector3(5.41f + ((Camera.main.aspect - 1.5f)/0.28f) * 1.19f,10,16);
		 m_ObjGameOver[12].transform.localPosition = new Vector3(3.8f + ((Camera.main.aspect - 1.5f)/0.28f) * 1.19f,10,16);
		 
		 // Particle 1 starts on and particle 0 off; the death sequence swaps them.
		 SmokeParticle[0].emit = false;
		 SmokeParticle[1].emit = true;
		 SmokeParticle[2].emit = false;
		 m_bShowEmit = false;
		 SmokeParticle[3].emit = false;
		 // Landing puffs are parked far to the left until a landing places them.
		 SmokeParticle[3].transform.position = new Vector3(-200,0,-2);
		 
		 SmokeParticle[4].emit = false;
		 SmokeParticle[5].emit = false;
		 SmokeParticle[5].transform.position = new Vector3(-200,0,-2);
		 m_bRecieveDead = false;
		 
		 m_nCheckSFX = PlayerPrefs.GetInt("m_nCheckSFX");
		 m_nCheckMute = PlayerPrefs.GetInt("m_nCheckMute");
		 // Stops any sound effect that might be set to play on awake, so sounds only start from
		 // game events.
		 SoundEffect[0].Stop();
		 SoundEffect[1].Stop();
		 SoundEffect[2].Stop();
		 SoundEffect[3].Stop();
		 SoundEffect[4].Stop();
		 SoundEffect[5].Stop();
		 StartFont.transform.localScale = Vector3.zero;
			
		 body.renderer.material.mainTexture = emotions[0];
		 
		 // Parks the boost indicator off-screen; boost mode moves it above the chick.
		 m_objPcBoost.transform.position = new Vector3(-100,0,-2.5f);
		 
		 // Lifetime counters are loaded here and written back on every increment, so achievement
		 // thresholds carry over across runs.
		 m_nSumBeefGround = PlayerPrefs.GetInt("m_nSumBeefGround");
		 m_nSumHotdogGround = PlayerPrefs.GetInt("m_nSumHotdogGround");
		 m_nSumPotatoGround = PlayerPrefs.GetInt("m_nSumPotatoGround");
		 m_nSumTufuGround = PlayerPrefs.GetInt("m_nSumTufuGround");
		 m_nSumBurnedGround = PlayerPrefs.GetInt("m_nSumBurnedGround");
		 m_nSumJumpOilBarrier = PlayerPrefs.GetInt("m_nSumJumpOilBarrier");
		 
		 m_nSumCountGetBoost = PlayerPrefs.GetInt("m_nSumCountGetBoost");
		 m_nSumCountGetBarrier = PlayerPrefs.GetInt("m_nSumCountGetBarrier");
		 
		 m_nSumCountDeaded = PlayerPrefs.GetInt("m_nSumCountDeaded");
		 
		 // Parks the unlock banner above the view at y 15; Update slides it down to 10.21 when an
		 // achievement unlocks.
		 AcmUnlock.transform.position = new Vector3(3.27f,15,-0.33f);
		 NameACmUnlock.transform.localPosition = new Vector3(0.98f,10.9f,27);
		
		 // Rest positions of the helper icons are shifted 5 to the left, so an active icon at rest
		 // + 5 lands back near its scene position.
		 Pic_Emotions[0].transform.localPosition = new Vector3(Pic_Emotions[0].transform.localPosition.x + ((Camera.main.aspect - 1.5f)/0.28f) * -1.37f - 5,-3.3f,Pic_Emotions[0].transform.localPosition.z);
		 Pic_Emotions[1].transform.localPosition = new Vector3(Pic_Emotions[1].transform.localPosition.x + ((Camera.main.aspect - 1.5f)/0.28f) * -1.37f - 5,-3.3f,Pic_Emotions[1].transform.localPosition.z);
		 
		 m_fSaveposEmotion1 = Pic_Emotions[0].transform.localPosition.x;
		 m_fSaveposEmotion2 = Pic_Emotions[1].transform.localPosition.x;
		 
		 // Narrow screens (ratio below 1.4) use fixed menu positions; wider screens push the
		 // tutorial sign right by the aspect factor.
		 if (ratio < 1.4f) {
			
			TutorialsignBeforePlay[0].transform.position = new Vector3(9.84f,-2.52f,-4);
		 	TutorialsignBeforePlay[1].transform.position = new Vector3(9.74f,-2.47f,-4.5f);
		 	
		 	m_ObjTilt[0].transform.position = new Vector3(-3.5f,-2.45f,-4);
		 	m_ObjTilt[1].transform.position = new Vector3(-3.5f,-2.25f,-4);
		 	m_ObjTilt[2].transform.position = new Vector3(-3.5f,-2.45f,-4);
			
		 }
		 else if (ratio >= 1.4f) {
			
		 TutorialsignBeforePlay[0].transform.position = new Vector3(10.84f + ((Camera.main.aspect - 1.5f)/0.28f) * 1.24f,-2.52f,-4);
		 TutorialsignBeforePlay[1].transform.position = new Vector3(10.74f + ((Camera.main.aspect - 1.5f)/0.28f) * 1.06f,-2.47f,-4.5f);
		 
		 m_ObjTilt[0].transform.position = new Vector3(-4.58f,-2.45f,-4);
		 m_ObjTilt[1].transform.position = new Vector3(-4.57f,-2.25f,-4);
		 m_ObjTilt[2].transform.position = new Vector3(-4.58f,-2.45f,-4);
			
		 }
		 
		 // The tilt gauge starts collapsed; tapping the tilt control opens it.
		 m_fScaleTilt = 0;
		 m_ObjTilt[1].transform.localScale = new Vector3(1,m_fScaleTilt,1);
		 
		 //First Start
		 if (PlayerPrefs.GetInt("SetTlitFirstStart",0) == 0) {
		 	
		 	PlayerPrefs.SetFloat("m_ObjTiltPosY" , 4.18f);
		 	PlayerPrefs.SetInt("SetTlitFirstStart" , 1);
			
			m_ObjTilt[3].transform.localPosition= new Vector3(-0.53f ,4.18f ,-0.3f);
			
			m_fRangeTilt = 1;
		 }
		 else {
		 	
			// On later launches the saved range and slider height are used, with 1 and 4.18 as
			// defaults if either key is missing.
			m_fRangeTilt = PlayerPrefs.GetFloat("m_fRangeTilt",1);
			
		 m_ObjTilt[3].transform.localPosition= new Vector3(-0.53f ,PlayerPrefs.GetFloat("m_ObjTiltPosY",4.18f) ,-0.3f);
		 }
		 

	}
	
	public MultiShare Share;
	bool Canshare;
	
	static int countLoad;
	
	float ratio;
	public Transform centerChic;
	
	void Update () {
	
		// Deferred share: after the Facebook button starts Authorize, the share runs on the first
		// frame the account is bound, and only once.
		if (Canshare && Facebook.instance.IsBinded) {
			Share.Share();
			Canshare = false; 
		}	
		
		SmokeParticle[4].transform.position = centerChic.position;
		
		// Landing puffs and the unlock banner keep animating even while the game is paused,
		// because this part runs before the pause check.
		if (m_bShowEmit) {
			
			SmokeParticle[3].emit = true;
			m_fCountTimeEmit+= Time.deltaTime;
			
			if (m_fCountTimeEmit >= 0.7f) {
				
				m_fCountTimeEmit = 0;
				SmokeParticle[3].emit = false;
				m_bShowEmit = false;
				
			}
			
		}
		
		if (m_bShowEmit2) {
			
			SmokeParticle[5].emit = true;
			m_fCountTimeEmit2+= Time.deltaTime;
			
			if (m_fCountTimeEmit2 >= 0.7f) {
				
				m_fCountTimeEmit2 = 0;
				SmokeParticle[5].emit = false;
				m_bShowEmit2 = false;
				
			}
			
		}
		
		// The banner moves at 10 units per second toward y 10.21 for 4 s, then toward y 15.
		// Reaching 15 resets the timer and clears the flag.
		if (m_bAcmUnlock) {
			m_fCountACMunlock+=Time.deltaTime;
			
			if  (m_fCountACMunlock < 4f) {
				AcmUnlock.transform.position = Vector3.MoveTowards(AcmUnlock.transform.position,new Vector3(AcmUnlock.transform.position.x,10.21f,AcmUnlock.transform.position.z),10 * Time.deltaTime);
			 	NameACmUnlock.transform.localPosition = Vector3.MoveTowards(NameACmUnlock.transform.localPosition,new Vector3(NameACmUnlock.transform.localPosition.x,5.9f,NameACmUnlock.transform.localPosition.z), 10* Time.deltaTime);
			}
			else if  (m_fCountACMunlock >= 4f) {
				AcmUnlock.transform.position = Vector3.MoveTowards(AcmUnlock.transform.position,new Vector3(AcmUnlock.transform.position.x,15,AcmUnlock.transform.position.z),10 * Time.deltaTime);
			 	NameACmUnlock.transform.localPosition = Vector3.MoveTowards(NameACmUnlock.transform.localPosition,new Vector3(NameACmUnlock.transform.localPosition.x,10.9f,NameACmUnlock.transform.localPosition.z), 10* Time.deltaTime);
				
				if (AcmUnlock.transform.position.y >= 15) {
					m_fCountACMunlock = 0;
					m_bAcmUnlock = false;
				}
			}
		}
		
		// All gameplay below is skipped while paused; the else branch at the end freezes the
		// rigidbody instead.
		if (!PauseGame.m_bIsPause) {
		
		m_fRecieveCatchY = EnemyController.m_fCatchY;
		 
		// First unpaused frame after a pause: restores gravity and the saved velocity, and
		// restarts the boost sound if a boost was running.
		if (toPause) {
			
			if (m_nCheckMute == 1 && m_bGetBoostMode) {
				if (m_nCheckSFX == 1) {
					SoundEffect[3].Play();	
				}
			}
			
		    rigidbody.useGravity = true;
		    rigidbody.velocity = savedVelocity;
		    toPause = false;
			}
		
		// Runs the death particle burst for 0.8 s.
		if (m_bCheckParticleDead) {
			
			ParticleDead.emit = true;
			m_fCountTimeParticleDead += Time.deltaTime;
			if (m_fCountTimeParticleDead >= 0.8f) {
				
				m_fCountTimeParticleDead = 0f;
				ParticleDead.emit = false;
				m_bCheckParticleDead = false;
				
			}
			
		}
		
		
		if (!Dead) {
			 // Start-menu phase: runs until the start prompt has shrunk away and m_bStartTouch is
			 // set.
			 if (!ChicController.m_bStartTouch) {
				
				// Before the tap, the prompt grows toward (1.35, 0.47, 0.25) × 2.2, whose x is
				// 2.97. Taps only count once its x reaches 1.2.
				if (!m_bStopFont) {
					
					LunarAdmob.cur.ShowBanner();
					StartFont.transform.localScale = Vector3.Lerp(StartFont.transform.localScale,new Vector3(1.35f,0.47f,0.25f) * 2.2f,2.2f *Time.deltaTime);
				}
				else {
				
					// After the tap, every menu piece shrinks at rate 8. When the prompt's x drops
					// to 0.01, play begins: the score moves into view and the menu objects are
					// destroyed after 0.1 s. Play begins only after this shrink finishes.
					StartFont.transform.localScale = Vector3.Lerp(StartFont.transform.localScale,new Vector3(0,0,0),8 *Time.deltaTime);
					TutorialsignBeforePlay[0].transform.localScale = Vector3.Lerp(TutorialsignBeforePlay[0].transform.localScale,new Vector3(0,0,0),8 *Time.deltaTime);
					TutorialsignBeforePlay[1].transform.localScale = Vector3.Lerp(TutorialsignBeforePlay[1].transform.localScale,new Vector3(0,0,0),8 *Time.deltaTime);

					m_ObjTilt[0].transform.localScale = Vector3.Lerp(TutorialsignBeforePlay[0].transform.localScale,new Vector3(0,0,0),8 *Time.deltaTime);
					m_ObjTilt[1].transform.localScale = Vector3.Lerp(TutorialsignBeforePlay[0].transform.localScale,new Vector3(0,0,0),8 *Time.deltaTime);
					m_ObjTilt[2].transform.localScale = Vector3.Lerp(TutorialsignBeforePlay[0].transform.localScale,new Vector3(0,0,0),8 *Time.deltaTime);
					m_ObjTilt[3].transform.localScale = Vector3.Lerp(TutorialsignBeforePlay[0].transform.localScale,new Vector3(0,0,0),8 *Time.deltaTime);
					
					
						if (StartFont.transform.localScale.x <= 0.01f) {
							
							if (Application.platform == RuntimePlatform.Android) {
								LunarAdmob.cur.HideBanner();
							}
							m_fTimeStartAds = 0;
							
							m_gScore[0].transform.position = new Vector3(m_gScore[0].transform.position.x + 1f,6.250541f,m_gScore[0].transform.position.z);
					
							ChicController.m_bStartTouch = true;
							Destroy(StartFont,0.1f);
							Destroy(TutorialsignBeforePlay[0],0.1f);
							Destroy(TutorialsignBeforePlay[1],0.1f);
							
							Destroy(m_ObjTilt[0],0.1f);
							Destroy(m_ObjTilt[1],0.1f);
							Destroy(m_ObjTilt[2],0.1f);
							Destroy(m_ObjTilt[3],0.1f);
						}
				}
					
				// Spins the tutorial circle and the tilt circle about x at 60 degrees per second
				// (20 × 3).
				m_fRotateTurorialCircle += Time.deltaTime * 20;
				TutorialsignBeforePlay[0].transform.rotation = Quaternion.Euler(m_fRotateTurorialCircle*3,90,-90);	
				m_ObjTilt[0].transform.rotation = Quaternion.Euler(m_fRotateTurorialCircle*3,90,-90);
				
				
				
				// Menu taps raycast up to 80 units and act only on the collider names below, and
				// only once the start prompt is at least 1.2 wide.
				if (Input.GetMouseButtonDown(0)) {
					Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					
					RaycastHit hit;
					if (Physics.Raycast (ray, out hit, 80)) {
						print (hit.collider.name);
						
						if (StartFont.transform.localScale.x >= 1.2f) {
						
						if (hit.collider.name == "TutorialCircle" || hit.collider.name == "TutorialQuestionSign") {
								
							m_fTimeStartAds = 0;
							
							if (m_nCheckMute == 1 ) {
								if (m_nCheckSFX == 1) {
									SoundEffect[5].Play();
								}
							}
							
							ChicController.m_bGotoTutorialbeforeStart = true;
							
						}
						
						// Each tap on the tilt control flips the gauge open or closed and puts the
						// point back at its saved height, so an unsaved drag position is dropped.
						if (hit.collider.name == "Tilt_Circle" || hit.collider.name == "Tilt_Pic") {
							
							if (m_nCheckMute == 1 ) {
								if (m_nCheckSFX == 1) {
									SoundEffect[5].Play();
								}
							}
							if (!m_bSetTilt) {
								m_bSetTilt = true;
								m_ObjTilt[3].transform.localPosition = new Vector3(-0.53f,PlayerPrefs.GetFloat("m_ObjTiltPosY",4.18f),-0.3f);
							}
							else if (m_bSetTilt) {
								m_bSetTilt = false;
								m_ObjTilt[3].transform.localPosition = new Vector3(-0.53f,PlayerPrefs.GetFloat("m_ObjTiltPosY",4.18f),-0.3f);
							}
							
						}
						
						// Starts a slider drag; the point then follows the pointer until the
						// button is released.
						if (hit.collider.name == "Tilt_Point") {
							m_bTouchPointTilt = true;
							m_vSavePoint = hit.point;
						}
						
						// A tap on the background or the prompt starts play unless the tutorial
						// sign was chosen first.
						if (hit.collider.name == "SubBG" || hit.collider.name == "FontStart") {
							
							if (!ChicController.m_bGotoTutorialbeforeStart) {
								
								if (hit.collider.name != "Tilt_Point" && hit.collider.name != "Tilt_Gauge") {
									
									if (m_nCheckMute == 1 ) {
										if (m_nCheckSFX == 1) {
											SoundEffect[5].Play();
										}
									}
									m_fCountTutorialbefore = 0f;
									m_ObjTilt[3].transform.localPosition= new Vector3(-0.53f ,PlayerPrefs.GetFloat("m_ObjTiltPosY",4.18f) ,-0.3f);
								
									m_bStopFont = true;
								}
								
							}
						}
					}
					}
				}
		
				// Swings the tilt picture between −20 and 10 degrees at 30 degrees per second.
				if (!m_bSwitchAnimatePicTilt) {
					m_fRotatePicTilt -= 30 * Time.deltaTime;
					if (m_fRotatePicTilt <= -20) {
						m_bSwitchAnimatePicTilt = true;
					}
				}
				else {
					
					m_fRotatePicTilt += 30 * Time.deltaTime;
					if (m_fRotatePicTilt >= 10) {
						m_bSwitchAnimatePicTilt = false;
					}
					
				}
				
				m_ObjTilt[2].transform.rotation = Quaternion.Euler(90 + m_fRotatePicTilt,90,-90);
				
				
				// The gauge opens or closes at 20 per second, so it takes about 0.05 s. Closing it
				// also hides the point.
				if (m_bSetTilt && !m_bStopFont) {
					
					m_fScaleTilt += 20 * Time.deltaTime;
					if (m_fScaleTilt >= 1) {
						m_fScaleTilt = 1;
					}
					
					m_ObjTilt[1].transform.localScale = Vector3.Lerp(m_ObjTilt[1].transform.localScale,new Vector3(1,m_fScaleTilt,1),20 * Time.deltaTime);
					
				}
				else if (!m_bSetTilt && !m_bStopFont){
					
					m_bShowPoint = false;
					m_fScaleTilt -= 20 * Time.deltaTime;
					if (m_fScaleTilt <= 0) {
						m_fScaleTilt = 0;
					}
					
					m_ObjTilt[1].transform.localScale = Vector3.Lerp(m_ObjTilt[1].transform.localScale,new Vector3(1,m_fScaleTilt,1),20 * Time.deltaTime);
					
				}
				
				// While dragging, the point's local y is the hit y + 2, clamped to [1.36, 7].
				if (m_bTouchPointTilt) {
					
					Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					
					RaycastHit hit;
					if (Physics.Raycast (ray, out hit)) {
						
						m_vMovePoint = hit.point;
						
						m_ObjTilt[3].transform.localPosition = new Vector3(m_ObjTilt[3].transform.localPosition.x , m_vMovePoint.y * (1.0f) + 2,m_ObjTilt[3].transform.localPosition.z);
						
						if (m_ObjTilt[3].transform.localPosition.y >= 7) {
							m_ObjTilt[3].transform.localPosition = new Vector3(m_ObjTilt[3].transform.localPosition.x , 7 ,m_ObjTilt[3].transform.localPosition.z);
						}
						else if (m_ObjTilt[3].transform.localPosition.y <= 1.36f){
							m_ObjTilt[3].transform.localPosition = new Vector3(m_ObjTilt[3].transform.localPosition.x , 1.36f ,m_ObjTilt[3].transform.localPosition.z);
						}
						
					}
					
					if (Input.GetMouseButtonUp(0)) {
						
						// Maps the slider height to a range of 0.5 to 1.5. For y 4.18: 1 + 0/5.64
						// = 1; for y 7: 1 + 2.82/5.64 = 1.5; for y 1.36: 1 − 2.82/5.64 = 0.5. Both
						// values are saved so later runs keep them.
						m_fRangeTilt = 1f + (m_ObjTilt[3].transform.localPosition.y - 4.18f) / 5.64f;
						PlayerPrefs.SetFloat("m_fRangeTilt" , m_fRangeTilt);
					
						PlayerPrefs.SetFloat("m_ObjTiltPosY" , m_ObjTilt[3].transform.localPosition.y);
						m_bTouchPointTilt = false;
						
					}
					
				}
		
			}
			else {
				

			// Play phase. Steering and the blink run only while airborne and not caught, boosting,
			// or knocked off a GroundNotJump surface.
			if (m_bOnAir && !ChicController.m_bCatched && !ChicController.m_bGetBoostMode && !m_bNotJump) {
					
				// m_ftimeChangeTexture is reset to 0 on each landing, so for 0.2 s after a landing
				// the face follows m_nCloseEyes.
				if (m_ftimeChangeTexture >= 0 && m_ftimeChangeTexture < 0.2f) {
					m_ftimeChangeTexture +=Time.deltaTime;
					if (m_nCloseEyes == 0) {
						body.renderer.material.mainTexture = emotions[1];
					}
					else if (m_nCloseEyes == 1) {
						body.renderer.material.mainTexture = emotions[0];
					}
				}
				else if (m_ftimeChangeTexture >= 0.2f) {
					body.renderer.material.mainTexture = emotions[0];
				}
					
			 	// Tilt x is negated, clamped to ±0.5 and scaled by the range. For example,
			 	// acceleration.x 0.3 with range 1.5 moves x by +0.45. The shift is applied per
			 	// frame, not scaled by Time.deltaTime.
			 	m_fAccess =Mathf.Clamp(-Input.acceleration.x,-0.5f,0.5f);
			 	transform.position = new Vector3(transform.position.x - m_fAccess * m_fRangeTilt ,transform.position.y,transform.position.z);

			 	
			 }
			 // Caught and unprotected: physics is turned off and the chick is lifted by
			 // m_fRecieveCatchY + 7 × deltaTime each frame. Reaching y 11 ends the run.
			 if (ChicController.m_bCatched && !ChicController.m_bGetBoostMode && !ChicController.m_bGetBarrierMode && !isGod) {
					
				m_bOnAir = false;
				m_fAccess = 0;
				body.renderer.material.mainTexture = emotions[2];
				 
			 	animation.Play("BeCatched",PlayMode.StopSameLayer);
			 	rigidbody.useGravity = false;
			 	rigidbody.velocity = Vector3.zero;
			 	transform.position = new Vector3(transform.position.x, transform.position.y + m_fRecieveCatchY + Time.deltaTime * 7,transform.position.z);
					
				
				if (transform.position.y >= 11) {
					ChicController.Dead = true;
				}
				
			 }
			 // Boost: the boost icon slides out unless the boost was picked during a barrier
			 // (switch value 2). Gravity is off and the collider becomes a trigger, so the chick
			 // floats through things while swaying sideways.
			 if (ChicController.m_bGetBoostMode) {
				
				if (m_nSwitchPicHelper == 0 || m_nSwitchPicHelper == 1) {
					 Pic_Emotions[0].transform.localPosition = Vector3.MoveTowards(Pic_Emotions[0].transform.localPosition,new Vector3(m_fSaveposEmotion1 + 5,-3.3f,Pic_Emotions[0].transform.localPosition.z),10 * Time.deltaTime);
				}
				
				if (m_nSwitchPicHelper == 2) {
					Pic_Emotions[0].transform.localPosition = Vector3.MoveTowards(Pic_Emotions[0].transform.localPosition,new Vector3(m_fSaveposEmotion1,-3.3f,Pic_Emotions[0].transform.localPosition.z),10 * Time.deltaTime);
				}
				
				
				
				
				m_fBoostTime += Time.deltaTime;
				
				body.renderer.material.mainTexture = emotions[3];
			 	animation.Play("Chilli",PlayMode.StopSameLayer);
				
				 
				 SmokeParticle[2].emit = true;
				 SmokeParticle[2].transform.position = new Vector3(transform.position.x - 0.8f,transform.position.y + 0.75f,transform.position.z);
				
				 rigidbody.useGravity = false;
				 rigidbody.velocity = Vector3.zero;
			 	collider.isTrigger = true;
				
				// Adds last frame's sine offset before recomputing it, so each frame's sway uses
				// the previous frame's value.
				transform.position = new Vector3(transform.position.x + m_fSinGraphChick, transform.position.y, transform.position.z);
				
				m_fSinGraphChick = ScriptSinGraph.sinLength(m_fBoostTime,0,1);
				
				// The boost indicator spins at 1000 degrees per second and is kept just above the
				// chick at z −2.5.
				m_fRotateBoost += Time.deltaTime * 1000;
				
				m_vPcBoostPos = new Vector3(transform.position.x + 0.1f,transform.position.y + 0.8f,-2.5f);
				
				m_objPcBoost.transform.position = m_vPcBoostPos;
				
				m_objPcBoost.transform.rotation = Quaternion.Euler(0,0,-m_fRotateBoost);
				
				
				// The boost lasts 1.4π s, about 4.4 s. It then ends with an upward launch
				// of 15 and turns physics back on.
				if (m_fBoostTime >= Mathf.PI * 1.4f) {
					
					m_fBoostTime = 0;
					HelperScript.m_bGetHelper = false;
					
					 rigidbody.velocity = new Vector3(0,15,0);
					 animation.Play("Jumploop",PlayMode.StopSameLayer);
					 SmokeParticle[2].emit = false;
					
					 rigidbody.useGravity = true;
			 		collider.isTrigger = false;

					ChicController.m_bGetBoostMode = false;

					m_fRotateBoost = 0;
					m_objPcBoost.transform.position = new Vector3(-100,0,2.5f);
				
					m_bNotBoostTimeforDoubleJump = true;

					SoundEffect[3].Stop();	
					
					m_nSwitchPicHelper = 0;
				}
			 }
			 
			 // With no boost, the boost icon slides back to rest if it is still out.
			 if (!ChicController.m_bGetBoostMode) {
				
				if (Pic_Emotions[0].transform.localPosition.x > m_fSaveposEmotion1) {
					Pic_Emotions[0].transform.localPosition = Vector3.MoveTowards(Pic_Emotions[0].transform.localPosition,new Vector3(m_fSaveposEmotion1,-3.3f,Pic_Emotions[0].transform.localPosition.z),10 * Time.deltaTime);	
				}
			 }
			 // Barrier: the barrier icon slides out unless it was picked during a boost (switch
			 // value 1). The pickup burst shows for 0.7 s, and the barrier ends 8 s after the last
			 // pickup.
			 if (ChicController.m_bGetBarrierMode) {
				
				if (m_nSwitchPicHelper == 0 || m_nSwitchPicHelper == 2) {
					Pic_Emotions[1].transform.localPosition = Vector3.MoveTowards(Pic_Emotions[1].transform.localPosition,new Vector3(m_fSaveposEmotion2 + 5,-3.3f,Pic_Emotions[1].transform.localPosition.z),10 * Time.deltaTime);
				}
				else if	(m_nSwitchPicHelper == 1){
					Pic_Emotions[1].transform.localPosition = Vector3.MoveTowards(Pic_Emotions[1].transform.localPosition,new Vector3(m_fSaveposEmotion2,-3.3f,Pic_Emotions[1].transform.localPosition.z),10 * Time.deltaTime);
				}
				
				m_fTimeHelper += Time.deltaTime;
				if (m_fTimeHelper < 0.7f) {
					SmokeParticle[4].emit = true;
				}
				if (m_fTimeHelper >= 0.7f) {
					SmokeParticle[4].emit = false;
				}
				if (m_fTimeHelper >= 8) {
				ChicController.m_bGetBarrierMode = false;
				HelperScript.m_bGetHelper =false;
				barria = null;
				m_fTimeHelper = 0f;
					
					m_nSwitchPicHelper = 0;
					
				}
			}
			
			if (!ChicController.m_bGetBarrierMode) {
				
				if (Pic_Emotions[1].transform.localPosition.x > m_fSaveposEmotion2) {
					Pic_Emotions[1].transform.localPosition = Vector3.MoveTowards(Pic_Emotions[1].transform.localPosition,new Vector3(m_fSaveposEmotion2,-3.3f,Pic_Emotions[1].transform.localPosition.z),10 * Time.deltaTime);
				}
			}
				
			// After a basket hit, the chick rises from the upward launch given in the trigger; the
			// run ends at y 9.
			if (m_bCatchedBasket) {
					
					animation.Play("BeCatched",PlayMode.StopSameLayer);
					if (transform.position.y >= 9) {
						ChicController.Dead = true;
					}
				}
				
			// Score medals, each unlocked once ever through its PlayerPrefs key. If several unlock
			// on the same frame, the banner shows the text set last.
			if (m_nScore >= 200  && PlayerPrefs.GetInt("m_nHighScore200") != 1) {
				PlayerPrefs.SetInt("m_nHighScore200",1);
				m_bAcmUnlock = true;
				NameACmUnlock.text = "Bronze Medal";
				NameACmUnlock.transform.localPosition = new Vector3(-2.39f,10.9f,27);
			}
			if (m_nScore >= 400  && PlayerPrefs.GetInt("m_nHighScore400") != 1) {
				PlayerPrefs.SetInt("m_nHighScore400",1);
				m_bAcmUnlock = true;
				NameACmUnlock.text = "Silver Medal";
				NameACmUnlock.transform.localPosition = new Vector3(-2.23f,10.9f,27);
			}
			if (m_nScore >= 600  && PlayerPrefs.GetInt("m_nHighScore600") != 1) {
				PlayerPrefs.SetInt("m_nHighScore600",1);
				m_bAcmUnlock = true;
				NameACmUnlock.text = "Gold Medal";
				NameACmUnlock.transform.localPosition =new Vector3(-2.06f,10.9f,27); 
			}
			}
		}
		 
		 // Death sequence; it runs every frame once Dead is set.
		 if (Dead) {
			
			m_fCountSoundDead += Time.deltaTime * 0.001f;
			
			// Forces the game out of pause so the death sequence can run.
			PauseGame.m_bIsPause = false;
			// Adds this run's score and one death to the lifetime totals once, then checks the
			// lifetime achievements.
			if (!m_bSaveSumScore) {
				
				m_nSumScore += m_nScore;
				PlayerPrefs.SetInt("m_nSumScore",m_nSumScore);
				
				if (m_nSumScore >= 500 && PlayerPrefs.GetInt("m_nSumScore500") != 1) {
					PlayerPrefs.SetInt("m_nSumScore500",1);
					m_bAcmUnlock = true;
					NameACmUnlock.text = "Beginner Jumper";
					NameACmUnlock.transform.localPosition = new Vector3(-2.72f,10.9f,27);
				}
				if (m_nSumScore >= 2000 && PlayerPrefs.GetInt("m_nSumScore2000") != 1) {
					PlayerPrefs.SetInt("m_nSumScore2000",1);
					m_bAcmUnlock = true;
					NameACmUnlock.text = "Super Jumper";
					NameACmUnlock.transform.localPosition =new Vector3(-2.07f,10.9f,27); 
				}
				if (m_nSumScore >= 10000 && PlayerPrefs.GetInt("m_nSumScore10000") != 1) {
					PlayerPrefs.SetInt("m_nSumScore10000",1);
					m_bAcmUnlock = true;
					NameACmUnlock.text = "Jumping Mania";
					NameACmUnlock.transform.localPosition =new Vector3(-2.72f,10.9f,27); 
				}
				
				m_nSumCountDeaded += 1;
				PlayerPrefs.SetInt("m_nSumCountDeaded",m_nSumCountDeaded);
				if (m_nSumCountDeaded >= 50 && PlayerPrefs.GetInt("m_nSumCountDeaded50") != 1) {
					PlayerPrefs.SetInt("m_nSumCountDeaded50",1);
					m_bAcmUnlock = true;
				NameACmUnlock.text = "Fried Chicken";
					NameACmUnlock.transform.localPosition = new Vector3(-2.55f,10.9f,27);
				}
				if (m_nSumCountDeaded >= 500 && PlayerPrefs.GetInt("m_nSumCountDeaded500") != 1) {
					PlayerPrefs.SetInt("m_nSumCountDeaded500",1);
					m_bAcmUnlock = true;
					NameACmUnlock.text = "Angel Wings";
					NameACmUnlock.transform.localPosition =new Vector3(-2.06f,10.9f,27); 
				}
				
				m_bSaveSumScore = true;
			}
			
			// Oil-death bob: the position is the death point plus the sine offset. timedead
			// advances 3 per second and stops at 2π, about 2.1 s, after which gravity stays off.
			if (m_bDeadByOil) {
				transform.position = new Vector3(m_fPosXwhenDead,m_fPosYwhenDead + m_fSinGraphChick,transform.position.z);
			m_fSinGraphChick = ScriptSinGraph.sinLength(timedead,-3,6);
			timedead+=Time.deltaTime * 3f;
			if (timedead >= Mathf.PI * 2) {
				m_bDeadByOil = false;
				rigidbody.useGravity = false;
			}
		}
		 	
			body.renderer.material.mainTexture = emotions[4];
			// A new high score is saved at once and shows the new-record badge on the panel.
			if (m_nScore > m_nHighScore) {
				
				m_nHighScore = m_nScore ;
				PlayerPrefs.SetInt("m_nHighScore",m_nHighScore);
				
				m_bShowPicNewHighScore = true;
			}
			
			m_gScore[1].text = string.Empty + m_nScore;
			m_gScore[2].text = string.Empty + m_nHighScore;
			
			 
			// After a 1 s delay, m_ObjGameOver[5] rises at 8 units per second until it reaches y
			// 0.8, which starts the next phase.
			if (!m_bReduceWave) {
				m_fCountDeadWave += Time.deltaTime;
				if (m_fCountDeadWave >= 1) {
					m_fCountDeadWave = 1;
					m_ObjGameOver[5].transform.localPosition = new Vector3(m_ObjGameOver[5].transform.localPosition.x,m_ObjGameOver[5].transform.localPosition.y + Time.deltaTime * 8 ,m_ObjGameOver[5].transform.localPosition.z);
				}
			}
			
			
			 
			 if (m_ObjGameOver[5].transform.localPosition.y >= 0.8f && !m_bReduceWave) {
				m_bReduceWave = true;
			}
			// Digit shifts by number of digits. For example, score 42 gives 0.3 and high score
			// 1500 gives 1.07. Values of 1,000,000 or more match no branch and keep the previous
			// shift.
			if (m_bReduceWave) {
				
				if (m_nScore >= 0 && m_nScore < 10) {
					m_fSpaceScore = 0f;
				} 
				else if (m_nScore >= 10 && m_nScore < 100) {
					m_fSpaceScore = 0.3f;
				}
				else if (m_nScore >= 100 && m_nScore < 1000) {
					m_fSpaceScore = 0.74f;
				}
				else if (m_nScore >= 1000 && m_nScore < 10000) {
					m_fSpaceScore = 1.06f;
				}
				else if (m_nScore >= 10000 && m_nScore < 100000) {
					m_fSpaceScore = 1.51f;
				}
				else if (m_nScore >= 100000 && m_nScore < 1000000) {
					m_fSpaceScore = 1.81f;
				}
				
				
				if (m_nHighScore >= 0 && m_nHighScore < 10) {
					m_fSpaceHighScore = 0f;
				} 
				else if (m_nHighScore >= 10 && m_nHighScore < 100) {
					m_fSpaceHighScore = 0.44f;
				}
				else if (m_nHighScore >= 100 && m_nHighScore < 1000) {
					m_fSpaceHighScore = 0.73f;
				}
				else if (m_nHighScore >= 1000 && m_nHighScore < 10000) {
					m_fSpaceHighScore = 1.07f;
				}
				else if (m_nHighScore >= 10000 && m_nHighScore < 100000) {
					m_fSpaceHighScore = 1.53f;
				}
				else if (m_nHighScore >= 100000 && m_nHighScore < 1000000) {	
					m_fSpaceHighScore = 1.84f;
				}
				
				// Swaps the smoke emitters and snaps the panel pieces to their on-screen heights,
				// each frame of this phase.
				SmokeParticle[0].emit = true;
				SmokeParticle[1].emit = false;

				m_ObjGameOver[0].transform.localPosition = new Vector3(m_ObjGameOver[0].transform.localPosition.x , -0.26f,19.18f);
				m_ObjGameOver[1].transform.position = new Vector3(m_ObjGameOver[1].transform.position.x , 5.05f, m_ObjGameOver[1].transform.position.z);
				m_ObjGameOver[2].transform.localPosition = new Vector3(m_ObjGameOver[2].transform.localPosition.x , -3.1f,18);
				m_ObjGameOver[3].transform.position = new Vector3(m_ObjGameOver[3].transform.position.x , -1.2f, m_ObjGameOver[3].transform.position.z);
				m_ObjGameOver[4].transform.position = new Vector3(m_ObjGameOver[4].transform.position.x  , -1.11f, m_ObjGameOver[4].transform.position.z);
				m_ObjGameOver[5].transform.localPosition = new Vector3(m_ObjGameOver[5].transform.localPosition.x , m_ObjGameOver[5].transform.localPosition.y - Time.deltaTime * 10 ,m_ObjGameOver[5].transform.localPosition.z);
				m_ObjGameOver[6].transform.localPosition = new Vector3(m_ObjGameOver[6].transform.localPosition.x ,-0.19f,18);
				m_ObjGameOver[7].transform.position = new Vector3(m_ObjGameOver[7].transform.position.x  , 0.63f, m_ObjGameOver[7].transform.position.z);
				
				// Element 11 is raised into view only on iPhone; element 12 is raised on every
				// platform.
				if (Application.platform == RuntimePlatform.IPhonePlayer) {
					m_ObjGameOver[11].transform.localPosition = new Vector3(m_ObjGameOver[11].transform.localPosition.x,2.8f,16);
				}
				m_ObjGameOver[12].transform.localPosition = new Vector3(m_ObjGameOver[12].transform.localPosition.x,2.8f,16);
				if (m_bShowPicNewHighScore) {
					m_ObjGameOver[10].transform.localPosition = new Vector3(m_ObjGameOver[10].transform.localPosition.x,0.6f,18);
				}
				 
				
				// Shifts the score and high-score digits left once so their numbers sit in place.
				if (!m_bStopPlus) {
					 
				m_ObjGameOver[8].transform.localPosition = new Vector3(m_ObjGameOver[8].transform.localPosition.x - m_fSpaceScore  ,0.82f ,16.7f);
				m_ObjGameOver[9].transform.localPosition = new Vector3(m_ObjGameOver[9].transform.localPosition.x - m_fSpaceHighScore +0.05f  ,-2.23f,16.7f);
					
				m_bStopPlus = true;
				}
				
				// m_ObjGameOver[5] falls at 10 per second. At −10 it is clamped, the rating check
				// runs once, and the end screen becomes active.
				if (m_ObjGameOver[5].transform.localPosition.y <= -10) {
					
					m_ObjGameOver[5].transform.localPosition = new Vector3(m_ObjGameOver[5].transform.localPosition.x , -10 ,m_ObjGameOver[5].transform.localPosition.z);
					
					if (!m_bEndingWave) {
						CheckRate.GetCountRating();
					}
					m_bEndingWave = true;
					
				}
				
			}
			
			// End screen. Until CheckRate reports its prompt is done, taps go to the rating
			// answers; after that they go to the end-screen buttons.
			if (m_bEndingWave) {
				
		LunarAdmob.cur.ShowBanner();
				
				if (Input.GetMouseButtonDown(0)) {
					Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					
					RaycastHit hit;
					if (Physics.Raycast (ray, out hit)) {
						
						if (CheckRate.m_bEndShowCheckRate) {
						if (hit.collider.name == "TryAgain2") {
							
							m_fTimeStartAds = 0;
							
							// Reloading the level restarts the run; Start then resets the static
							// flags.
							Application.LoadLevel(Application.loadedLevelName);
							
						}
						
						if (hit.collider.name == "BackMenu") {
							
							ChicController.m_bbackmenu = true;
							 
						}
						
						
						if (hit.collider.name == "Gamecenter") {
							// Opens the all-time leaderboard through the Game Center binding.
							GameCenterBinding.showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope.AllTime);
						}
							
							
						if (hit.collider.name == "Facebook") {
							
					
							// If the account is not bound yet, authorization starts and Canshare
							// makes Update share once binding completes; otherwise the share runs
							// at once.
							if (!Facebook.instance.IsBinded) {
								Facebook.instance.Authorize();
								Share.platforms[0].IsSelected = true;
								Canshare = true;
							} else {
								Share.Share();
							}
						}
			
					}
					else {
							if (hit.collider.name == "Rating_Yes") {
								CheckRate.AnswerYes();
							}
							if (hit.collider.name == "Rating_Never") {
								CheckRate.AnswerNever();
							}
							if (hit.collider.name == "Rating_Later") {
								CheckRate.AnswerLater();
							}
						}
						}
						
					}
				}
			}
		 
		 // Sound effects play only when both settings are 1 and the tutorial was not chosen from
		 // the menu.
		 if (m_nCheckMute == 1) {
			 if (!m_bGotoTutorialbeforeStart) {
				 if (m_nCheckSFX == 1) {
					if (m_bPlaySoundJump) {
						SoundEffect[0].Play();
						m_bPlaySoundJump = false;
					}
					
					if (m_bPlayCrackSound) {
						SoundEffect[4].Play();
						m_bPlayCrackSound = false;
					}
					
				 // The barrier pickup sound is started on each frame while m_fTimeHelper is at
				 // most 0.1.
				 if (m_bGetBarrierMode && m_fTimeHelper <= 0.1f) {
						 SoundEffect[1].Play();
					 }
				 
					// The death sound window is roughly 0.45 to 0.5 s after death (see
					// m_fCountSoundDead). Once the end screen is active, the other sounds stop and
					// the death sound fades at 1 volume per second.
					if (Dead && m_fCountSoundDead >= 0.00045f  && m_fCountSoundDead <= 0.0005f && !m_bEndingWave) {
						SoundEffect[2].Play();
					}
					else if (m_bEndingWave)
					 { 
						SoundEffect[0].Stop();
						SoundEffect[1].Stop();
						SoundEffect[4].Stop();
						SoundEffect[2].volume -= Time.deltaTime;
						if (SoundEffect[2].volume <= 0) {
							SoundEffect[2].volume = 0;
							SoundEffect[2].Stop();
						}
					 }
				 }
			 }
		 }
		 
		 // The camera follows only after a tutorial detour is not in progress and CameraGameplay
		 // has cleared its own flag.
		 if (!ChicController.m_bGotoTutorialbeforeStart && !CameraGameplay.m_bCheckCameraFirst) {
			 CameraUpdate();
		 }
		 
		} else {
			
		
			// Paused: during tutorials both helper icons snap to rest; otherwise they snap to
			// where the power-up rules put them, and the boost sound stops.
			if (PauseGame.m_bTutorials) {
				Pic_Emotions[0].transform.localPosition = new Vector3(m_fSaveposEmotion1,-3.3f,Pic_Emotions[0].transform.localPosition.z);
				Pic_Emotions[1].transform.localPosition = new Vector3(m_fSaveposEmotion2,-3.3f,Pic_Emotions[1].transform.localPosition.z);
			}
			else {
				
				if (ChicController.m_bGetBoostMode) {
					SoundEffect[3].Stop();
					if (m_nSwitchPicHelper == 0 || m_nSwitchPicHelper == 1) {
						Pic_Emotions[0].transform.localPosition = new Vector3(m_fSaveposEmotion1 + 5,-3.3f,Pic_Emotions[0].transform.localPosition.z);
					}
					
					if (m_nSwitchPicHelper == 2) {
						Pic_Emotions[0].transform.localPosition = new Vector3(m_fSaveposEmotion1,-3.3f,Pic_Emotions[0].transform.localPosition.z);
					}
				}
				
				if (ChicController.m_bGetBarrierMode) {
					
					
					if (m_nSwitchPicHelper == 0 || m_nSwitchPicHelper == 2) {
						Pic_Emotions[1].transform.localPosition = new Vector3(m_fSaveposEmotion2 + 5 ,-3.3f,Pic_Emotions[1].transform.localPosition.z);
					}
					else if	(m_nSwitchPicHelper == 1){
						Pic_Emotions[1].transform.localPosition = new Vector3(m_fSaveposEmotion2,-3.3f,Pic_Emotions[1].transform.localPosition.z);
					}
				}
				
			}
				
			 // Freezes once per pause, saving the velocity for the resume step above.
			 SmokeParticle[4].emit = false;
			 if (!toPause) {
				 
				 toPause = true;
		    	savedVelocity = rigidbody.velocity;
			    rigidbody.velocity = Vector3.zero;
			    rigidbody.useGravity = false;
				
			 }
		
		}
	}

	/// <summary>
	/// Each frame the camera covers the fraction cameraSpeed of the remaining gap, so 0.1 closes
	/// 10% per frame. It aims at chick x + cameraOffsetX and the fixed y cameraTargetY, and keeps
	/// its own z.
	/// </summary>
	void CameraUpdate () {
        //Save the current camera position
        Vector3 temp = Camera.main.transform.position;

        //Follow the chic with an offset on the 'x',
        //a fixed 'y',
        //and the same 'z' it had
        Camera.main.transform.position = Vector3.Lerp(temp,
                                                        new Vector3(transform.position.x + cameraOffsetX, 
                                                                    cameraTargetY, temp.z),
                                                        cameraSpeed);
    }
	
	/// <summary>
	/// Collisions are ignored while paused. The enemy controller is looked up on the hit object's
	/// parent and stays null if there is no parent.
	/// </summary>
	void OnCollisionEnter(Collision hit) {
		
	if (!PauseGame.m_bIsPause) {
		
		EnemyController EnemyCtrl = null;
			if (hit.transform.parent != null) {
				EnemyCtrl = hit.transform.parent.GetComponent<EnemyController>();	
			}
			
			
		 // Landing on Ground while alive and free: it alternates the puff emitters, marks the
		 // ground as touched, starts the blink, and bounces the chick straight up at 17.
		 if (hit.gameObject.tag == "Ground" && !Dead && !m_bCatched && !m_bNotJump) {
			
			if (m_nCountEmitGround == 0) {
				m_nCountEmitGround = 1;
				
				m_bShowEmit2 = true;
				SmokeParticle[5].transform.position = new Vector3(hit.transform.position.x,-3.5f,-2);
			}
			else if (m_nCountEmitGround == 1) {
				m_nCountEmitGround = 0;
				
				m_bShowEmit = true;
				SmokeParticle[3].transform.position = new Vector3(hit.transform.position.x,-3.5f,-2);
			}
			
			hit.gameObject.GetComponent<GroundScript>().m_bChickTouch = true;
			 
			m_nCloseEyes = Random.Range(0,2);
			m_ftimeChangeTexture = 0;
			
		 	m_bOnAir = false;
			 animation.Play("Jumploop",PlayMode.StopSameLayer);
			 
			 // The score is the landed ground's m_fNowScore cast to int, and it only rises.
			 // Skipping more than 3 counts unlocks Hyper Jump: last 10, landing on 14 passes since
			 // 14 > 13.
			 if ((int)hit.collider.gameObject.GetComponent<GroundScript>().m_fNowScore > m_nLastScoreUpdate ) {
				if ((int)hit.collider.gameObject.GetComponent<GroundScript>().m_fNowScore > m_nLastScoreUpdate +3 && m_bNotBoostTimeforDoubleJump == false && PlayerPrefs.GetInt("m_nCountJumpDouble") != 1) {
					
					PlayerPrefs.SetInt("m_nCountJumpDouble",1);
					m_bAcmUnlock = true;
					NameACmUnlock.text = "Hyper Jump";
					NameACmUnlock.transform.localPosition = new Vector3(-2.07f,10.9f,27);
				}
				
				m_nScore = (int)hit.collider.gameObject.GetComponent<GroundScript>().m_fNowScore;
				m_nLastScoreUpdate = m_nScore;
			 }
			 
			 if (m_bEvadeBasket && PlayerPrefs.GetInt("m_nEvadeBasketSuccess") != 1) {
			
				PlayerPrefs.SetInt("m_nEvadeBasketSuccess",1);
				m_bAcmUnlock = true;
				NameACmUnlock.text = "Frying Basket Avoider";
					NameACmUnlock.transform.localPosition =new Vector3(-3.84f,10.9f,27); 
			}
			
			m_bEvadeBasket = false; 
			
			// Sets the velocity outright, so any sideways motion is dropped and every bounce is
			// the same height.
			rigidbody.velocity = new Vector3(0, 17,0);
			
			m_gScore[0].text = string.Empty + m_nScore;
			
			if (m_bNotBoostTimeforDoubleJump == true) {
				m_bNotBoostTimeforDoubleJump = false;
			}
			
			// Ground type 4 plays the crack sound instead of the jump sound.
			if (hit.collider.gameObject.GetComponent<GroundScript>().m_fGroundType != 4) {
				m_bPlaySoundJump = true;
			}
			else {
				m_bPlayCrackSound = true;
			}
			
			// Each ground is counted once through its m_bCountTypeGround flag, and only after play
			// has started. Type 0 to 4 feed the five food counters and their 100 and 1000
			// achievements.
			if (hit.collider.gameObject.GetComponent<GroundScript>().m_bCountTypeGround == false && ChicController.m_bStartTouch) {
				
				hit.collider.gameObject.GetComponent<GroundScript>().m_bCountTypeGround = true;
				
				if (hit.collider.gameObject.GetComponent<GroundScript>().m_fGroundType == 0) {
					
					m_nSumBeefGround +=1;
					PlayerPrefs.SetInt("m_nSumBeefGround",m_nSumBeefGround);
					
					if (m_nSumBeefGround >= 100 && PlayerPrefs.GetInt("m_nACMBeef100") != 1) {
						PlayerPrefs.SetInt("m_nACMBeef100",1);
						m_bAcmUnlock = true;
						NameACmUnlock.text = "Beef Bouncer";
					NameACmUnlock.transform.localPosition = new Vector3(-2.24f,10.9f,27);
					}
					if (m_nSumBeefGround >= 1000 && PlayerPrefs.GetInt("m_nACMBeef1000") != 1) {
						PlayerPrefs.SetInt("m_nACMBeef1000",1);
						m_bAcmUnlock = true;
						NameACmUnlock.text = "Super Beef Bouncer";
					NameACmUnlock.transform.localPosition =new Vector3(-3.48f,10.9f,27); 
					}
				}
				else if (hit.collider.gameObject.GetComponent<GroundScript>().m_fGroundType == 1) {
					
					
					m_nSumHotdogGround  +=1;
					PlayerPrefs.SetInt("m_nSumHotdogGround",m_nSumHotdogGround);
					
					if (m_nSumHotdogGround >= 100 && PlayerPrefs.GetInt("m_nACMHotdog100") != 1) {
						PlayerPrefs.SetInt("m_nACMHotdog100",1);
						m_bAcmUnlock = true;
						NameACmUnlock.text = "Sausage Bouncer";
					NameACmUnlock.transform.localPosition = new Vector3(-2.94f,10.9f,27);
					}
					if (m_nSumHotdogGround >= 1000 && PlayerPrefs.GetInt("m_nACMHotdog1000") != 1) {
						PlayerPrefs.SetInt("m_nACMHotdog1000",1);
						m_bAcmUnlock = true;
						NameACmUnlock.text = "Super Sausage Bouncer";
					NameACmUnlock.transform.localPosition =new Vector3(-4.18f,10.9f,27); 
					}
				}
				else if (hit.collider.gameObject.GetComponent<GroundScript>().m_fGroundType == 2) {
					
					
					m_nSumPotatoGround +=1;
					PlayerPrefs.SetInt("m_nSumPotatoGround",m_nSumPotatoGround);
					
					if (m_nSumPotatoGround >= 100 && PlayerPrefs.GetInt("m_nACMPotato100") != 1) {
						PlayerPrefs.SetInt("m_nACMPotato100",1);
						m_bAcmUnlock = true;
						NameACmUnlock.text = "Potato Bouncer";
					NameACmUnlock.transform.localPosition = new Vector3(-2.75f,10.9f,27);
					}
					if (m_nSumPotatoGround >= 1000 && PlayerPrefs.GetInt("m_nACMPotato1000") != 1) {
						PlayerPrefs.SetInt("m_nACMPotato1000",1);
						m_bAcmUnlock = true;
						NameACmUnlock.text = "Super Potato Bouncer";
					NameACmUnlock.transform.localPosition= new Vector3(-3.81f,10.9f,27); 
					}
				}
				else if (hit.collider.gameObject.GetComponent<GroundScript>().m_fGroundType == 3) {
					
					m_nSumTufuGround +=1;
					PlayerPrefs.SetInt("m_nSumTufuGround",m_nSumTufuGround);
					
					if (m_nSumTufuGround >= 100 && PlayerPrefs.GetInt("m_nACMTufu100") != 1) {
						PlayerPrefs.SetInt("m_nACMTufu100",1);
						m_bAcmUnlock = true;
						NameACmUnlock.text = "Tufu Bouncer";
					NameACmUnlock.transform.localPosition = new Vector3(-2.21f,10.9f,27);
					}
					if (m_nSumTufuGround >= 1000 && PlayerPrefs.GetInt("m_nACMTufu1000") != 1) {
						PlayerPrefs.SetInt("m_nACMTufu1000",1);
						m_bAcmUnlock = true;
						NameACmUnlock.text = "Super Tufu Bouncer";
					NameACmUnlock.transform.localPosition = new Vector3(-3.45f,10.9f,27); 
					}
				}
				else if (hit.collider.gameObject.GetComponent<GroundScript>().m_fGroundType == 4 ) {
					
					
					m_nSumBurnedGround +=1;
					PlayerPrefs.SetInt("m_nSumBurnedGround",m_nSumBurnedGround);
					
					if (m_nSumBurnedGround >= 100 && PlayerPrefs.GetInt("m_nACMBurnedGround100") != 1) {
						PlayerPrefs.SetInt("m_nACMBurnedGround100",1);
						m_bAcmUnlock = true;
						NameACmUnlock.text = "Burning Meat Bouncer";
					NameACmUnlock.transform.localPosition = new Vector3(-3.8f,10.9f,27);
					}
					if (m_nSumBurnedGround >= 1000 && PlayerPrefs.GetInt("m_nACMBurnedGround1000") != 1) {
						PlayerPrefs.SetInt("m_nACMBurnedGround1000",1);
						m_bAcmUnlock = true;
						NameACmUnlock.text = "Super Burning Meat Bouncer";
					NameACmUnlock.transform.localPosition = new Vector3(-4.86f,10.9f,27); 
					}
				}
				
				
				
			}
			
         }
		 
		 else if (hit.gameObject.tag == "GroundNotJump" && !Dead && !m_bCatched && !m_bNotJump) {
			
			m_bNotJump = true;
			m_bOnAir = false;
		 	body.renderer.material.mainTexture = emotions[2];
			 animation.Play("BeCatched",PlayMode.StopSameLayer);
			 if (hit.contacts[0].normal.x < 0) {
				rigidbody.velocity = new Vector3(-9, 0,0);
			 }
			  else {
				rigidbody.velocity = new Vector3(9, 0,0);
			 }
		}
		 else if (hit.gameObject.tag == "NotEnemy" && !Dead && !m_bCatched) {
	
			m_bEvadeBasket = false;
			if (hit.collider.gameObject.GetComponent<EnemyController>().m_fType == 3) {
				if (ChicController.m_bGetBarrierMode) {
					rigidbody.velocity = new Vector3(0, 17,0);
					m_bNotJump = false;
					
				}
				else { 
					m_bOnAir = false;
				}
				
			}
			else {
				m_bOnAir = false;
					
			}

		}
		else if (hit.gameObject.tag == "Enemy" && !Dead && !m_bCatched && EnemyCtrl.m_fType == 1) {
			
			m_bEvadeBasket = false;
			
			if (EnemyCtrl.isSpartulaForward) {
				
				m_bOnAir = false;
				iPhoneUtils.Vibrate();
				
				if (hit.contacts[0].normal.x < 0) {
					rigidbody.velocity = new Vector3(0,0,0);
			 	}
			  	else {
					rigidbody.velocity = new Vector3(20,0,0);
			 	}
				
			}
			else {
				
				iPhoneUtils.Vibrate();
				
				m_bOnAir = false;
				
				if (hit.contacts[0].normal.x < 0) {
					rigidbody.velocity = new Vector3(-20,0,0);
			 	}
			  	else {
					rigidbody.velocity = new Vector3(0,0,0);
			 	}
				
			}
			
			
		}
		
	}
		
	}
	/// <summary>
	/// Enemy and sensor triggers are ignored during boost, barrier, or isGod; Helper pickups are
	/// not.
	/// </summary>
	void OnTriggerEnter(Collider hit) {
		
		if (hit.gameObject.tag == "Enemy" && !Dead  && !ChicController.m_bGetBoostMode && !ChicController.m_bGetBarrierMode && !isGod) {
			
				
			EnemyController EnemyCtrl = null;
			if (hit.transform.parent != null) {
				EnemyCtrl = hit.transform.parent.GetComponent<EnemyController>();	
			}
			
			
			// Type 0 enemy: a catch begins unless the enemy's m_bObjUp is set.
			if (EnemyCtrl != null && EnemyCtrl.m_fType == 0) {
				
				if (!EnemyCtrl.m_bObjUp) {
					ChicController.m_bCatched = true;
				}
				
			}
			else if (EnemyCtrl != null && EnemyCtrl.m_fType == 3) {
				
				m_bEvadeBasket = false;
				
					body.renderer.material.mainTexture = emotions[2]; 
					m_bOnAir = false;
					m_bCatchedBasket = true;
					EnemyCtrl.m_bCensorBasket = true;
					rigidbody.velocity = new Vector3(0,30,0);
					
				}
			
		}
		// The basket's sensor marks a near miss; it becomes the basket-avoid achievement if the
		// chick lands on Ground before any enemy contact clears it.
		if (hit.gameObject.tag == "CensorBasket" && !Dead && !ChicController.m_bGetBoostMode && !ChicController.m_bGetBarrierMode && !isGod) {
			m_bEvadeBasket = true;
			
			EnemyController EnemyCtrl = null;
			if (hit.transform.parent != null) {
				EnemyCtrl = hit.transform.parent.GetComponent<EnemyController>();	
			}
			
			EnemyCtrl.m_bCensorBasket = true;
		}
		
		// Censor2 stops steering, unless a barrier or isGod is active.
		if (hit.gameObject.tag == "Censor2" && !ChicController.m_bGetBarrierMode && !isGod	) {
				m_fAccess = 0;
				m_bOnAir = false;

		}
		if (hit.gameObject.tag == "Helper" && !Dead && !m_bCatched  && !m_bCatchedBasket) {
			
			// Pepper pickup (type 0): during a barrier it records switch value 1. Picking a pepper
			// while boosting unlocks the double-boost achievement. Setting the boost mode resets
			// m_fBoostTime, so a second pepper restarts the 1.4π boost.
			if (hit.gameObject.GetComponent<HelperScript>().m_fType == 0) {
				if (m_bGetBarrierMode) {
					m_nSwitchPicHelper = 1;
				}
				if (m_nCheckMute == 1 && !m_bGotoTutorialbeforeStart) {
					if (m_nCheckSFX == 1) {
						SoundEffect[3].Play();	
					}
				}
				
				if (m_bGetBoostMode && PlayerPrefs.GetInt("m_nDoubleBoost") != 1) {
					PlayerPrefs.SetInt("m_nDoubleBoost",1);
					m_bAcmUnlock = true;
					NameACmUnlock.text = "Pepper Collector";
					NameACmUnlock.transform.localPosition = new Vector3(-2.9f,10.9f,27);
				}
				
				m_nSumCountGetBoost+=1;
				PlayerPrefs.SetInt("m_nSumCountGetBoost",m_nSumCountGetBoost);
				if (m_nSumCountGetBoost >= 100 && PlayerPrefs.GetInt("m_nSumCountGetBoost100") != 1) {
					PlayerPrefs.SetInt("m_nSumCountGetBoost100",1);
					m_bAcmUnlock = true;
					NameACmUnlock.text = "Hot & Spicy";
					NameACmUnlock.transform.localPosition = new Vector3(-1.83f,10.9f,27);
				}
				
				hit.gameObject.GetComponent<HelperScript>().m_bActiveBoost = true;
				if (!HelperScript.m_bGetHelper) {
					HelperScript.m_bGetHelper = true;
				}
				ChicController.m_bGetBoostMode = true;
				m_fBoostTime = 0f;
			} 
			
			// Shield pickup (type 1): during a boost it records switch value 2. It attaches the
			// barrier through SetBarria and resets m_fTimeHelper, so a second shield restarts the
			// 8 s timer.
			if (hit.gameObject.GetComponent<HelperScript>().m_fType == 1) {
				
				if (m_bGetBoostMode) {
					m_nSwitchPicHelper = 2;
				}
				
				SmokeParticle[4].transform.position = new Vector3(body.transform.position.x,body.transform.position.y,body.transform.position.z);
				if (m_bGetBarrierMode && PlayerPrefs.GetInt("m_nDoubleBarrier") != 1) {
					PlayerPrefs.SetInt("m_nDoubleBarrier",1);
					m_bAcmUnlock = true;
					NameACmUnlock.text = "Shield Collector";
					NameACmUnlock.transform.localPosition = new Vector3(-2.89f,10.9f,27);
				}
				m_nSumCountGetBarrier+=1;
				PlayerPrefs.SetInt("m_nSumCountGetBarrier",m_nSumCountGetBarrier);
				if (m_nSumCountGetBarrier >= 100 && PlayerPrefs.GetInt("m_nSumCountGetBarrier100") != 1) {
					PlayerPrefs.SetInt("m_nSumCountGetBarrier100",1);
					m_bAcmUnlock = true;
					NameACmUnlock.text = "Nine Lives Chicken";
					NameACmUnlock.transform.localPosition = new Vector3(-3.38f,10.9f,27);
				}
				
				if (!HelperScript.m_bGetHelper) {
					HelperScript.m_bGetHelper = true;
				}
				ChicController.m_bGetBarrierMode = true;
				
				hit.gameObject.GetComponent<HelperScript>().SetBarria(transform ,ChicController.m_bGetBarrierMode);
				barria = hit.transform;
				m_fTimeHelper = 0f;
			}
		}
	}
	
	/// <summary>
	/// Per-frame contact with an unprotected, free chick.
	/// </summary>
	void OnTriggerStay(Collider hit) {
		
		if (hit.gameObject.tag == "Enemy" && !Dead && !ChicController.m_bGetBoostMode && !ChicController.m_bGetBarrierMode && !ChicController.m_bCatched  && !m_bCatchedBasket && !isGod ) {
			
			
			 // Oil (type 2): the chick is snapped to the oil position with its collider made a
			 // trigger. Because x was just set to the oil x, the following check passes and the
			 // run ends on that frame.
			 if (hit.gameObject.GetComponent<EnemyController>().m_fType == 2) { 
				collider.isTrigger = true;
				rigidbody.velocity = Vector3.zero;
				transform.position = new Vector3(hit.gameObject.GetComponent<EnemyController>().m_vOilPos.x , hit.gameObject.GetComponent<EnemyController>().m_vOilPos.y , transform.position.z);
				if (transform.position.x >= hit.gameObject.GetComponent<EnemyController>().m_vOilPos.x -1.7f) {
					m_bOnAir = false;
					ChicController.Dead = true;	
				}
			}
			
			EnemyController EnemyCtrl = null;
			if (hit.transform.parent != null) {
				EnemyCtrl = hit.transform.parent.GetComponent<EnemyController>();	
			}
			
				 // Basket contact repeats the launch from OnTriggerEnter on every frame of
				 // overlap.
				 if (hit.gameObject.GetComponent<EnemyController>().m_fType == 3) {
					
					body.renderer.material.mainTexture = emotions[2]; 
					m_bOnAir = false;
					m_bCatchedBasket = true;
					EnemyCtrl.m_bCensorBasket = true;
					rigidbody.velocity = new Vector3(0,30,0);
					
				}
		}
		if (hit.gameObject.tag == "CensorBasket" && !Dead && !ChicController.m_bGetBoostMode && !ChicController.m_bGetBarrierMode && !isGod) {
			m_fCountDeaddInBasket += Time.deltaTime;
			

			
			EnemyController EnemyCtrl = null;
			if (hit.transform.parent != null) {
				EnemyCtrl = hit.transform.parent.GetComponent<EnemyController>();	
			}
			
			EnemyCtrl.m_bCensorBasket = true;
				
			
		}
		
	}
	/// <summary>
	/// Called from outside the class. With a barrier or isGod it acts like a landing: a puff, a
	/// blink, and a bounce up at 19. Otherwise, if not paused, it starts an oil death at the
	/// current position.
	/// </summary>
	public void CheckDead() {
		
		if (ChicController.m_bGetBarrierMode || isGod) {

			// Starts whichever puff is free: emitter 5 if emitter 3 is already running, or emitter
			// 3 if it is idle. If both are running, no new puff starts.
			if (m_bShowEmit && !m_bShowEmit2) {
				m_bShowEmit2 = true;
				SmokeParticle[5].transform.position = new Vector3(transform.position.x,-3.5f,-1);
			}
			if (!m_bShowEmit) {
				m_bShowEmit = true;
				SmokeParticle[3].transform.position = new Vector3(transform.position.x,-3.5f,-1);
			}
			m_nCloseEyes = Random.Range(0,2);
			m_ftimeChangeTexture = 0;
			
			m_bOnAir = false;
			rigidbody.velocity = new Vector3(0,19,0);
			animation.Play("Jumploop",PlayMode.StopSameLayer);
		}
		else if (!PauseGame.m_bIsPause){
		
			m_bCheckParticleDead = true;
			ParticleDead.transform.position = new Vector3(transform.position.x,-3.5f,-1);
		
			m_fPosXwhenDead = transform.position.x;
			m_fPosYwhenDead = transform.position.y;
			m_bDeadByOil = true;
			 
			 animation.Play("Dead",PlayMode.StopSameLayer );
			Dead = true;	
		
		}
	}
	
	/// <summary>
	/// Called from outside the class. It releases the GroundNotJump lock and restores steering, and
	/// while alive counts the jump toward the 1, 100 and 1000 achievements.
	/// </summary>
	public void CheckOilJump() {
		
		m_bNotJump = false;
		m_bOnAir = true;
		
		if (!Dead) {	
		
		m_nSumJumpOilBarrier+=1;
		PlayerPrefs.SetInt("m_nSumJumpOilBarrier",m_nSumJumpOilBarrier);
		if (m_nSumJumpOilBarrier >= 1 && PlayerPrefs.GetInt("m_nACMJumpOilBarrier1") != 1) {
			PlayerPrefs.SetInt("m_nACMJumpOilBarrier1",1);
			m_bAcmUnlock = true;
			NameACmUnlock.text = "First Time Touching";
			NameACmUnlock.transform.localPosition = new Vector3(-3.42f,10.9f,27);
		}
		if (m_nSumJumpOilBarrier >= 100 && PlayerPrefs.GetInt("m_nACMJumpOilBarrier100") != 1) {
			PlayerPrefs.SetInt("m_nACMJumpOilBarrier100",1);
			m_bAcmUnlock = true;
			NameACmUnlock.text = "Crazy Bouncer";
		NameACmUnlock.transform.localPosition = new Vector3(-2.53f,10.9f,27);
		}
		if (m_nSumJumpOilBarrier >= 1000 && PlayerPrefs.GetInt("m_nACMJumpOilBarrier1000") != 1) {
			PlayerPrefs.SetInt("m_nACMJumpOilBarrier1000",1);
			m_bAcmUnlock = true;
			NameACmUnlock.text = "Brave Chicken";
		NameACmUnlock.transform.localPosition = new Vector3(-2.53f,10.9f,27);
		}
		}
	}
	
	/// <summary>
	/// Staying against a NotEnemy at height 9 or more ends the run.
	/// </summary>
	void OnCollisionStay(Collision hit) {
		
		if (hit.gameObject.tag == "NotEnemy" && !Dead && !m_bCatched) {
			
			if (transform.position.y >= 9) {
				m_bOnAir = false;
				ChicController.Dead = true;	
			}
			
		}
		
		
	}
	
	/// <summary>
	/// Leaving Ground or NotEnemy makes the chick airborne again, and leaving GroundNotJump
	/// releases the no-jump lock; all of this is skipped while paused.
	/// </summary>
	void OnCollisionExit(Collision hit) {
		
	if (!PauseGame.m_bIsPause) {
		
		 if (hit.gameObject.tag == "Ground" && !Dead && !m_bCatched) {
			
		 	m_bOnAir = true;
		}
		else if (hit.gameObject.tag == "GroundNotJump" && !Dead && !m_bCatched && m_bNotJump) {
			m_bNotJump = false;
		}
		else if (hit.gameObject.tag == "NotEnemy" && !Dead && !m_bCatched) {

			m_bOnAir = true;
			m_bNotJump = false;
		}
	 }
		
	}
	
	/// <summary>
	/// When the app is backgrounded during play, the game is paused once. m_bSleepPause blocks
	/// repeats until Start clears it.
	/// </summary>
	void OnApplicationPause() {
		if (!Dead && ChicController.m_bStartTouch && !m_bSleepPause) {
			PauseGame.m_bIsPause = true;
			m_bSleepPause = true;
		}
	}
}
