using UnityEngine;

public class StartGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// -1 is Unity's SleepTimeout.NeverSleep, so the screen stays awake while the game runs.
		Screen.sleepTimeout = -1;
	}
	
	// Update is called once per frame
	void Update () {
	 
	}
}
