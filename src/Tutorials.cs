/*
 * Runs a tutorial slideshow that sits below the play area at y = -90 and has pages 0 to 3. Start
 * scales the pictures on narrow screens and lays them out 50 units apart, with button x positions
 * shifted by the screen aspect. Each frame while PauseGame or ChicController asks for the
 * tutorial, Update parents the buttons to the main camera once the camera has come down, slides
 * the pictures toward the current page and handles Escape and clicks on Next, Back and BackPause.
 * Leaving clears those flags, sets CameraGameplay's flag, unparents the buttons and resets the
 * layout and the shared static page index.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tutorials : MonoBehaviour {
	
	//object for Tutorials
	//Picture
	public List<GameObject> Picture;
	//button
	public List<GameObject> Button;
	
	//range for button position by screen aspect
	public  float[] m_fMinRange= new float[4];
	/// <summary>
	/// For each button, the gap between max and min is scaled by (aspect - 1.5) / 0.28 and added to
	/// its base x. Index 0 is Back, 1 Next, 2 tutor and 3 quit.
	/// </summary>
	public  float[] m_fMaxRange= new float[4];
	
	//count picture in tutorials
	public static int m_nCountPic;
	//check for parent camera
	public bool m_bSetParentCamera;
	
	//check sound SFX Mute
	private int m_nCheckSFX;
	/// <summary>
	/// Both values come from PlayerPrefs, and the click sound plays only when both equal 1. A key
	/// that was never saved reads as 0, so there is no sound.
	/// </summary>
	private int m_nCheckMute;
	
	//sound when click button
	public AudioSource SoundClick;
	
	//check for button next and back wont locked when back to pause menu
	private bool m_bParentButtonBack;
	private bool m_bParentButtonNext;
	
	//value when change resolution in tuor
	private float Offset;
	/// <summary>
	/// ratio is taken once in Start, but the button formulas read Camera.main.aspect again each
	/// time they run.
	/// </summary>
	private float ratio;

	// Use this for initialization
	void Start () {	
		// Both sides are cast to float so the division isn't done in integers.
		ratio = (float)Screen.width/(float)Screen.height;
		SoundClick.Stop();
		//m_nCountPic
		m_nCountPic = 0;
		
		//read sound settings
		m_nCheckSFX = PlayerPrefs.GetInt("m_nCheckSFX");
		m_nCheckMute = PlayerPrefs.GetInt("m_nCheckMute");
		
	  // Below 1.4 (for example 4:3 = 1.333), the first four pictures get explicit scales; wider
	  // screens keep their Inspector scale. The list must hold at least four pictures.
	  if(ratio < 1.4f)
	   {
			//scale for picture
			Picture[0].transform.localScale = new Vector3(2.580f, 1.680f, 1.68f);
			Picture[1].transform.localScale = new Vector3(2.580f, 1.720f-0.220f, 1.72f);
			Picture[2].transform.localScale = new Vector3(2.720f, 2.050f, 2.050f);
			Picture[3].transform.localScale = new Vector3(2.840f, 1.930f, 1.930f);
	   }
		//Picture
		for(int i = 0;i < Picture.Count; i++)
		{
			// Picture i starts at x = 50 * i, so picture 2 sits at x = 100 and only picture 0
			// starts at x = 0.
			Picture[i].transform.localPosition = new Vector3((float)i*50, -90.0f, 0.0f);
		}
		
		//Button Back
		Button[0].transform.localPosition = new Vector3(0,-90.0f,-16.93f);
		//Button Back and Next
		if(ratio < 1.4f)
		{
			Button[1].transform.localPosition = new Vector3(-8f, -90.0f, 0.0f);
			Button[2].transform.localPosition = new Vector3(8.0f, -90.0f, 0.0f);
		}
		else if(ratio >= 1.4f)
		{
			// Worked example: at aspect 1.78, (1.78 - 1.5) / 0.28 = 1, so Back gets the full range
			// gap added to -9.41. At aspect 1.5 the offset is 0 and x stays -9.41.
			Button[1].transform.localPosition = new Vector3((-9.41f) + (Camera.main.aspect -1.5f)/0.28f*(m_fMaxRange[0] - m_fMinRange[0]), -90.0f, 0.0f);
			Button[2].transform.localPosition = new Vector3(9.480f + (Camera.main.aspect -1.5f)/0.28f*(m_fMaxRange[1] - m_fMinRange[1]), -90.0f, 0.0f);
		}
		//Button tutor
		Button[3].transform.localPosition = new Vector3(-8.5f + (Camera.main.aspect -1.5f)/0.28f*(m_fMaxRange[2] - m_fMinRange[2]), -95.27f , 0.0f);
		//Button quit
		Button[4].transform.localPosition = new Vector3(6.411402f, -84.8f, 0.0f);
		//Button Back to Pause
		Button[5].transform.localPosition = new Vector3(8.420000f, -96.65f, 0.0f);
	}
	// Update is called once per frame
	void Update () {
		//see tutorils
		if(PauseGame.m_bTutorials || ChicController.m_bGotoTutorialbeforeStart)
		{
			//set the parent to gameobject Camera
			if(Camera.main.transform.localPosition.y <= -90.0f && !m_bSetParentCamera)
			{
				// This runs once per visit, guarded by m_bSetParentCamera, after the camera
				// reaches y <= -90. From then on the buttons move with the camera.
				Button[0].transform.parent = Camera.main.transform;
				Button[1].transform.parent = Camera.main.transform;
				Button[2].transform.parent = Camera.main.transform;
				Button[3].transform.parent = Camera.main.transform;
				Button[4].transform.parent = Camera.main.transform;
				Button[5].transform.parent = Camera.main.transform;
				m_bSetParentCamera = true;
			}
		   // On each page the current picture eases toward x = 0, the previous one toward -50 and
		   // the next toward 50. Each frame covers 8 * deltaTime of the remaining distance, about
		   // 13% at 60 fps. Page 0 also pushes Back out to x = -30.
		   if(m_nCountPic == 0)
		   {
				Button[1].transform.localPosition = new Vector3(-30, Button[1].transform.localPosition.y, Button[1].transform.localPosition.z);
				Picture[0].transform.localPosition = Vector3.Lerp(Picture[0].transform.localPosition, new Vector3(0.0f, -90.0f, 0.0f), 8 * Time.deltaTime);
				Picture[1].transform.localPosition = Vector3.Lerp(Picture[1].transform.localPosition, new Vector3(50.0f, -90.0f, 0.0f), 8 * Time.deltaTime);
		   }
		   else if(m_nCountPic == 1)
		   {
				Picture[0].transform.localPosition = Vector3.Lerp(Picture[0].transform.localPosition, new Vector3(-50.0f, -90.0f, 0.0f), 8 * Time.deltaTime);
				Picture[1].transform.localPosition = Vector3.Lerp(Picture[1].transform.localPosition, new Vector3(0.0f, -90.0f, 0.0f), 8 * Time.deltaTime);
				Picture[2].transform.localPosition = Vector3.Lerp(Picture[2].transform.localPosition, new Vector3(50.0f, -90.0f, 0.0f), 8 * Time.deltaTime);
		   }
		   else if(m_nCountPic == 2)
		   {
				Picture[1].transform.localPosition = Vector3.Lerp(Picture[1].transform.localPosition, new Vector3(-50.0f, -90.0f, 0.0f), 8 * Time.deltaTime);
				Picture[2].transform.localPosition = Vector3.Lerp(Picture[2].transform.localPosition, new Vector3(0.0f, -90.0f, 0.0f), 8 * Time.deltaTime);
				Picture[3].transform.localPosition = Vector3.Lerp(Picture[3].transform.localPosition, new Vector3(50.0f, -90.0f, 0.0f), 8 * Time.deltaTime);
		   }
		   else if(m_nCountPic == 3)
		   {
				// On the last page Next is pushed out to x = 150.
				Button[2].transform.localPosition = new Vector3(150, Button[2].transform.localPosition.y, Button[2].transform.localPosition.z);
				Picture[2].transform.localPosition = Vector3.Lerp(Picture[2].transform.localPosition, new Vector3(-50.0f, -90.0f, 0.0f), 8 * Time.deltaTime);
				Picture[3].transform.localPosition = Vector3.Lerp(Picture[3].transform.localPosition, new Vector3(0.0f, -90.0f, 0.0f), 8 * Time.deltaTime);
		   }
			//If Escape Key Pressed
			if(Input.GetKeyDown(KeyCode.Escape))            
			{
					// The sound plays only when both saved settings are 1.
					if(m_nCheckMute == 1 && m_nCheckSFX == 1)
					{
						SoundClick.Play();
					}
					// Clearing these flags stops Update from running the tutorial block on later
					// frames.
					PauseGame.m_bCheckEscTutorials = true; 
					PauseGame.m_bTutorials = false; 
					ChicController.m_bGotoTutorialbeforeStart = false; 
					CameraGameplay.m_bCheckCameraFirst = true;  
					m_bSetParentCamera = false;
					// With no parent, localPosition is the world position, so the resets below
					// place the buttons in world space again.
					Button[0].transform.parent = null;
					Button[1].transform.parent = null;
					Button[2].transform.parent = null;
					Button[3].transform.parent = null;
					Button[4].transform.parent = null;
					Button[5].transform.parent = null;
					//set the button
		            //for tutorials
					Button[0].transform.localPosition = new Vector3(0, -90.0f, -16.93f);
					if(ratio < 1.4f)
					{
						Button[2].transform.localPosition = new Vector3(8.0f, -90.0f, 0.0f);
					}
					else if(ratio >= 1.4f)
					{
						Button[2].transform.localPosition = new Vector3(9.480f + (Camera.main.aspect -1.5f)/0.28f*(m_fMaxRange[1] - m_fMinRange[1]), -90.0f, 0.0f);
					}
					//Button tutor
					Button[3].transform.localPosition = new Vector3(-8.5f + (Camera.main.aspect -1.5f)/0.28f*(m_fMaxRange[2] - m_fMinRange[2]), -95.27f, 0.0f);
					//Button quit
					Button[4].transform.localPosition = new Vector3(-6.69f + (Camera.main.aspect -1.5f)/0.28f*(m_fMaxRange[3] - m_fMinRange[3]), -83.890000f, 0.0f);
					//Button Back to Pause
					Button[5].transform.localPosition = new Vector3(8.42f, -96.65f, 0.0f);
					//for picture
					//PICTURE
					for(int i = 0;i < Picture.Count; i++)
					{
						Picture[i].transform.localPosition = new Vector3((float)i*50, -90.0f, 0.0f);
					}
					// Going back to page 0 makes the next visit start from the first picture.
					m_nCountPic = 0;
			}

		  // RaycastAll returns every collider along the click ray, and each one is checked by
		  // name.
		  if (Input.GetMouseButtonDown(0))
		  {
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit[] hits = Physics.RaycastAll(ray );
				foreach(RaycastHit hit in hits)                
				{
					//Next button
				    if(hit.collider.name == "Next" && m_nCountPic != 3)
					{
						if(m_nCheckMute == 1 && m_nCheckSFX == 1)
						{
							SoundClick.Play();
						}
						//show button back when leaving first tutorials
						if(m_nCountPic == 0)
						{
							// Leaving page 0 brings Back in from x = -30 to its Start x, using the
							// same aspect rule. y and z are kept.
							if(ratio < 1.4f)
							{
								Button[1].transform.localPosition = new Vector3(-8.0f, Button[1].transform.localPosition.y, Button[1].transform.localPosition.z);
							}
							else if(ratio >= 1.4f)
							{
								Button[1].transform.localPosition = new Vector3((-9.41f) + (Camera.main.aspect -1.5f)/0.28f*(m_fMaxRange[0] - m_fMinRange[0]), Button[1].transform.localPosition.y, Button[1].transform.localPosition.z);
							}
						}
						// The != 3 guard keeps the page at 3 or less.
						m_nCountPic++;
					}
					
					//back button
				    else if(hit.collider.name == "Back" && m_nCountPic != 0)
					{
						if(m_nCheckMute == 1 && m_nCheckSFX == 1)
						{
							SoundClick.Play();
						}
						//show button next when leaving last tutorials
						if(m_nCountPic == 3)
						{
							// Leaving page 3 brings Next in from x = 150 to its Start x.
							if(ratio < 1.4f)
							{
								Button[2].transform.localPosition = new Vector3(8.0f, Button[2].transform.localPosition.y, Button[2].transform.localPosition.z);
							}
							else if(ratio >= 1.4f)
							{
								Button[2].transform.localPosition = new Vector3(9.480f + (Camera.main.aspect -1.5f)/0.28f*(m_fMaxRange[1] - m_fMinRange[1]), Button[2].transform.localPosition.y, Button[2].transform.localPosition.z);
							}
						}
						// The != 0 guard keeps the page at 0 or more.
						m_nCountPic--;
					}
					
					//back to pause
					else if(hit.collider.name == "BackPause")
					{
						
						// Unlike Escape, this path doesn't set PauseGame.m_bCheckEscTutorials.
						if(m_nCheckMute == 1 && m_nCheckSFX == 1)
						{
							SoundClick.Play();
						}
						PauseGame.m_bTutorials = false; 
						ChicController.m_bGotoTutorialbeforeStart = false;
						m_bSetParentCamera = false;
						CameraGameplay.m_bCheckCameraFirst = true;
						Button[0].transform.parent = null;
						Button[1].transform.parent = null;
						Button[2].transform.parent = null;
						Button[3].transform.parent = null;
						Button[4].transform.parent = null;
						Button[5].transform.parent = null;
						Button[0].transform.localPosition = new Vector3(0, -90.0f, -16.93f);
						if(ratio < 1.4f)
						{
							Button[2].transform.localPosition = new Vector3(8.0f, -90.0f, 0.0f);
						}
						else if(ratio >= 1.4f)
						{
							Button[2].transform.localPosition = new Vector3(9.480f + (Camera.main.aspect -1.5f)/0.28f*(m_fMaxRange[1] - m_fMinRange[1]), -90, 0.0f);
						}
						//Button tutor
						Button[3].transform.localPosition = new Vector3(-8.5f + (Camera.main.aspect -1.5f)/0.28f*(m_fMaxRange[2] - m_fMinRange[2]), -95.27f, 0.0f);
						//Button quit
						Button[4].transform.localPosition = new Vector3(-6.69f + (Camera.main.aspect -1.5f)/0.28f*(m_fMaxRange[3] - m_fMinRange[3]), -83.890000f, 0.0f);
						//Button Back to Pause
						Button[5].transform.localPosition = new Vector3(8.420000f, -96.65f, 0.0f);
						//for picture
						//PICTURE
						for(int i = 0;i < Picture.Count; i++)
						{
							// Pictures jump back to their Start layout without easing.
							Picture[i].transform.localPosition = new Vector3((float)i*50, -90.0f, 0.0f);
						}
						m_nCountPic = 0;
					}
				}

		   }
			
		}
	}
}
