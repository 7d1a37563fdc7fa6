/*
 * Bobs this object between y -2.2 and -1.5 at half a unit per second until an object tagged
 * "Player" collides. It then plays one downward sine dip below the last bob height before resuming
 * the bob. m_fSavePosY carries that height into the dip.
 */
using UnityEngine;

public class StartGround : MonoBehaviour {
	
	private	float m_fObjFall;
	private bool m_bObjUp;
	private float objectMove;
 	private float m_fSavePosY;		
 	private float m_fDecreasePosY;

	private float m_fTimeChickTouch;
	private float m_fSinGraphtest;

	private bool m_bChickTouch;

	// Use this for initialization
	void Start () {
		// With t running from π to 2π, sinLength(t, -1, 1) equals sin t, going 0 to -1 to 0, so
		// the object dips up to 1 unit and returns.
		m_fTimeChickTouch = Mathf.PI ;
		m_fObjFall = -2.2f;
	}
	
	// Update is called once per frame
	//
	// ## Ground[Text] before touch ##
	//
	void Update () 
	{
		if ( !m_bChickTouch )
		{
			transform.position = new Vector3( transform.position.x , m_fObjFall , transform.position.z );
			
			// The direction flips at the bounds, but the step is added after the check, so y can
			// pass a bound by one frame's step.
			if( m_fObjFall <= -2.2f )
			{
				m_bObjUp = true;
 			}
			else if ( m_fObjFall >= -1.5f )
			{
				m_bObjUp = false;
			}
			
			if( m_bObjUp )
			{
 				objectMove = Time.deltaTime / 2 ;
 		 		m_fObjFall = m_fObjFall + objectMove;
 		 		
 		 		m_fSavePosY = m_fObjFall;
 		 		m_fDecreasePosY = m_fSavePosY - 0.5f;
			}
			else if ( !m_bObjUp )
			{
 				objectMove = -Time.deltaTime / 2 ;
  		 		m_fObjFall = m_fObjFall + objectMove;
 		 		
 		 		m_fSavePosY = m_fObjFall;
 		 		m_fDecreasePosY = m_fSavePosY - 0.5f;
			}
		}
		else if ( m_bChickTouch )
		{
			m_fSinGraphtest = ScriptSinGraph.sinLength(m_fTimeChickTouch , -1f , 1f );
			
			transform.position = new Vector3( transform.position.x , m_fSavePosY + m_fSinGraphtest , transform.position.z );
			
			// At 4 radians per second, the π-long dip lasts about 0.79 s, after which the phase
			// resets to π.
			m_fTimeChickTouch += Time.deltaTime * 4f ;
				
			if ( m_fTimeChickTouch >= Mathf.PI * 2 )
			{
				m_bChickTouch = false;
				m_fTimeChickTouch = Mathf.PI ;
 			}
		}
	}
	
	//
	// ## check player touch [Text]
	//
	void OnCollisionEnter(Collision hit)
	{
		if (hit.gameObject.tag == "Player")
		{
			// A new touch during a dip leaves the phase running rather than restarting it.
			m_bChickTouch = true;
		}
	}
	
}
