using UnityEngine;

public class ScriptSinGraph : MonoBehaviour {
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	//
	// This method Return Value ( sin ) 
	// between Low Value ( fMin ) and High Value ( fMax ) to use object spin up / down 
	//
	public static float sinLength( float fValue , float fMin , float fMax )
	{
		// Half the range is the amplitude and the midpoint is the offset, so the result stays in
		// [fMin, fMax]; for -1 and 1 it is plain sin.
		float fAmplitude = ( fMax - fMin ) / 2;
		float fMiddle = ( fMax + fMin ) / 2;
		return    Mathf.Sin( fValue ) * fAmplitude + fMiddle ;
	}
}
