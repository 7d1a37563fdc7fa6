/*
 * Drives a pickup that SetTypeHelper activates. If its boost flag is set, it hands itself back at
 * once. Otherwise, after SetBarria attaches it to a target, it becomes a spinning shield that
 * follows that target for eight seconds, blinking during the last two, then detaches and sends a
 * GetTypeHelp message to FloorController. An unattached pickup sends the same message once the
 * main camera is more than 25 units past it.
 */
using UnityEngine;

public class HelperScript : MonoBehaviour {
	
	public float m_fType;
	public float m_fCountType;
	public bool m_bBoostMode;
	public bool m_bBarrierMode;
	public static bool m_bGetHelper;
	public bool barriaOn;
	public bool m_bActiveBoost;
	public Transform owner;
	private bool m_bActive;
	private float m_fCountUseBarrier;
	private float m_fCountEnd;
	private float m_fSpeedCount;
	private float m_fActiveHelper;
	private float m_fRotatetest;

	// Use this for initialization
	void Start () 
	{
		m_fSpeedCount = 0.25f;
		m_fType = FloorGenerator.m_fSendHelperType;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Update does nothing until SetTypeHelper sets the z value to exactly 1.
		if(m_fActiveHelper == 1.0f)
		{
			if(m_bActiveBoost == true)
			{
				m_fActiveHelper = 0.0f;
				m_bActiveBoost = false;
				GameObject.Find("FloorController").SendMessage("GetTypeHelp", new Vector3 (m_fType, m_fCountType, 0.0f));
			}

			if(barriaOn == true && PauseGame.m_bIsPause == false)
			{
				m_fCountUseBarrier += Time.deltaTime;


				// Each frame moves the scale a tenth of the way toward 0.215, while the spin adds
				// 200 degrees per second about x.
				transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one * 0.215f, 0.1f);

				m_fRotatetest += Time.deltaTime * 200f;
				transform.rotation = Quaternion.Euler(m_fRotatetest, 90f, -90f);

				if(ChicController.m_bGetBoostMode == true)
					transform.position = Vector3.Lerp(transform.position, new Vector3(owner.position.x - 0.1f, owner.position.y + 0.6f, owner.position.z - 1.0f), 0.1f);	

				else
					transform.position = Vector3.Lerp(transform.position, new Vector3(owner.position.x + 0.1f, owner.position.y + 0.6f, owner.position.z - 1.0f), 0.1f);

				if(m_fCountUseBarrier >= 6.0f)
				{
					m_fCountEnd += Time.deltaTime * m_fSpeedCount;

					// The whole part of m_fCountEnd modulo 1.5 is zero at 0, 3, 6 and so on, and
					// the shield is hidden then; each hidden frame also raises m_fSpeedCount by
					// 0.4, so the count speeds up.
					if((int)m_fCountEnd % 1.5f == 0)
					{
						print("True");
						renderer.enabled = false;
						m_fSpeedCount += 0.4f;
					}
					else
					{
						print("False");
						renderer.enabled = true;
					}
				}

				// At 8 seconds every counter returns to its starting value, so the object can be
				// reused as a fresh shield.
				if(m_fCountUseBarrier >= 8.0f)
				{
					m_fRotatetest = 0;
					transform.parent = null;
					barriaOn = false;
					m_bActive = false;
					m_fActiveHelper = 0.0f;
					m_fCountEnd = 0;
					m_fSpeedCount = 0.25f;
					renderer.enabled = true;
					GameObject.Find("FloorController").SendMessage("GetTypeHelp", new Vector3 (m_fType, m_fCountType, 0.0f));
					m_fCountUseBarrier = 0;
				}
			}

			if(m_bActive == false)
			{
				if(Camera.main.transform.position.x - transform.position.x > 25.0f)
				{
					m_fRotatetest = 0.0f;
					m_fActiveHelper = 0.0f;
					GameObject.Find("FloorController").SendMessage("GetTypeHelp", new Vector3 (m_fType, m_fCountType, 0.0f));
				}
			}
		}
	}

	/// <summary>
	/// Parents the pickup to the target and marks it attached, which stops the camera-distance
	/// recycle below.
	/// </summary>
	public void SetBarria(Transform target, bool Barria)
	{
		m_bActive = true;
		transform.parent = target;
		owner = target;
		barriaOn = Barria;
	}

	private void SetTypeHelper(Vector3 Data)
	{
		m_fType = Data.x;
		m_fCountType = Data.y;
		m_fActiveHelper = Data.z;
	}
}
