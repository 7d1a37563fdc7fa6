using UnityEngine;

public class AnimatedLoop : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Loops the Take 001 clip. Objects without it print their name instead.
		if (animation["Take 001"] != null)
		{
			animation["Take 001"].wrapMode = WrapMode.Loop;
		}
		else
		{
			print(gameObject.name);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
