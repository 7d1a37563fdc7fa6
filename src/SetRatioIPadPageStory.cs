/*
 * Moves Loading when the screen's width-to-height ratio is below 1.4, for example 4:3 (1.33).
 */
using UnityEngine;

public class SetRatioIPadPageStory : MonoBehaviour {
	
	public GameObject Loading;

	void Start () {
		float ratio = (float)Screen.width / (float)Screen.height;
		if(ratio < 1.4f) {
			Loading.transform.localPosition = new Vector3(0.85f, -0.6f, 10);
		}
	}
}
