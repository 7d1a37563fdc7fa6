/*
 * Places the object at PosForIPad when the screen ratio is below 1.4; otherwise it slides x from
 * minPosX toward maxPosX using the shared aspect formula.
 */
using UnityEngine;

public class SetRatio : MonoBehaviour {
	Vector3 Position;
	public float minPosX;
	public float maxPosX;
	float offsetX;
	float ratio;
	public Vector3 PosForIPad;
	void Awake() {
		ratio = (float)Screen.width / (float)Screen.height;
		Position = gameObject.transform.position;
		offsetX = maxPosX - minPosX;
	}
	void Start () {
		if (ratio < 1.4f)
		{
			gameObject.transform.position = PosForIPad; 
		}else if(ratio >= 1.4f){
			Position.x = minPosX + (((Camera.main.aspect - 1.5f) / 0.28f) * offsetX);
			gameObject.transform.position = Position;
		}
	}
}
