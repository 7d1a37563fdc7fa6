/*
 * Runs an options screen with three 0/1 flags for SFX, BGM and mute, read from PlayerPrefs at
 * start and written back only when Back is clicked, after which MainMenu loads 0.5 s later. Each
 * flag is shown by a pair in CheckStatus: the even entry sits at its visible y when the flag is 1,
 * the odd entry when it is 0, and the other one is parked at y 10. Clicks are matched by raycast
 * and collider name. A credits mode slides the option objects up 10 units and scrolls Credit;
 * leaving it slides them back, and clicks wait until that is done.
 */
using UnityEngine;
using System.Collections.Generic;

public class OptionScript : MonoBehaviour {

	public List<GameObject>CheckStatus;
	public List<GameObject>ObjectOption;
	private int m_nCheckSFX = 1;
	private int m_nCheckBGM = 1;
	private int m_nCheckMute = 1;
	public GameObject Credit;
	public AudioSource SoundClick;
	private float m_fTimeCount;
	private bool m_bTimeActive;
	private bool m_bGoToCredit;
	private bool m_bCheckMove;
	/// <summary>
	/// Resting positions of ObjectOption, captured when credits open. ObjectOption must hold
	/// exactly 13 entries, because the capture loop reads indices 0 to 12 and the slide loops index
	/// this array up to ObjectOption.Count.
	/// </summary>
	private Vector3[] SavePositionOption = new Vector3[13];
	public List<GameObject>ButtonBackOption;
	
	// Use this for initialization
	void Start () {
		// Needs at least two back buttons; both start hidden at y -3, the same place the
		// normal-mode slide returns them to.
		ButtonBackOption[0].transform.position = new Vector3 (ButtonBackOption[0].transform.position.x,-3.0f,ButtonBackOption[0].transform.position.z);
		ButtonBackOption[1].transform.position = new Vector3 (ButtonBackOption[1].transform.position.x,-3.0f,ButtonBackOption[1].transform.position.z);
		
		Credit.transform.position = new Vector3 (Credit.transform.position.x,-8.5f,Credit.transform.position.z);
		m_bGoToCredit = false;
		// A missing key defaults to 1, so a first run starts with everything on.
		m_nCheckSFX = PlayerPrefs.GetInt("m_nCheckSFX", 1);
		m_nCheckBGM = PlayerPrefs.GetInt("m_nCheckBGM", 1);
		m_nCheckMute = PlayerPrefs.GetInt("m_nCheckMute", 1);
		//CheckButtonMute
		if(m_nCheckMute == 1)
		{
			// When mute is 1, entry 4 is shown. Only otherwise is the else branch reached, and
			// there a loaded mute of 0 forces BGM and SFX to 0 for this session.
			CheckStatus[4].transform.position = new Vector3 (CheckStatus[4].transform.position.x,-1.067621f,-2.0f);
			CheckStatus[5].transform.position =  new Vector3 (CheckStatus[5].transform.position.x,10,2.0f);
		}
		else if(m_nCheckMute == 0 || (m_nCheckBGM == 0 && m_nCheckSFX == 0))
		{
			CheckStatus[4].transform.position = new Vector3 (CheckStatus[4].transform.position.x,10,2.0f);
			CheckStatus[5].transform.position =  new Vector3 (CheckStatus[5].transform.position.x,-1.067621f,-2.0f);
			m_nCheckBGM =0;
			m_nCheckSFX =0;
		}
		//CheckButtonBGM
		if(m_nCheckBGM == 1)
		{
			CheckStatus[2].transform.position = new Vector3 (CheckStatus[2].transform.position.x,1.082216f,-2.0f);
			CheckStatus[3].transform.position =  new Vector3 (CheckStatus[3].transform.position.x,10,2.0f);
		}
		else if(m_nCheckBGM == 0)
		{
			CheckStatus[2].transform.position = new Vector3 (CheckStatus[2].transform.position.x,10,2.0f);
			CheckStatus[3].transform.position =  new Vector3 (CheckStatus[3].transform.position.x,1.082216f,-2.0f);
		}
		//CheckButtonSFX
		if(m_nCheckSFX == 1)
		{
			CheckStatus[0].transform.position = new Vector3 (CheckStatus[0].transform.position.x,1.082216f,-2.0f);
			CheckStatus[1].transform.position = new Vector3 (CheckStatus[1].transform.position.x,10,2.0f);
		}
		else if(m_nCheckSFX == 0)
		{
			CheckStatus[0].transform.position = new Vector3 (CheckStatus[0].transform.position.x,10,2.0f);
			CheckStatus[1].transform.position = new Vector3 (CheckStatus[1].transform.position.x,1.082216f,-2.0f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		

		if(m_bGoToCredit == false)
		{

				// Credits mode sets this every frame, so right after leaving it this block slides
				// everything back: Credit to -8.5, the options to their saved y and the back
				// buttons to -3, each closing 1.5% of the gap per frame.
				if(m_bCheckMove == true)
				{
					Credit.transform.position = Vector3.Lerp(Credit.transform.position,new Vector3(Credit.transform.position.x,-8.5f,-2.0f),0.015f);
					for(int i = 0 ; i < ObjectOption.Count ; i++)
					{
						ObjectOption[i].transform.position = Vector3.Lerp(ObjectOption[i].transform.position,
					                                                    new Vector3(ObjectOption[i].transform.position.x,SavePositionOption[i].y
					                                                    ,ObjectOption[i].transform.position.z),0.015f); 
					}
					for(int i = 0 ; i < ButtonBackOption.Count ; i++)
					{
						ButtonBackOption[i].transform.position = Vector3.Lerp(ButtonBackOption[i].transform.position,new Vector3(ButtonBackOption[i].transform.position.x,-3.0f,-2.0f),0.015f);
					}
					// Only ObjectOption[0] is tested; once it passes, the slide stops and every
					// object stays wherever its Lerp has reached.
					if(ObjectOption[0].transform.position.y <= SavePositionOption[0].y + 0.5f)
					{
						print ("CheckMoveFalse");
						m_bCheckMove = false;
					}
				}
	
				if(m_bTimeActive == true)
				{
						// Counts 0.5 s from the Back click before loading MainMenu; other clicks
						// are still handled during that time.
						m_fTimeCount += Time.deltaTime;
						if(m_fTimeCount >= 0.5f)
						{	
								Application.LoadLevel("MainMenu");
								m_fTimeCount = 0.0f;
								m_bTimeActive = false;
						}
				}
				// Input is ignored while the return slide runs. The marker refresh below runs
				// after every click, even one whose raycast hits nothing.
				if(Input.GetMouseButtonDown(0) && m_bCheckMove == false)
				{   
	
						Ray mouseREY = Camera.main.ScreenPointToRay(Input.mousePosition);
	
						RaycastHit rayHitH;
						if(Physics.Raycast(mouseREY,out rayHitH))
						{
							print (rayHitH.collider.name);

							if(rayHitH.collider.name == "BackButton" || rayHitH.collider.name == "BackCircle")
							{
								SoundClick.Play();
								m_bTimeActive = true;
								// Only the Back path saves the flags; leaving the scene any other
								// way keeps the values that were stored before.
								PlayerPrefs.SetInt("m_nCheckSFX",m_nCheckSFX);
								PlayerPrefs.SetInt("m_nCheckBGM",m_nCheckBGM);
								PlayerPrefs.SetInt("m_nCheckMute",m_nCheckMute);
							}
							if(rayHitH.collider.name == "People" || rayHitH.collider.name == "CreditCircle")
							{
								if(m_nCheckSFX == 1)
								{
									SoundClick.Play();
								}
								// The snapshot must be taken before switching modes, because
								// credits mode moves everything relative to it.
								for(int i = 0 ; i < 13  ; i++)
								{
									SavePositionOption[i] = new Vector3 (ObjectOption[i].transform.position.x,ObjectOption[i].transform.position.y,ObjectOption[i].transform.position.z);
								}
								m_bGoToCredit = true;
							}
							if(rayHitH.collider.name == "BGMCircle" || rayHitH.collider.name == "BGMCheck" || rayHitH.collider.name == "BGMCross")
							{
								// Turning BGM back on also sets mute to 1, so the mute marker goes
								// back to its visible state.
								if(m_nCheckBGM == 1)
								{
									SoundClick.Play();
									m_nCheckBGM = 0;
								}
								else if(m_nCheckBGM == 0)
								{
									SoundClick.Play();
									m_nCheckBGM = 1;
									m_nCheckMute = 1;
								}
							}
							if(rayHitH.collider.name == "SFXCircle" || rayHitH.collider.name == "SFXCheck" || rayHitH.collider.name == "SFXCross")
							{
								if(m_nCheckSFX == 1)
								{
									SoundClick.Play();
									m_nCheckSFX = 0;
								}
								else if(m_nCheckSFX == 0)
								{
									SoundClick.Play();
									m_nCheckSFX = 1;
									m_nCheckMute = 1;
								}
							}
							if(rayHitH.collider.name == "MuteCircle" || rayHitH.collider.name == "MuteOn" || rayHitH.collider.name == "MuteOFF")
							{
								// Muting sets BGM and SFX to 0 and plays no click. Unmuting sets
								// only the mute flag, so BGM and SFX stay at 0 until each is
								// turned on.
								if(m_nCheckMute == 1)
								{
									m_nCheckMute = 0;
									m_nCheckBGM = 0;
									m_nCheckSFX = 0;
								}
								else if(m_nCheckMute == 0)
								{
									SoundClick.Play();
									m_nCheckMute = 1;
								}
							}
							
						}
						//CheckMute
						if(m_nCheckMute == 1)
						{
							// Same placement as in Start, except that a mute of 0 no longer forces
							// BGM and SFX to 0 here.
							CheckStatus[4].transform.position = new Vector3 (CheckStatus[4].transform.position.x,-1.067621f,-2.0f);
							CheckStatus[5].transform.position =  new Vector3 (CheckStatus[5].transform.position.x,10,2.0f);
						}
						else if(m_nCheckMute == 0 || (m_nCheckBGM == 0 && m_nCheckSFX == 0))
						{
							CheckStatus[4].transform.position = new Vector3 (CheckStatus[4].transform.position.x,10,2.0f);
							CheckStatus[5].transform.position =  new Vector3 (CheckStatus[5].transform.position.x,-1.067621f,-2.0f);
						}
						//CheckButtonBGM
						if(m_nCheckBGM == 1)
						{
							CheckStatus[2].transform.position = new Vector3 (CheckStatus[2].transform.position.x,1.082216f,-2.0f);
							CheckStatus[3].transform.position =  new Vector3 (CheckStatus[3].transform.position.x,10,2.0f);
						}
						else if(m_nCheckBGM == 0)
						{
							CheckStatus[2].transform.position = new Vector3 (CheckStatus[2].transform.position.x,10,2.0f);
							CheckStatus[3].transform.position =  new Vector3 (CheckStatus[3].transform.position.x,1.082216f,-2.0f);
						}
						//CheckButtonSFX
						if(m_nCheckSFX == 1)
						{
							CheckStatus[0].transform.position = new Vector3 (CheckStatus[0].transform.position.x,1.082216f,-2.0f);
							CheckStatus[1].transform.position = new Vector3 (CheckStatus[1].transform.position.x,10,2.0f);
						}
						else if(m_nCheckSFX == 0)
						{
							CheckStatus[0].transform.position = new Vector3 (CheckStatus[0].transform.position.x,10,2.0f);
							CheckStatus[1].transform.position = new Vector3 (CheckStatus[1].transform.position.x,1.082216f,-2.0f);
						}
				}
			}
		else
		{
			// Kept true on every frame here, so the normal-mode branch runs the return slide once
			// m_bGoToCredit is cleared.
			m_bCheckMove = true;
			for(int i = 0 ; i < ObjectOption.Count ; i++)
			{
				// The options head for 10 units above their saved y, while the back buttons ease
				// toward -1.8 more slowly, at 0.5% per frame.
				ObjectOption[i].transform.position = Vector3.Lerp(ObjectOption[i].transform.position,
			                                                 new Vector3(ObjectOption[i].transform.position.x,SavePositionOption[i].y
			                                                             +10.0f,ObjectOption[i].transform.position.z),0.015f); 
			}
			for(int i = 0 ; i < ButtonBackOption.Count ; i++)
			{
				ButtonBackOption[i].transform.position = Vector3.Lerp(ButtonBackOption[i].transform.position,new Vector3(ButtonBackOption[i].transform.position.x,-1.8f,-2.0f),0.005f);
			}
			// Credit rises 0.7 units per second, so the 17-unit climb from -8.5 to 8.5 takes about
			// 24 s before it wraps back to the bottom.
			Credit.transform.position = new Vector3(Credit.transform.position.x,Credit.transform.position.y + Time.deltaTime*0.7f,Credit.transform.position.z);
			if(Credit.transform.position.y >= 8.5f)
			{
				Credit.transform.position = new Vector3 (Credit.transform.position.x,-8.5f,Credit.transform.position.z);
			}
			if(Input.GetMouseButtonDown(0))
			{   
				
				Ray mouseREY = Camera.main.ScreenPointToRay(Input.mousePosition);
				
				RaycastHit rayHitH;
				if(Physics.Raycast(mouseREY,out rayHitH))
				{
					print (rayHitH.collider.name);
					
					// In credits mode only the two back buttons respond.
					if(rayHitH.collider.name == "BackOption1" || rayHitH.collider.name == "BackOption2")
					{
						if(m_nCheckSFX == 1)
						{
							SoundClick.Play();	
						}
						for(int i = 0 ; i < 13  ; i++)
						{
							// Lowering each saved y by 0.5 makes the stop test in normal mode fire
							// when ObjectOption[0] is back at its original y. With an original y
							// of 2, the target becomes 1.5 and the threshold becomes 1.5 + 0.5 =
							// 2.
							SavePositionOption[i] = new Vector3 (SavePositionOption[i].x,SavePositionOption[i].y - 0.5f,SavePositionOption[i].z);
						}
						m_bGoToCredit = false;					
					}
				}
			}
		}
	}
}
