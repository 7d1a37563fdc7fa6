using UnityEngine;

public class ChickBarria : MonoBehaviour {
	public Transform barria;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider hit){
		// Only the first trigger is taken, and that trigger must carry a BarriaScript.
		if(barria == null){
			hit.gameObject.GetComponent<BarriaScript>().SetBarria(this.transform);
			barria = hit.transform;

		}
	}
}
