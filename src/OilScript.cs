/*
 * While ChicController.Dead is false, calls CheckDead on a Player-tagged collider when it enters
 * and on every frame it stays, and calls CheckOilJump when it leaves.
 */
using UnityEngine;

public class OilScript : MonoBehaviour {
	float floatingForce = 1.0f;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider collider){
		
		// Dead is read from the class itself, not from the colliding instance.
		if(collider.tag == "Player" && ChicController.Dead == false){
			
			collider.GetComponent <ChicController>().CheckDead();
			
		}
		else if (collider.tag == "Ground"){
			
		}
	}
	
	void OnTriggerStay(Collider collider){
		
		if(collider.tag == "Player" && ChicController.Dead == false){
			
			collider.GetComponent <ChicController>().CheckDead();
			
		}
	}
	void OnTriggerExit(Collider collider){
		
		if(collider.tag == "Player" && ChicController.Dead == false){
			
			collider.GetComponent <ChicController>().CheckOilJump();
			
		}
	}
}
