/*
 * Each frame, copies the main camera's position plus offset onto every axis whose follow flag is
 * set, leaving the other axes unchanged.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour {
	public Vector3 offset;
	public bool followX;
	public bool followY;
	public bool followZ;
	void Update () {
		Vector3 possition;
		possition = this.transform.position;
		if(followX)
			possition.x = Camera.main.transform.position.x + offset.x;
		if(followY)
			possition.y = Camera.main.transform.position.y + offset.y;
		if(followZ)
			possition.z = Camera.main.transform.position.z + offset.z;
		this.transform.position = possition;
	}
}
