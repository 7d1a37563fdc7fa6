/*
 * Keeps a row of pooled food props placed ahead of the main camera along x. Each frame outside the
 * tutorials, Update checks whether the camera has come within m_fGenRange of the last placed prop.
 * If it has and the camera is high enough, GenerateFood picks one of seven food types at random,
 * takes the next object from that type's pool in turn and sets it edge to edge after the previous
 * one using half-widths. The prop is sent its type and slot through SendMessage, and GetSubBGBack
 * uses the same pair to clear the slot's flag and move the object aside.
 */
using UnityEngine;
using System.Collections.Generic;

public class SubBG : MonoBehaviour
{
	
	public List<GameObject> m_objFood;
	public List<float> m_fFoodHalfSize;
	/// <summary>
	/// Half-width of the most recently placed prop, added to the next prop's half-width so the two
	/// sit edge to edge. It starts at 0, so the first prop is offset by its own half-width only.
	/// </summary>
	private float m_fLastGenHalfSize;
	private float m_fNewGenHalfSize;
	private float m_fGenRange = 20.0f;
	/// <summary>
	/// Centre x of the last placed prop. Starting at -20 means the first placement happens once the
	/// camera x exceeds -40.
	/// </summary>
	private float m_fLastGenPosX = -20.0f;
	private float m_fGenSpace;
	private float m_fScaleFood;
	
	/// <summary>
	/// Per-type pools filled in the editor. Each list needs at least as many entries as its
	/// counter's wrap value below: 3, 3, 6, 3, 3, 6 and 4.
	/// </summary>
	public List <GameObject> Beef_Sub;
	public List <GameObject> Shrimp_Sub;
	public List <GameObject> FF_Sub;
	public List <GameObject> Turkey_Sub;
	public List <GameObject> Fish_Sub;
	public List <GameObject> Onion_Sub;
	public List <GameObject> Hotdog_Sub;
	
	/// <summary>
	/// Index of the next slot to place for each type. It advances after each placement and wraps to
	/// 0, so objects are reused in turn whatever their Active flag says.
	/// </summary>
	private int m_nCountBeefSub;
	private int m_nCountShrimpSub;
	private int m_nCountFFSub;
	private int m_nCountTurkeySub;
	private int m_nCountOnionSub;
	private int m_nCountHotdogSub;
	private int m_nCountFishSub;
	
	private bool[] BeefSub_Active = new bool[3];
	private bool[] ShrimpSub_Active = new bool[3];
	private bool[] FFSub_Active = new bool[6];
	private bool[] TurkeySub_Active = new bool[3];
	private bool[] OnionSub_Active = new bool[6];
	private bool[] HotdogSub_Active = new bool[4];
	private bool[] FishSub_Active = new bool[3];
	
	// Use this for initialization
	void Start ()
	{
		

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (PauseGame.m_bTutorials == false &&
			ChicController.m_bGotoTutorialbeforeStart == false)
		{
		// At most one prop is placed per frame. Each placement moves m_fLastGenPosX forward, which
		// raises this threshold, so the row stays about 20 units ahead of the camera.
		if (Camera.main.transform.position.x > m_fLastGenPosX - m_fGenRange)
		{
			if (Camera.main.transform.position.y >= 1.8f)
			{
				GenerateFood();
			}
		}
		}
	}
	
	void GenerateFood()
	{
		m_fGenSpace = 0.0f;
		// Integer Random.Range excludes the upper bound, so RandomFood is 0 to 6 and each branch
		// below has equal odds.
		int RandomFood = Random.Range (0,7);
		m_fScaleFood = Random.Range (1.0f,1.5f);
		if (RandomFood == 0)
		{
			
			BeefSub_Active[m_nCountBeefSub] = true;
			Beef_Sub[m_nCountBeefSub].transform.rotation = Quaternion.Euler(0f,180f,10f);
			// Example: previous centre -20, half-width 0 and scale 1.2 give half-width 12 and
			// centre -20 + 12 + 0 = -8. A fish at scale 1.0 would then sit at -8 + 18.5 + 12 =
			// 22.5.
			m_fNewGenHalfSize = 10 * m_fScaleFood;
			Beef_Sub[m_nCountBeefSub].transform.position = new Vector3(m_fLastGenPosX + m_fNewGenHalfSize + m_fLastGenHalfSize,-8f,40.0f);
			m_fLastGenPosX = Beef_Sub[m_nCountBeefSub].transform.position.x;
			m_fLastGenHalfSize = m_fNewGenHalfSize;
			// The Vector3 packs the type code (0 for beef), the slot index and a constant 1.
			// GetSubBGBack expects the same codes in x and the slot in y.
			Beef_Sub[m_nCountBeefSub].SendMessage("GetDataSubBG",new Vector3(0,m_nCountBeefSub,1));
			m_nCountBeefSub ++;
			if (m_nCountBeefSub == 3)
			{
				m_nCountBeefSub = 0;
			}
			
		}
		else if (RandomFood == 1)
		{
			FFSub_Active[m_nCountFFSub] = true;
			FF_Sub[m_nCountFFSub].transform.rotation = Quaternion.Euler(0f,0f,69f);
			m_fNewGenHalfSize = 5 * m_fScaleFood;
			FF_Sub[m_nCountFFSub].transform.position = new Vector3(m_fLastGenPosX + m_fNewGenHalfSize + m_fLastGenHalfSize,-8f,40.0f);
			m_fLastGenPosX = FF_Sub[m_nCountFFSub].transform.position.x;
			m_fLastGenHalfSize = m_fNewGenHalfSize;
			FF_Sub[m_nCountFFSub].SendMessage("GetDataSubBG",new Vector3(1,m_nCountFFSub,1));
			m_nCountFFSub ++;
			if (m_nCountFFSub == 6)
			{
				m_nCountFFSub = 0;
			}
			
		}
		else if (RandomFood == 2)
		{
			
			FishSub_Active[m_nCountFishSub] = true;
			Fish_Sub[m_nCountFishSub].transform.rotation = Quaternion.Euler(0f,180f,10f);
			m_fNewGenHalfSize = 18.5f * m_fScaleFood;
			Fish_Sub[m_nCountFishSub].transform.position = new Vector3(m_fLastGenPosX + m_fNewGenHalfSize + m_fLastGenHalfSize,-8f,40.0f);
			m_fLastGenPosX = Fish_Sub[m_nCountFishSub].transform.position.x;
			m_fLastGenHalfSize = m_fNewGenHalfSize;
			Fish_Sub[m_nCountFishSub].SendMessage("GetDataSubBG",new Vector3(2,m_nCountFishSub,1));
			m_nCountFishSub ++;
			if (m_nCountFishSub == 3)
			{
				m_nCountFishSub = 0;
			}
			
		}
		else if (RandomFood == 3)
		{
			
			HotdogSub_Active[m_nCountHotdogSub] = true;
			Hotdog_Sub[m_nCountHotdogSub].transform.rotation = Quaternion.Euler(0f,180f,90f);
			m_fNewGenHalfSize = 8 * m_fScaleFood;
			Hotdog_Sub[m_nCountHotdogSub].transform.position = new Vector3(m_fLastGenPosX + m_fNewGenHalfSize + m_fLastGenHalfSize,-8f,40.0f);
			m_fLastGenPosX = Hotdog_Sub[m_nCountHotdogSub].transform.position.x;
			m_fLastGenHalfSize = m_fNewGenHalfSize;
			Hotdog_Sub[m_nCountHotdogSub].SendMessage("GetDataSubBG",new Vector3(3,m_nCountHotdogSub,1));
			m_nCountHotdogSub ++;
			if (m_nCountHotdogSub == 4)
			{
				m_nCountHotdogSub = 0;
			}
			
		}
		else if (RandomFood == 4)
		{
			OnionSub_Active[m_nCountOnionSub] = true;
			Onion_Sub[m_nCountOnionSub].transform.rotation = Quaternion.Euler(0f,180f,0f);
			m_fNewGenHalfSize = 5 * m_fScaleFood;
			Onion_Sub[m_nCountOnionSub].transform.position = new Vector3(m_fLastGenPosX + m_fNewGenHalfSize + m_fLastGenHalfSize,-8f,40.0f);
			m_fLastGenPosX = Onion_Sub[m_nCountOnionSub].transform.position.x;
			m_fLastGenHalfSize = m_fNewGenHalfSize;
			Onion_Sub[m_nCountOnionSub].SendMessage("GetDataSubBG",new Vector3(4,m_nCountOnionSub,1));
			m_nCountOnionSub ++;
			if (m_nCountOnionSub == 6)
			{
				m_nCountOnionSub = 0;
			}
			
		}
		else if (RandomFood == 5)
		{
			
			
			ShrimpSub_Active[m_nCountShrimpSub] = true;
			Shrimp_Sub[m_nCountShrimpSub].transform.rotation = Quaternion.Euler(0f,180f,0f);
			m_fNewGenHalfSize = 11f * m_fScaleFood;
			Shrimp_Sub[m_nCountShrimpSub].transform.position = new Vector3(m_fLastGenPosX + m_fNewGenHalfSize + m_fLastGenHalfSize,-8f,40.0f);
			m_fLastGenPosX = Shrimp_Sub[m_nCountShrimpSub].transform.position.x;
			m_fLastGenHalfSize = m_fNewGenHalfSize;
			Shrimp_Sub[m_nCountShrimpSub].SendMessage("GetDataSubBG",new Vector3(5,m_nCountShrimpSub,1));
			m_nCountShrimpSub ++;
			if (m_nCountShrimpSub == 3)
			{
				m_nCountShrimpSub = 0;
			}
			
		}
		else if (RandomFood == 6)
		{
			
			TurkeySub_Active[m_nCountTurkeySub] = true;
			Turkey_Sub[m_nCountTurkeySub].transform.rotation = Quaternion.Euler(0f,180f,0f);
			// Turkey spaces differently. At scale 1.2 this gives 10.5 × 1.2 / 3 = 4.2, the centre
			// lands 8.4 past the previous edge, and 16.8 is stored as the gap for the next prop.
			m_fNewGenHalfSize = 10.5f * m_fScaleFood/3f;
			Turkey_Sub[m_nCountTurkeySub].transform.position = new Vector3(m_fLastGenPosX + m_fNewGenHalfSize*2 + m_fLastGenHalfSize,-8f,40.0f);
			m_fLastGenPosX = Turkey_Sub[m_nCountTurkeySub].transform.position.x;
			m_fLastGenHalfSize = m_fNewGenHalfSize * 4 ;
			Turkey_Sub[m_nCountTurkeySub].SendMessage("GetDataSubBG",new Vector3(6,m_nCountTurkeySub,1));
			m_nCountTurkeySub ++;
			if (m_nCountTurkeySub == 3)
			{
				m_nCountTurkeySub = 0;
			}
			
		}
	}
	/// <summary>
	/// Returns a prop to its pool. Data.x selects the type using the codes GenerateFood sends, and
	/// Data.y, truncated to int, is the slot. An x outside 0 to 6 matches no branch and does
	/// nothing.
	/// </summary>
	void GetSubBGBack(Vector3 Data)
	{
		if (Data.x == 0)
		{
			BeefSub_Active[(int)Data.y] = false;
			// This sets localPosition, so the parking spot is relative to the parent, while
			// placement sets world position.
			Beef_Sub[(int)Data.y].transform.localPosition =  new Vector3(-50f,0f,0f);
			
		}
		else if (Data.x == 1)
		{
			FFSub_Active[(int)Data.y] = false;
			FF_Sub[(int)Data.y].transform.localPosition =  new Vector3(-50f,0f,0f);
			
		}
		else if (Data.x == 2)
		{
			FishSub_Active[(int)Data.y] = false;
			Fish_Sub[(int)Data.y].transform.localPosition =  new Vector3(-50f,0f,0f);
			
		}
		else if (Data.x == 3)
		{
			HotdogSub_Active[(int)Data.y] = false;
			Hotdog_Sub[(int)Data.y].transform.localPosition =  new Vector3(-50f,0f,0f);
			
		}
		else if (Data.x == 4)
		{
			OnionSub_Active[(int)Data.y] = false;
			Onion_Sub[(int)Data.y].transform.localPosition =  new Vector3(-50f,0f,0f);
			
		}
		else if (Data.x == 5)
		{
			ShrimpSub_Active[(int)Data.y] = false;
			Shrimp_Sub[(int)Data.y].transform.localPosition =  new Vector3(-50f,0f,0f);
			
		}
		else if (Data.x == 6)
		{
			TurkeySub_Active[(int)Data.y] = false;
			Turkey_Sub[(int)Data.y].transform.localPosition =  new Vector3(-50f,0f,0f);
			
		}
	}
	
}
