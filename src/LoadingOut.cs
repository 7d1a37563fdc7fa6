using UnityEngine;

/// <summary>
/// Loading screen that returns to the main menu.
/// </summary>
public class LoadingOut : MonoBehaviour {

	private float m_fTimeLoadOut;

	// Use this for initialization
	void Start () 
	{
		m_fTimeLoadOut = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		m_fTimeLoadOut += Time.deltaTime;
	
		// After 2 seconds the main menu is loaded.
		if(m_fTimeLoadOut >= 2.0f)
		{
			Application.LoadLevel("MainMenu");
		}
	}
}
