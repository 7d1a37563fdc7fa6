/*
 * Runs the in-game pause overlay. Six UI objects in m_gObjectPause are parked at y 40 and parented
 * to the main camera in Start. They drop to fixed heights when play is paused by Escape, a sleep
 * request or a click on PauseButton, and go back up to 40 when play resumes. The static flags
 * m_bIsPause, m_bBackMenu, m_bTutorials and m_bCheckEscTutorials are shared with other scripts,
 * and ChicController's static state gates every input path. Update handles, in order, the one-time
 * start-touch move, camera parenting, keyboard, clicks and finally the banner while paused.
 */
using UnityEngine;
using System.Collections.Generic;

public class PauseGame : MonoBehaviour {

	public static bool m_bIsPause;
	public static bool m_bBackMenu;
	/// <summary>
	/// Must hold at least six objects, because indices 0 to 5 are used directly; index 0 is always
	/// placed at z -12.
	/// </summary>
	public List<GameObject> m_gObjectPause;
	public static bool m_bTutorials;
	/// <summary>
	/// Copies of the saved prefs, read once in Start. The click sound plays only when both equal 1,
	/// so a missing key, which GetInt reads as 0, keeps it silent.
	/// </summary>
	int m_nCheckSFX;
	int m_nCheckMute;
	public AudioSource SoundClick;
	/// <summary>
	/// True while the overlay objects are children of the main camera; Update checks it so that
	/// parenting changes happen once per switch rather than every frame.
	/// </summary>
	bool m_bFollowCamera;
	/// <summary>
	/// Four min/max pairs: pair 0 shifts element 1, pair 1 element 2, pair 2 element 4 and pair 3
	/// element 5, using the aspect formula in Start.
	/// </summary>
	public float[] m_fMinRange = new float[4];
	public float[] m_fMaxRange = new float[4];
	/// <summary>
	/// Latches the one-time adjustment made when ChicController.m_bStartTouch first becomes true.
	/// </summary>
	bool m_bCheckStartTouch;
	public static bool m_bCheckEscTutorials;
	
	bool m_bShowAds;
	/// <summary>
	/// Set to 2.5 or 0 by the input branches, and grown by frame time while paused on Android.
	/// </summary>
	float m_fTimeShowAds;

	void Start ()
	{
		// This y of 20 is replaced by 5.268147 once the first start touch is seen.
		transform.position = new Vector3 (transform.position.x, 20f, transform.position.z);
		m_bCheckEscTutorials = false;
		SoundClick.Stop ();
		m_nCheckSFX = PlayerPrefs.GetInt ("m_nCheckSFX");
		m_nCheckMute = PlayerPrefs.GetInt ("m_nCheckMute");

		m_bFollowCamera = true;
		
		m_bTutorials = false;
		m_bIsPause = false;

		m_gObjectPause[0].transform.position = new Vector3 (m_gObjectPause[0].transform.position.x, 40, -12);
		// The shift is ((aspect - 1.5) / 0.28) × (max - min): at aspect 1.5 it is 0, at 1.78 it is
		// the full span, and below 1.5 it moves the other way.
		m_gObjectPause[1].transform.position = new Vector3(m_gObjectPause[1].transform.position.x + (((Camera.main.aspect - 1.5f) / 0.28f) * (m_fMaxRange[0] - m_fMinRange[0])) , 40, m_gObjectPause[1].transform.position.z);
		m_gObjectPause[2].transform.position = new Vector3(m_gObjectPause[2].transform.position.x+ (((Camera.main.aspect - 1.5f) / 0.28f) * (m_fMaxRange[1] - m_fMinRange[1])), 40, m_gObjectPause[2].transform.position.z);
		m_gObjectPause[3].transform.position = new Vector3(m_gObjectPause[3].transform.position.x, 40, m_gObjectPause[3].transform.position.z);
		m_gObjectPause[4].transform.position = new Vector3(m_gObjectPause[4].transform.position.x + (((Camera.main.aspect - 1.5f) / 0.28f) * (m_fMaxRange[2] - m_fMinRange[2])), 40, m_gObjectPause[4].transform.position.z);
		m_gObjectPause[5].transform.position = new Vector3(m_gObjectPause[5].transform.position.x + (((Camera.main.aspect - 1.5f) / 0.28f) * (m_fMaxRange[3] - m_fMinRange[3])), 40, m_gObjectPause[5].transform.position.z);

		// Parenting happens after placing, so the computed world positions are kept and the
		// elements then travel with the camera.
		for(int i=0;i<6;i++){
			m_gObjectPause[i].transform.parent = Camera.main.transform;
		}
		m_bBackMenu = false;
	}
	
	void Update () 
	{

		// Runs once: element 5 is sent to y 40 and this object moves down to y 5.268147.
		if (ChicController.m_bStartTouch) {
			if(!m_bCheckStartTouch){
				m_gObjectPause[5].transform.position =new Vector3 (m_gObjectPause[5].transform.position.x,40,m_gObjectPause[5].transform.position.z);
				transform.position = new Vector3 (transform.position.x, 5.268147f, transform.position.z);
				m_bCheckStartTouch = true;
			}

		}
		
		// Tutorials detach the overlay from the camera so it stays where it is; it is reattached
		// only once tutorials end and the game is not paused.
		if (m_bFollowCamera && m_bTutorials) {
			m_gObjectPause[0].transform.parent = null;
			m_gObjectPause[1].transform.parent = null;
			m_gObjectPause[2].transform.parent = null;
			m_gObjectPause[3].transform.parent = null;
			m_gObjectPause[4].transform.parent = null;
			m_gObjectPause[5].transform.parent = null;
			m_bFollowCamera = false;
		}
		else if (!m_bTutorials && !m_bIsPause && !m_bFollowCamera) {
			m_gObjectPause[0].transform.parent = Camera.main.transform;
			m_gObjectPause[1].transform.parent = Camera.main.transform;
			m_gObjectPause[2].transform.parent = Camera.main.transform;
			m_gObjectPause[3].transform.parent = Camera.main.transform;
			m_gObjectPause[4].transform.parent = Camera.main.transform;
			m_gObjectPause[5].transform.parent = Camera.main.transform;
			m_bFollowCamera = true;
		}
		
		// The || binds loosest, so ChicController.m_bSleepPause on its own pauses regardless of
		// key, death, start touch or current pause state; the flag is cleared below so each
		// request fires once.
		if (Input.GetKeyDown (KeyCode.Escape) && !ChicController.Dead && ChicController.m_bStartTouch && !m_bIsPause || ChicController.m_bSleepPause) {
			if(m_nCheckMute == 1 && m_nCheckSFX == 1){
				SoundClick.Play ();
			}

			m_fTimeShowAds=2.5f;

			m_bIsPause = true;
			ChicController.m_bSleepPause = false;

			// Showing sets world y values, but resuming sets localPosition, so on resume elements
			// 1 to 5 go to 40 above the camera rather than to world y 40.
			m_gObjectPause[0].transform.position = new Vector3 (m_gObjectPause[0].transform.position.x, 0, -12);
			m_gObjectPause[1].transform.position = new Vector3 (m_gObjectPause[1].transform.position.x, -1.18f, m_gObjectPause[1].transform.position.z); 
			m_gObjectPause[2].transform.position = new Vector3 (m_gObjectPause[2].transform.position.x, 1.64f, m_gObjectPause[2].transform.position.z);
			m_gObjectPause[3].transform.position = new Vector3 (m_gObjectPause[3].transform.position.x, 5.98f, m_gObjectPause[3].transform.position.z);
			m_gObjectPause[4].transform.position = new Vector3 (m_gObjectPause[4].transform.position.x, 2.31f, m_gObjectPause[4].transform.position.z);
			m_gObjectPause[5].transform.position = new Vector3 (m_gObjectPause[5].transform.position.x, -1.59f, m_gObjectPause[5].transform.position.z);
		}
		else if (Input.GetKeyDown (KeyCode.Escape) && !ChicController.Dead && ChicController.m_bStartTouch && m_bIsPause && !m_bTutorials && !m_bCheckEscTutorials && !m_bBackMenu) {
			
			if(m_nCheckMute == 1 && m_nCheckSFX == 1){
				SoundClick.Play ();
			}

			m_bShowAds = false;
			m_fTimeShowAds=2.5f;

			m_bIsPause = false;
			m_gObjectPause[0].transform.position = new Vector3 (m_gObjectPause[0].transform.position.x, 40, -12);
			m_gObjectPause[1].transform.localPosition = new Vector3 (m_gObjectPause[1].transform.localPosition.x, 40, m_gObjectPause[1].transform.localPosition.z); 
			m_gObjectPause[2].transform.localPosition = new Vector3 (m_gObjectPause[2].transform.localPosition.x, 40, m_gObjectPause[2].transform.localPosition.z);
			m_gObjectPause[3].transform.localPosition = new Vector3 (m_gObjectPause[3].transform.localPosition.x, 40, m_gObjectPause[3].transform.localPosition.z);
			m_gObjectPause[4].transform.localPosition = new Vector3 (m_gObjectPause[4].transform.localPosition.x, 40, m_gObjectPause[4].transform.localPosition.z);
			m_gObjectPause[5].transform.localPosition = new Vector3 (m_gObjectPause[5].transform.localPosition.x, 40, m_gObjectPause[5].transform.localPosition.z);

		}

		// RaycastAll returns every collider under the pointer and each name is checked on its own
		// with no early exit, so overlapping buttons can all act on the same click.
		if (Input.GetMouseButtonDown (0) && !ChicController.Dead && ChicController.m_bStartTouch) {
			Ray theRay = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit[] hit = Physics.RaycastAll (theRay);
			foreach (RaycastHit hitObject  in hit) {
				if (hitObject.collider.name == "PauseButton" && !m_bIsPause) {
					if(m_nCheckMute == 1 && m_nCheckSFX == 1){
						SoundClick.Play ();
					}

					m_fTimeShowAds=2.5f;

					m_bIsPause = true;
					m_gObjectPause[0].transform.position = new Vector3 (m_gObjectPause[0].transform.position.x, 0, -12);
					m_gObjectPause[1].transform.position = new Vector3 (m_gObjectPause[1].transform.position.x,-1.18f,m_gObjectPause[1].transform.position.z); 
					m_gObjectPause[2].transform.position = new Vector3 (m_gObjectPause[2].transform.position.x, 1.64f, m_gObjectPause[2].transform.position.z);
					m_gObjectPause[3].transform.position = new Vector3 (m_gObjectPause[3].transform.position.x, 5.98f, m_gObjectPause[3].transform.position.z);
					m_gObjectPause[4].transform.position = new Vector3 (m_gObjectPause[4].transform.position.x, 2.31f, m_gObjectPause[4].transform.position.z);
					m_gObjectPause[5].transform.position = new Vector3 (m_gObjectPause[5].transform.position.x, -1.59f, m_gObjectPause[5].transform.position.z);
				}
				if (hitObject.collider.name == "Menu" && !m_bTutorials) {
					if(m_nCheckMute == 1 && m_nCheckSFX == 1){
						SoundClick.Play ();
					}
					
					m_bShowAds = false;
					m_fTimeShowAds=0f;
					// Only raises the flag; leaving for the menu is up to whoever reads
					// m_bBackMenu. From then on Resume and Escape no longer resume.
					m_bBackMenu = true;
				}

				// LoadLevel reloads the current scene; the lines after it still run in this frame
				// and set every element to y 40.
				if (hitObject.collider.name == "TryAgain" && !m_bTutorials) {
					if(m_nCheckMute == 1 && m_nCheckSFX == 1){
						SoundClick.Play ();
					}
					Application.LoadLevel (Application.loadedLevelName);
					m_gObjectPause[0].transform.position = new Vector3 (m_gObjectPause[0].transform.position.x, 40, -12);
					m_gObjectPause[1].transform.position = new Vector3 (m_gObjectPause[1].transform.position.x, 40, m_gObjectPause[1].transform.position.z); 
					m_gObjectPause[2].transform.position = new Vector3 (m_gObjectPause[2].transform.position.x, 40, m_gObjectPause[2].transform.position.z);
					m_gObjectPause[3].transform.position = new Vector3 (m_gObjectPause[3].transform.position.x, 40, m_gObjectPause[3].transform.position.z);
					m_gObjectPause[4].transform.position = new Vector3 (m_gObjectPause[4].transform.position.x, 40, m_gObjectPause[4].transform.position.z);
					m_gObjectPause[5].transform.position = new Vector3 (m_gObjectPause[5].transform.position.x, 40, m_gObjectPause[5].transform.position.z);

				}
				// Blocked once m_bBackMenu is set, so a Menu click cannot be undone here. The
				// banner is closed and any pending sleep pause is cleared before the overlay is
				// moved back up.
				if (hitObject.collider.name == "Resume" && !m_bTutorials && !m_bBackMenu) {
					
					if(m_nCheckMute == 1 && m_nCheckSFX == 1){
						SoundClick.Play ();
					}

					iADTest.CloseBanner();
					m_bShowAds = false;
					m_fTimeShowAds=2.5f;

					m_bIsPause = false;
					ChicController.m_bSleepPause = false;
					m_gObjectPause[0].transform.position = new Vector3 (m_gObjectPause[0].transform.position.x, 40, -12);
					m_gObjectPause[1].transform.localPosition = new Vector3 (m_gObjectPause[1].transform.localPosition.x, 40, m_gObjectPause[1].transform.localPosition.z);
					m_gObjectPause[2].transform.localPosition = new Vector3 (m_gObjectPause[2].transform.localPosition.x, 40, m_gObjectPause[2].transform.localPosition.z);
					m_gObjectPause[3].transform.localPosition = new Vector3 (m_gObjectPause[3].transform.localPosition.x, 40, m_gObjectPause[3].transform.localPosition.z);
					m_gObjectPause[4].transform.localPosition = new Vector3 (m_gObjectPause[4].transform.localPosition.x, 40, m_gObjectPause[4].transform.localPosition.z);
					m_gObjectPause[5].transform.localPosition = new Vector3 (m_gObjectPause[5].transform.localPosition.x, 40, m_gObjectPause[5].transform.localPosition.z);
				}
				// Ignored while the camera is below y 0; otherwise it sets m_bTutorials, which the
				// next Update uses to detach the overlay.
				if(hitObject.collider.name == "Tutorial"){
					if(Camera.main.transform.position.y >= 0f)
					{
						if(Application.platform == RuntimePlatform.Android)
						{
							m_bShowAds = false;
							
							m_fTimeShowAds=2.5f;
							
						}
						if(m_nCheckMute == 1 && m_nCheckSFX == 1){
							SoundClick.Play ();
						}
						m_bTutorials = true;
					}
				}
			}
		}

		// Only cleared here, and only once tutorials have ended, which lets Escape resume play
		// again.
		if(m_bCheckEscTutorials && !m_bTutorials){
			m_bCheckEscTutorials = false;
		}

		// The banner is requested every frame while paused; the timer advances only on Android.
		if(m_bIsPause)
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				m_fTimeShowAds += Time.deltaTime;
			}
			LunarAdmob.cur.ShowBanner();
		}
	}
}
