using UnityEngine;

public class AnimateBGTutorial : MonoBehaviour {
	
	private float Offset;

	private float MS;

	private bool activeAnimate;

	// Use this for initialization
	void Start () {
		
		MS = 0.2f;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Scrolls only while visible. At 0.2 per second, the offset grows by 0.2 each second.
		if(activeAnimate){
			
			Offset += Time.deltaTime * MS;
			
			renderer.material.mainTextureOffset = new Vector2(Offset, 0.0f);
			
		}
		
	}
	
	void OnBecameVisible() {
		
		activeAnimate = true;
		
	}
	
	void OnBecameInvisible() {
		
		activeAnimate = false;
		
	}
	
}
