using UnityEngine;

public class StartGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The screen stays awake while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () {
	 
	}
}
