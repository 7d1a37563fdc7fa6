/*
 * Runs a floor block that FloorController activates through SetType and that bobs vertically while
 * its active value is exactly 1. Once the player leaves contact, the block breaks: the body drops,
 * its three children fall and spread apart, and after one second it resets and reports back. It is
 * also reported back once the camera is more than 25 units past it. At level 3 and above, the bob
 * range is widened by a random amount tied to the level. Reporting back always sends type, count
 * and an active value of 0 to FloorController's GetType.
 */
using UnityEngine;

public class BurnGroundScript : GroundScript {
	
	public GameObject ChildLeft, ChildCen, ChildRight;
	
	public bool m_bDestroyBurnBlock;
	
	private float m_fTime;
	

	
	// Use this for initialization
	void Start () 
	{
		// The type is taken from FloorGenerator's static value at spawn, and -2 is the middle of
		// the low-level bob range.
		m_fGroundType = FloorGenerator.m_fSendType;
		m_fObjFall = -2.0f;
	}
	
	protected override void Update () 
	{
		if(!PauseGame.m_bIsPause)
		{
			// The level is read every frame, so a block in use switches bob rules as soon as the
			// level reaches 3.
			CheckLevel = FloorGenerator.Level;

			if(m_fActiveLoop == 1.0f)
			{
				if(CheckLevel < 3)
				{

					if(!m_bDestroyBurnBlock)
					{
						// Y is set directly from m_fObjFall, so the bob height is absolute and not
						// relative to where the block was placed.
						transform.position = new Vector3( transform.position.x, m_fObjFall, transform.position.z);

						// m_fObjFall moves half a unit per second, so a swing between -2.1 and
						// -1.9 takes about 0.4 s.
						if(m_fObjFall <= -2.1f)
						{
							m_bObjUp = true;
						}
						else if(m_fObjFall >= -1.9f)
						{
							m_bObjUp = false;
						}
					}
					else
					{
						
						// m_fTime times the break. After 1 s the body has dropped about 4 units
						// and the side children have each moved about 1 unit outward.
						m_fTime += Time.deltaTime;
						
						transform.position = new Vector3( transform.position.x, transform.position.y - (Time.deltaTime*4), transform.position.z);
						
						ChildLeft.transform.position = new Vector3(ChildLeft.transform.position.x - (Time.deltaTime),
						                                           ChildLeft.transform.position.y - (Time.deltaTime*4), 
						                                           ChildLeft.transform.position.z);		
						
						ChildCen.transform.position = new Vector3(ChildCen.transform.position.x, 
						                                          ChildCen.transform.position.y - (Time.deltaTime*4), 
						                                          ChildCen.transform.position.z);		
						
						ChildRight.transform.position = new Vector3(ChildRight.transform.position.x + (Time.deltaTime), 
						                                            ChildRight.transform.position.y - (Time.deltaTime*4), 
						                                            ChildRight.transform.position.z);
						 
						
						if(m_fTime >= 1.0f)
						{
							// The block is set inactive before it reports, so the vector sends z 0
							// and Update stops moving it.
							m_fActiveLoop = 0.0f;
							
							// Reset position for next use
							ChildLeft.transform.localPosition = new Vector3(-1.417f, -0.007f, 0.0f);
							ChildCen.transform.localPosition = new Vector3(-0.113f, -0.007f, 0.0f);
							ChildRight.transform.localPosition = new Vector3(1.242f, -0.007f, 0.0f);

							GameObject.Find("FloorController").
							SendMessage("GetType", new Vector3(m_fGroundType, 
							                                   m_fCountGround, 
							                                   m_fActiveLoop));
							
							m_fTime = 0.0f;
							
							m_bDestroyBurnBlock = false;

						}							
					}
					
					// This step still runs during a break, when position ignores m_fObjFall, so a
					// reused block reappears wherever m_fObjFall has reached.
					if(m_bObjUp)
					{
						objectMove = Time.deltaTime /2.0f;	
						m_fObjFall += objectMove;
					}
					else if(!m_bObjUp)
					{
						objectMove = -Time.deltaTime /2.0f;
						m_fObjFall += objectMove;
					}

					if( Camera.main.transform.position.x - transform.position.x > 25)
					{
						// The block is handed back only after ChicController.m_bStartTouch is set.
						// Until then it keeps bobbing behind the camera.
						if (ChicController.m_bStartTouch){
							
							m_fActiveLoop = 0.0f;
							
							GameObject.Find("FloorController").
							SendMessage("GetType", new Vector3(m_fGroundType, 
							                                   m_fCountGround, 
							                                   m_fActiveLoop));
							
						}
					}
				}
				



				else if(CheckLevel >= 3)
				{

					if(!m_bRandomPlus)
					{
						// Example: at level 4, m_fRangeUp falls in 0 to 0.5. A value of 0.3 gives
						// bounds of -2.3 and -1.55. It is picked once and kept while m_bRandomPlus
						// stays set.
						m_fRangeUp = Random.Range(0.0f, CheckLevel/8.0f);
						m_bRandomPlus = true;
					}

					if(!m_bDestroyBurnBlock)
					{
						transform.position = new Vector3( transform.position.x, m_fObjFall, transform.position.z);
						
						if(m_fObjFall <= -2.0f - m_fRangeUp)
						{
							m_bObjUp = true;
						}
						else if(m_fObjFall >= -1.85f + m_fRangeUp)
						{
							m_bObjUp = false;
						}
					}
					else
					{
						
						m_fTime += Time.deltaTime;
						transform.position = new Vector3( transform.position.x, transform.position.y - (Time.deltaTime*4), transform.position.z);
						
						ChildLeft.transform.position = new Vector3(ChildLeft.transform.position.x - (Time.deltaTime),
						                                           ChildLeft.transform.position.y - (Time.deltaTime*4), 
						                                           ChildLeft.transform.position.z);
																				
						ChildCen.transform.position = new Vector3(ChildCen.transform.position.x, 
						                                          ChildCen.transform.position.y - (Time.deltaTime*4), 
						                                          ChildCen.transform.position.z);
						
						ChildRight.transform.position = new Vector3(ChildRight.transform.position.x + (Time.deltaTime), 
						                                            ChildRight.transform.position.y - (Time.deltaTime*4), 
						                                            ChildRight.transform.position.z);
												
						
						if(m_fTime >= 1.0f)
						{
							m_fActiveLoop = 0.0f;

							GameObject.Find("FloorController").
							SendMessage("GetType", new Vector3(m_fGroundType, 
							                                   m_fCountGround, 
							                                   m_fActiveLoop));
								
							// Reset position for next use
							ChildLeft.transform.localPosition = new Vector3(-1.417f, -0.007f, 0.0f);
							ChildCen.transform.localPosition = new Vector3(-0.113f, -0.007f, 0.0f);
							ChildRight.transform.localPosition = new Vector3(1.242f, -0.007f, 0.0f);
								
							m_fTime = 0.0f;
							
							m_bDestroyBurnBlock = false;
							
						}							
					}
					
					if( Camera.main.transform.position.x - transform.position.x > 25)
					{
						if (ChicController.m_bStartTouch){
							
							m_fActiveLoop = 0.0f;
							
							GameObject.Find("FloorController").
							SendMessage("GetType", new Vector3(m_fGroundType, 
							                                   m_fCountGround, 
							                                   m_fActiveLoop));
							
						}
					}
					
					if(m_bObjUp)
					{
						objectMove = Time.deltaTime /2.0f;	
						m_fObjFall += objectMove;
					}
					else if(!m_bObjUp)
					{
						objectMove = -Time.deltaTime /2.0f;
						m_fObjFall += objectMove;
					}
				}
			}
		}
	}

	/// <summary>
	/// Breaking starts when the player leaves the block, not when the player lands on it. It is
	/// ignored while the game is paused.
	/// </summary>
	void OnCollisionExit(Collision hit)
	{
		if(!PauseGame.m_bIsPause)
		{
			if(hit.gameObject.tag == "Player")
			{
				m_bDestroyBurnBlock = true;

			}
		}
	}

	/// <summary>
	/// This is FloorController's entry point. A z of exactly 1 starts bobbing, and Data.y is echoed
	/// back unchanged in later reports.
	/// </summary>
	void SetType(Vector3 Data)
	{
		m_fGroundType = Data.x;			// Get Type
		m_fCountGround = Data.y;		// Get Count
		m_fActiveLoop = Data.z;
		// A block handed back mid-break, 25 units behind the camera, comes back whole too.
		m_fTime = 0.0f;
		m_bDestroyBurnBlock = false;
		ChildLeft.transform.localPosition = new Vector3(-1.417f, -0.007f, 0.0f);
		ChildCen.transform.localPosition = new Vector3(-0.113f, -0.007f, 0.0f);
		ChildRight.transform.localPosition = new Vector3(1.242f, -0.007f, 0.0f);
	}
}
