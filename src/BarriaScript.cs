using UnityEngine;

public class BarriaScript : MonoBehaviour {
	public bool barriaOn;
	public Transform owner;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(barriaOn == true){
			transform.localScale = new Vector3 (2.0f,2.0f,2.0f);
			// The shield closes 10% of the gap to its owner each frame, so how fast it follows
			// depends on frame rate.
			transform.position = Vector3.Lerp(transform.position,owner.position,0.1f);
		}
	}
	public void SetBarria(Transform target){
		
		transform.parent = target;
		owner = target;
		barriaOn = true;
	}
}
