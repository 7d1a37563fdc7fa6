/*
 * Bobs the object up and down around its starting local position, taking the offset from
 * ScriptSinGraph.sinLength for a phase that advances m_fSpeed radians per second.
 */
using UnityEngine;

public class MoveSinGraph : MonoBehaviour {

		
		public float m_fMax;
		public float m_fMin;
		public float m_fCount;
		public float m_fSpeed = 1.0f;
		public float m_fYadd;
		private Vector3 OldPos;
		// Use this for initialization
	void Start () {
	
			OldPos = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
	
			m_fCount += Time.deltaTime*m_fSpeed;
			if(m_fCount >= 2*Mathf.PI)
				m_fCount = 0.0f;
			m_fYadd = ScriptSinGraph.sinLength(m_fCount,m_fMin,m_fMax);
			transform.localPosition = OldPos + Vector3.up*m_fYadd;
	}
}
