/*
 * Runs a title screen: it scrolls this object's texture sideways and pulses ClickStart's scale
 * between 1.6 and 1.9 until a click hits a collider named "BG", "Logo" or "Click". After that, it
 * shrinks ClickStart and Pic to zero and loads "MainMenu". m_bStartGame is only ever set to true,
 * so the shrink and load phase never returns to the pulse.
 */
using UnityEngine;

public class StartGameControler : MonoBehaviour {

	public GameObject ClickStart;
	public GameObject Pic;
	
	private bool m_bStartGame;
	private bool m_bCheckScale;

	private float Offset;
	private float MS = .2f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Offset grows by MS, 0.2 units per second, moving the main texture horizontally.
		Offset += Time.deltaTime * MS;
		renderer.material.mainTextureOffset = new Vector2(Offset, 0);
		
		if ( !m_bStartGame )
		{
			// touch start
			if ( !m_bCheckScale ) // ( v )
			{
				// The step is per frame, not per second, so growing from 1.6 to 1.9 at 0.003 takes
				// 100 frames; m_bCheckScale flips the direction at each end.
				ClickStart.transform.localScale = Vector3.MoveTowards(ClickStart.transform.localScale,new Vector3(1.9f , 1.9f , .5f), .003f );
				
				if ( ClickStart.transform.localScale.x >= 1.9f )
				{
					m_bCheckScale = true;
				}
			}
			else // ( ^ )
			{
				ClickStart.transform.localScale = Vector3.MoveTowards(ClickStart.transform.localScale,new Vector3(1.6f , 1.6f ,.43f), .002f );
				
				if ( ClickStart.transform.localScale.x <= 1.6f )
				{
					m_bCheckScale = false;
				}
			}
			
			//
			// ### Click Object Start game ###
			// user click object start game
			if(Input.GetMouseButtonDown(0))
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				
	 			if (Physics.Raycast(ray, out hit))
				{
					// Only these three collider names start the game; a ray that hits nothing does
					// nothing.
					if (hit.collider.name == "BG"||hit.collider.name == "Logo"||hit.collider.name == "Click" )
					{
						m_bStartGame = true;
					}
				}
			}
		}

		else
		{
			// Shrinks 5 units per second, so a scale of 1.9 reaches zero in about 0.38 s.
			ClickStart.transform.localScale = Vector3.MoveTowards(ClickStart.transform.localScale,new Vector3(0 , 0 , 0), 5 * Time.deltaTime );
			Pic.transform.localScale = Vector3.MoveTowards(Pic.transform.localScale,new Vector3(0 , 0 , 0), 5 * Time.deltaTime );
 			
			// The level loads only once both objects have reached zero x scale.
			if ( ClickStart.transform.localScale.x <= 0 )
			{
				if ( Pic.transform.localScale.x <= 0 )
				{
					Application.LoadLevel("MainMenu");
				}
			}
		}
		
	}
	
}
