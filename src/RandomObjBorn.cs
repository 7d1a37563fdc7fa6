/*
 * Makes an object fall from PosY along an easing curve and wrap back to the top once it reaches y
 * -4, holding still while MainMenuScript.m_bGoToAchievement is set.
 */
using UnityEngine;

public class RandomObjBorn : MonoBehaviour {
	public AnimationCurve curve;
	public float fallSpeed = 0.01f;
	float maxTime = 5;
	public float m_fMinPos;
	public float m_fMaxPos;
	public float PosY;
	float fallingTime;
	float objectMove;
	float m_fObjFall;
	public float m_fMinRange;
	public float m_fMaxRange;

	void Start () {
		transform.position = new Vector3(transform.position.x + (((Camera.main.aspect - 1.5f) / 0.28f) * (m_fMaxRange - m_fMinRange)) , PosY,-1);
		m_fObjFall = PosY;
	}

	void Update () {
		if (!MainMenuScript.m_bGoToAchievement) {
						if (transform.position.y <= -4) {
								fallingTime = 0;
								m_fObjFall = PosY;
								transform.position = new Vector3 (transform.position.x, 6, -1);
						} else {
								fallingTime += Time.deltaTime;

								// Each frame's step is curve(t / 5) × fallSpeed, with t clamped to
								// 0 to 5 seconds. After a wrap the transform shows y 6 for one
								// frame, then continues from PosY.
								fallingTime = Mathf.Clamp (fallingTime, 0, maxTime);
					
								objectMove = curve.Evaluate (fallingTime / maxTime) * fallSpeed;

								m_fObjFall -= objectMove;

								transform.position = new Vector3 (transform.position.x, m_fObjFall, transform.position.z);
						}
				}
	}
}
