using UnityEngine;

public class FPS : MonoBehaviour {

	private int count;
	private float time;
	public static float fps;
	
	// Use this for initialization
	void Start () {
		count = 0;
		fps = 60;
	}
	
	// Update is called once per frame
	void Update () {
		// Counts the frames seen in about one second. Subtracting 1 instead of zeroing keeps the
		// overshoot, so the next window is not stretched.
		count++;
		time += Time.deltaTime;
		if(time > 1.0)
		{
		   fps = count;
		   time -= 1;
		   guiText.text = "FPS : " + count;
		   count = 0;
		}
	}
}
