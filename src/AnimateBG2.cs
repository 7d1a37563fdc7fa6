/*
 * Works like AnimateBG but is paired with SubBGController2. GetDataSubBG2 starts the motion when
 * its z is exactly 1, and once the camera is over 50 units ahead it sends its type, count and 0
 * back through GetSubBGBack2.
 */
using UnityEngine;

public class AnimateBG2 : MonoBehaviour {

	public float m_fPosY;
	
	public bool m_bCheckUp;
	public bool m_bCheckDown = true;
	
	private float m_fActiveAnimate;

	private float m_fType, m_fCount;

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!PauseGame.m_bIsPause)
		{
			if(m_fActiveAnimate == 1.0f)
			{
				transform.position = new Vector3( transform.position.x, transform.position.y + m_fPosY, transform.position.z);
				
				// These bounds flip the direction of m_fPosY, the vertical step per frame. At 60
				// fps it changes by about 0.00017 each frame, so a swing from 0.008 to -0.008
				// takes roughly 96 frames.
				if(m_fPosY <= -0.008)
				{
					m_bCheckDown = false;
					m_bCheckUp = true;
				}
				else if(m_fPosY >= 0.008)
				{
					m_bCheckDown = true;
					m_bCheckUp = false;
				}
				
				
				if(m_bCheckUp)
				{
					m_fPosY += Time.deltaTime * 0.01f;
				}
				
				if(m_bCheckDown)
				{
					m_fPosY -= Time.deltaTime * 0.01f;
				}

				if( Camera.main.transform.position.x - transform.position.x > 50 )
				{
					if (ChicController.m_bStartTouch){

						m_fActiveAnimate = 0.0f;
						
						GameObject.Find("SubBGController2").
						SendMessage("GetSubBGBack2", new Vector3(m_fType,
						                                        m_fCount,
						                                        m_fActiveAnimate));
						
					}
				}
			}
		}
	}

	void GetDataSubBG2(Vector3 Data)
	{
		m_fType = Data.x;			// Get Type
		m_fCount = Data.y;			// Get Count
		m_fActiveAnimate = Data.z;
	}

}
