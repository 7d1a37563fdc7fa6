using UnityEngine;

/// <summary>
/// Both callbacks are empty, so this class has no behaviour.
/// </summary>
public class OilBGControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
}
