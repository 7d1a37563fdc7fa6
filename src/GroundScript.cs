/*
 * Moves a floor piece each frame once it is marked active. Below level 3 it bobs up and down in a
 * fixed band. From level 3 it either bobs in a randomly widened band or slides sideways. After the
 * chick-touch flag is set, it bounces along a curve around its saved height. SetType delivers its
 * type, count and active flag packed in a Vector3, and SetSlide delivers its slide settings. When
 * the main camera is more than 25 units past it, the piece clears its active flag and sends a
 * GetType message to the FloorController object. Nothing moves while PauseGame.m_bIsPause is true.
 */
using UnityEngine;

public class GroundScript : MonoBehaviour {

	public AnimationCurve curve;
	public float fallingTime;
	public float floatingDelay;
	public float floatingTime = 0.05f;
	protected float floatingForce = 1.0f;
	protected float contactForce = 1.0f;
	protected bool floated;
	protected float CheckLevel;
	public int floorNumber;
	public float m_fObjFall;
	protected bool m_bFalled;
	protected bool m_bObjUp;
	/// <summary>
	/// Baseline height that the touch bounce is added to; it is copied from the bob height on every
	/// untouched frame.
	/// </summary>
	protected float m_fSavePosY = 1.2f;
	protected float m_fDecreasePosY = 1.0f;
	protected float m_fRangeUp;
	protected bool m_bRandomPlus;
	public float objectMove;
	/// <summary>
	/// Phase fed to the bounce curve; during one bounce it runs from PI to 2*PI, then resets to PI.
	/// </summary>
	protected float m_fTimeChickTouch;
	public bool m_bChickTouch;
	public float m_fSinGraphtest;
	public float m_fGroundType;
	protected float m_fCountGround;
	protected float m_fActiveLoop;
	public float m_fNowScore;
	public float m_fDataSlide;
	public float m_fRangeSlide;
	public float m_fStartSlide;
	public bool m_bCountTypeGround;
	
	void Start () 
	{
		// Starting the phase at PI matches the value it is reset to after each bounce.
		m_fTimeChickTouch = Mathf.PI;
		// The type is read from the generator's static field at spawn; SetType can overwrite it
		// later.
		m_fGroundType = FloorGenerator.m_fSendType;

		// Starting height, inside the -2.2 to -1.5 bob band used below level 3.
		m_fObjFall = -2.0f;

		floatingDelay = floatingTime;

		m_fSinGraphtest = ScriptSinGraph.sinLength(m_fTimeChickTouch, -1.0f, 1.0f);
	}
	
	protected virtual void Update ()
	{
		if(PauseGame.m_bIsPause == false)
		{
			CheckLevel = FloorGenerator.Level;
		
			// Only a piece whose active flag SetType has set to exactly 1 moves; a recycled piece
			// sits idle at 0.
			if(m_fActiveLoop == 1.0f)
			{
				if(CheckLevel < 3.0f)
				{
					if(m_bChickTouch == false)
					{
						transform.position = new Vector3 (transform.position.x, m_fObjFall, transform.position.z);
						
						// The direction flips only at the band edges, so between them the piece
						// keeps going the way it was; from -2.0 it keeps falling to -2.2, then
						// climbs to -1.5.
						if (m_fObjFall <= -2.2f) 
						{
							m_bObjUp = true;
						} 
						
						else if (m_fObjFall >= -1.5) 
						{
							m_bObjUp = false;
						}
						
						if(m_bObjUp == true)
						{
							// At half a unit per second, one pass across the 0.7-unit band takes
							// about 1.4 seconds.
							objectMove = Time.deltaTime/2;
							m_fObjFall += objectMove;
							m_fSavePosY = m_fObjFall;
							m_fDecreasePosY = m_fSavePosY - 0.5f;
						}
						
						else if(m_bObjUp == false)
						{
							objectMove = -Time.deltaTime/2;
							m_fObjFall += objectMove;
							m_fSavePosY = m_fObjFall;
							m_fDecreasePosY = m_fSavePosY - 0.5f;
						}
					}
					
					else if(m_bChickTouch == true)
					{
						// While touched, the height is the saved baseline plus the curve value at
						// the current phase, so the bob pauses and the bounce is drawn around
						// where it stopped.
						m_fSinGraphtest = ScriptSinGraph.sinLength(m_fTimeChickTouch, -1.0f, 1.0f);
						transform.position = new Vector3 (transform.position.x, m_fSavePosY + m_fSinGraphtest, transform.position.z);
						
						// At 4 radians per second the phase covers PI in about 0.79 seconds, the
						// length of one bounce.
						m_fTimeChickTouch += Time.deltaTime * 4;
						
						if(m_fTimeChickTouch >= (Mathf.PI*2))
						{
							m_bChickTouch = false;
							m_fTimeChickTouch = Mathf.PI;
						}
					}
					
					// Recycling here also waits for ChicController.m_bStartTouch; the level 3 bob
					// branch below does not.
					if(Camera.main.transform.position.x - transform.position.x > 25.0f && ChicController.m_bStartTouch == true)
					{
						m_bCountTypeGround = false;
						m_fActiveLoop = 0.0f;
						GameObject.Find("FloorController").SendMessage("GetType", new Vector3 (m_fGroundType, m_fCountGround, m_fActiveLoop));
					}
				}
				
				else if(CheckLevel >= 3.0f)
				{
					// This local copy is capped at 5, so the random extra range stops growing past
					// level 5.
					float m_fLevelLimit = CheckLevel;
					
					if(m_fLevelLimit >= 5.0f)
						m_fLevelLimit = 5.0f;
					
					if(m_fDataSlide == 0.0f)
					{
						// The extra range is drawn once per activation and kept until recycling
						// clears m_bRandomPlus; for example, type 1 at level 4 draws from 0 to
						// about 1.33, widening its -4.5 to -2.0 band by that amount at both ends.
						if(m_bRandomPlus == false)
						{
							if(m_fGroundType == 0.0f)
							{
								m_fRangeUp = Random.Range(0.0f, m_fLevelLimit/4.5f);
								m_bRandomPlus = true;
							}
							
							else if(m_fGroundType == 1.0f)
							{
								m_fRangeUp = Random.Range(0.0f, m_fLevelLimit/3.0f);
								m_bRandomPlus = true;
							}
							
							else if(m_fGroundType == 2.0f)
							{
								m_fRangeUp = Random.Range(0.0f, m_fLevelLimit/8.0f);
								m_bRandomPlus = true;
							}
							
							else if(m_fGroundType == 3.0f)
							{
								m_fRangeUp = Random.Range(0.0f, m_fLevelLimit/6.0f);
								m_bRandomPlus = true;
							}
						}
						
						if(m_bChickTouch == false)
						{
							transform.position = new Vector3 (transform.position.x, m_fObjFall, transform.position.z);
						
							// The bob and bounce work as they do below level 3, but each type has
							// its own band edges, each pushed outward by the extra range.
							if (m_fGroundType == 0.0f) 
							{
								if(m_fObjFall <= -2.7f - m_fRangeUp) 
								{
									m_bObjUp = true;
								} 
							
								else if (m_fObjFall >= -1.7f + m_fRangeUp) 
								{
									m_bObjUp = false;
								}
							}
						
							else if(m_fGroundType == 1.0f)
							{
								if(m_fObjFall <= -4.5f - m_fRangeUp) 
								{
									m_bObjUp = true;
								} 
							
								else if (m_fObjFall >= -2.0f + m_fRangeUp) 
								{
									m_bObjUp = false;
								}
							}
						
							else if(m_fGroundType == 2.0f)
							{
								if(m_fObjFall <= -2.0f - m_fRangeUp) 
								{
									m_bObjUp = true;
								} 
							
								else if (m_fObjFall >= -1.85f + m_fRangeUp) 
								{
									m_bObjUp = false;
								}
							}
						
							else if(m_fGroundType == 3.0f)
							{
								if(m_fObjFall <= -3.0f - m_fRangeUp) 
								{
									m_bObjUp = true;
								} 
							
								else if (m_fObjFall >= -1.5f + m_fRangeUp) 
								{
									m_bObjUp = false;
								}
							}
						
							if(m_bObjUp == true)
							{
								objectMove = Time.deltaTime/2;
								m_fObjFall += objectMove;
								m_fSavePosY = m_fObjFall;
							}
						
							else if(m_bObjUp == false)
							{
								objectMove = -Time.deltaTime/2;
								m_fObjFall += objectMove;
								m_fSavePosY = m_fObjFall;
							}
						}
						
						else if(m_bChickTouch == true)
						{
							m_fSinGraphtest = ScriptSinGraph.sinLength(m_fTimeChickTouch, -1.0f, 1.0f);
							transform.position = new Vector3 (transform.position.x, m_fSavePosY + m_fSinGraphtest, transform.position.z);

							m_fTimeChickTouch += Time.deltaTime * 4;
							
							if(m_fTimeChickTouch >= (Mathf.PI*2))
							{
								m_bChickTouch = false;
								m_fTimeChickTouch = Mathf.PI;
							}
						}
						
						if(Camera.main.transform.position.x - transform.position.x > 25.0f)
						{
							m_bCountTypeGround = false;
							m_fActiveLoop = 0.0f;
							GameObject.Find("FloorController").SendMessage("GetType", new Vector3 (m_fGroundType, m_fCountGround, m_fActiveLoop));
							// Clearing this lets the next activation draw a fresh extra range.
							m_bRandomPlus = false;
						}
					}
					
					else if(m_fDataSlide == 1.0f)
					{
							// Slide mode moves the piece back and forth along x between
							// m_fStartSlide and m_fStartSlide + m_fRangeSlide, turning only at
							// those ends.
							if(transform.position.x <= m_fStartSlide)
							{
								m_bObjUp = true;
							}
							
							else if(transform.position.x >= m_fStartSlide + m_fRangeSlide)
							{
								m_bObjUp = false;
							}
							
							if(m_bObjUp == true)
							{
								// Horizontal speed grows with level: 2 units per second plus a
								// fifth of the level, so 3 at level 5.
								transform.position = new Vector3 
									(transform.position.x + (2.0f + CheckLevel/5.0f) * Time.deltaTime, transform.position.y, transform.position.z);
									
								if(m_bChickTouch == false)
								{
									// Height is saved only while untouched, so a bounce stays
									// centred on the height the slide had when it began.
									m_fSavePosY = transform.position.y;
								}
							}
							
							else if(m_bObjUp == false)
							{
								transform.position = new Vector3 
									(transform.position.x - (2.0f + CheckLevel/5.0f) * Time.deltaTime, transform.position.y, transform.position.z);
									
								if(m_bChickTouch == false)
								{
									m_fSavePosY = transform.position.y;
								}
							}
							
						if(m_bChickTouch == true)
						{
							// Sliding pieces use a smaller curve range, -0.5 to 0.5, than bobbing
							// ones.
							m_fSinGraphtest = ScriptSinGraph.sinLength(m_fTimeChickTouch, -0.5f, 0.5f);
							transform.position = new Vector3 (transform.position.x, m_fSavePosY + m_fSinGraphtest, transform.position.z);

							m_fTimeChickTouch += Time.deltaTime * 4;
							
							if(m_fTimeChickTouch >= (Mathf.PI*2))
							{
								m_bChickTouch = false;
								m_fTimeChickTouch = Mathf.PI;
							}
						}
						
						// Distance is measured from the far end of the slide range, not the
						// current x, so the whole slide span must be more than 25 units behind the
						// camera.
						if(Camera.main.transform.position.x - (m_fStartSlide + m_fRangeSlide) > 25.0f && ChicController.m_bStartTouch == true)
						{
							m_bCountTypeGround = false;
							m_fActiveLoop = 0.0f;
							GameObject.Find("FloorController").SendMessage("GetType", new Vector3 (m_fGroundType, m_fCountGround, m_fActiveLoop));
							m_bRandomPlus = false;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Unpacks x into the type, y into the count and z into the active flag that gates Update.
	/// </summary>
	private void SetType(Vector3 Data)
	{
		m_fGroundType = Data.x;
		m_fCountGround = Data.y;
		m_fActiveLoop = Data.z;
	}
	
	private void SetScore(float Score)
	{
		m_fNowScore = Score;
	}
	
	/// <summary>
	/// Unpacks x as the slide start, y as the slide mode (1 slides, 0 bobs) and z as the slide
	/// length; sliding only applies from level 3.
	/// </summary>
	private void SetSlide(Vector3 DataSlide)
	{
		m_fStartSlide = DataSlide.x;
		m_fDataSlide = DataSlide.y;
		m_fRangeSlide = DataSlide.z;
	}
}
