/*
 * Plays a story scene with background music fading in and a black overlay fading out, then fades
 * both back out and loads the "MainMenu" level. Start makes the overlay opaque, sets the music to
 * zero volume and parks the Loading object at y 10. Update is driven by m_bSkipScene, which is set
 * only to true, either four seconds after the scene reaches its end position or on a click.
 */
using UnityEngine;

public class ScriptStory : MonoBehaviour {
	
	public AudioSource	SoundBGM;
	public Renderer 	FadeBlack;
	public GameObject	StoryScene;
	public GameObject	Loading;

	public float	m_fTimeFade; 
	private bool	m_bSkipScene;

	private bool	EndStory;

	public  float	m_fValueViewStory;
	private bool    m_bStartViewStory;

	private float	ratio;

	void Start () {
	 	LunarAdmob.cur.ShowBanner ();
		// Width over height, e.g. 1280x720 gives about 1.78; it is compared with 1.4 before the
		// level loads to place Loading.
		ratio = (float) Screen.width / (float) Screen.height;
		
		m_bStartViewStory = true;
		SoundBGM.Play();
		SoundBGM.volume = 0;
		FadeBlack.material.color = new Color(0,0,0,1);
		Loading.transform.localPosition = new Vector3(Loading.transform.localPosition.x,10,Loading.transform.localPosition.z); 
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Once the scene has moved to x -7.79 or below, seconds pile up in m_fTimeFade, and at 4
		// the fade-out starts; the public value is never reset here, so any starting value counts
		// toward the 4.
		if ( StoryScene.transform.position.x <= -7.79f )
		{
	 		m_fTimeFade += Time.deltaTime;
			if ( m_fTimeFade >= 4f  )
			{
				m_bSkipScene = true;
			}
		}
		
		//
		//  if m_bSkipScene true Fade Story
		//
		if ( m_bSkipScene )
		{
			// Lerp by 10*deltaTime only approaches alpha 1, so the 0.95 check below is what ends
			// the fade; at 60 fps each frame closes about a sixth of the remaining gap.
			FadeBlack.material.color = Color.Lerp( FadeBlack.material.color , new Color( 0 , 0 ,0 , 1) , 10.0f * Time.deltaTime);
			SoundBGM.volume -= Time.deltaTime;


			if (FadeBlack.material.color.a >= 0.95f )
			{
				FadeBlack.material.color = Color.black;
				// Narrow screens such as 4:3 (about 1.33) also shift Loading 0.15 to the left.
				if ( ratio < 1.4f )
				{
					Loading.transform.localPosition = new Vector3(Loading.transform.localPosition.x-0.15f , -0.622f ,Loading.transform.localPosition.z);
				}
				else if ( ratio >= 1.4f )
				{
					Loading.transform.localPosition = new Vector3(Loading.transform.localPosition.x , -0.622f ,Loading.transform.localPosition.z);
				}
				Application.LoadLevel("MainMenu");
			}
		}
		else if ( !m_bSkipScene )
		{
			// Volume rises one unit per second and is held at 1.
			if ( SoundBGM.volume >= 1 )
			{
				SoundBGM.volume = 1;
			}
			else
			{
				SoundBGM.volume += Time.deltaTime;
			}
			FadeBlack.material.color = Color.Lerp( FadeBlack.material.color , new Color( 0 , 0 ,0 , 0) , 5.0f * Time.deltaTime);
		}
		// A click starts the fade-out from any frame, even before the scene reaches its end
		// position.
		if ( Input.GetMouseButtonDown(0) )
		{
			m_bStartViewStory = false;
			m_bSkipScene =true;
		}
		
		// Counts seconds of viewing until the first click, then stays at zero.
		if ( m_bStartViewStory )
		{
			m_fValueViewStory += Time.deltaTime;
		}
		else if ( !m_bStartViewStory )
		{
			m_fValueViewStory = 0f;
		}
	}
	
	
	//
	// ## Event Off Sound when Fade Story Complete ##
	//
	void OffSound()
	{
		EndStory = true;
	}
	
}
