/*
 * Fades the renderer's material alpha down from StartColor as soon as the scene starts. It also
 * counts how long the splash view has been on and can destroy the object after a countdown. Start
 * switches the splash timer on, places Loading and then calls FadeInSetup; SetBlack stops and
 * resets that timer and moves Loading.
 */
using UnityEngine;

public class FadeColor : MonoBehaviour
{

	private bool fadeining;
	private bool fadeouting;
	public Color StartColor;
	public float speed = 2.0f;
	private Color _startColor;
	public float HoldTimeDestroy = 2.0f;
	public bool DestroySelf;

	public GameObject Loading;
	public float m_fValueViewSplashScreen;
	private bool m_bStartViewSplashScreen;
	
	void Start ()
	{
		
		m_bStartViewSplashScreen = true;
		Loading.transform.position = new Vector3(0,10.0f,-8.5f);
		FadeInSetup ();
	}
	
	void Update ()
	{
		
		if(fadeining){
			
			// Lerp with speed*deltaTime closes a fixed share of the gap each frame: speed 2 at
			// 0.016 s gives t 0.032, so alpha 1 becomes 0.968.
			_startColor.a = Mathf.Lerp(_startColor.a, 0, speed * Time.deltaTime);
			renderer.material.color = _startColor;
			
		}
		else if(fadeouting){
			
			_startColor.a = Mathf.Lerp(_startColor.a, StartColor.a, speed * Time.deltaTime);
			renderer.material.color = _startColor;
			
		}
		
		if(DestroySelf){
			
			HoldTimeDestroy-= Time.deltaTime;
			if(HoldTimeDestroy < 0.0f){
				
				// Once the countdown is below zero, this delayed destroy is requested again on
				// every frame until the object is gone.
				DestroyObject(gameObject,0.5f);
				
			}
		}
		
			
		if(m_bStartViewSplashScreen)
		{
			m_fValueViewSplashScreen +=  Time.deltaTime;
		}
		else if(!m_bStartViewSplashScreen)
		{
			m_fValueViewSplashScreen = 0.0f;
		}
		
	}
	
	void FadeInSetup(){
		
		_startColor = StartColor;

		renderer.material.color = _startColor;
		fadeining = true;
		
		
	}
	
	void FadeOutSetup(){
		fadeining = false;
		fadeouting = true;
	}
	
	void SetBlack()

	{
		m_bStartViewSplashScreen = false;
		print ("SetBlackUpdate");
		renderer.material.color = Color.black;
		Loading.transform.position = new Vector3(0.87f,0.46f,-8.5f);
	}
}
