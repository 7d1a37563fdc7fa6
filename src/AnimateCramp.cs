using UnityEngine;

public class AnimateCramp : MonoBehaviour {

	public float m_fTime;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		m_fTime += Time.deltaTime;

		// This is a two-second cycle: Close in the first second, then Open, then the timer resets.
		if (m_fTime >= 0.0f && m_fTime < 1.0f)
		{
			animation.Play("Close", AnimationPlayMode.Stop);
		}
		else if (m_fTime >= 1.0f && m_fTime <= 2.0f)
		{
			animation.Play("Open", AnimationPlayMode.Stop);
		}

		if(m_fTime >= 2.0f)
		{
			m_fTime = 0.0f;
		}

	}
}
