/*
 * Holds a public list of ground objects; its Start and Update are empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameSystem : MonoBehaviour
{
	public List<GameObject> grounds;

	void Start ()
	{
	}

	void Update ()
	{

	}
}
