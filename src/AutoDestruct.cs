using UnityEngine;

public class AutoDestruct : MonoBehaviour {
	// Define range for destruction
	private float destructRange = 300.0f;

	// Update is called once per frame
	void Update () 
	{

		// If the player out of range then destroy object
		if (Camera.main.transform.position.x - transform.position.x > destructRange){
			
			// Removes the object half a second after it falls 300 units behind the camera.
			Destroy(gameObject, 0.5f);
			
		}
	}
}
