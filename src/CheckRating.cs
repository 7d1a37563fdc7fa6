/*
 * Decides on each GetCountRating call whether to show the rating prompt, using counters saved in
 * PlayerPrefs. A prompt appears when the stack equals the target count, and any of the three
 * answers closes it through EndShowRating. m_bEndShowCheckRate is false only while a prompt is
 * open.
 */
using UnityEngine;

public class CheckRating : MonoBehaviour {
	
	public bool m_bEndShowCheckRate;

	/// <summary>
	/// Calls counted since the last prompt, saved after each change.
	/// </summary>
	public int m_nStackShowRate;
	
	/// <summary>
	/// Target the stack must equal for the prompt to appear; both default to 0 in PlayerPrefs, so
	/// the first call shows it.
	/// </summary>
	public int m_nCountShowRate;
	
	/// <summary>
	/// Once set to 1, every later call skips the prompt.
	/// </summary>
	public int m_nChooseNever;
	
	//fade
	public Renderer FadeWhite;
		
	// pic
	public tk2dSprite BGPic;
	public tk2dSprite YesPic;
	public tk2dSprite NeverPic;
	public tk2dSprite LaterPic;
	
	/// <summary>
	/// When true, PlayerPrefs are not read and the Inspector values are used.
	/// </summary>
	public bool isDebug;

	// Use this for initialization
	void Start () {
	
		// Hidden at scale zero until a prompt grows them.
		BGPic.transform.localScale = Vector3.zero;
		YesPic.transform.localScale = Vector3.zero;
		NeverPic.transform.localScale = Vector3.zero;
		LaterPic.transform.localScale = Vector3.zero;
		
		if(!isDebug){
			m_nStackShowRate = PlayerPrefs.GetInt("m_nStackShowRate");
			m_nCountShowRate = PlayerPrefs.GetInt("m_nCountShowRate");
			
			m_nChooseNever = PlayerPrefs.GetInt("m_nChooseNever");
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
		
	}
	
	/// <summary>
	/// After Later, the target is 4 and the stack is 0. The next four calls raise the stack to 4,
	/// and the fifth call finds them equal and shows the prompt.
	/// </summary>
	public void GetCountRating(){	
		
		if(m_nChooseNever == 0){
		
			// The stack starts again from 0, saved, so a later prompt waits for the count again.
			if(m_nStackShowRate == m_nCountShowRate){
				
				FadeWhite.material.color = new Color(1f,1f,1f,0.5f);
			
				m_bEndShowCheckRate = false;
				
				// The background springs in first and the three buttons follow 0.2 s later.
				iTween.ScaleTo(BGPic.gameObject,iTween.Hash("scale",Vector3.one*1.39f*10f,"delay",0f,"time",0.4f,"easetype",iTween.EaseType.spring));
				iTween.ScaleTo(YesPic.gameObject,iTween.Hash("scale",Vector3.one*1.087f*10f,"delay",0.2f,"time",0.4f,"easetype",iTween.EaseType.spring));
				iTween.ScaleTo(NeverPic.gameObject,iTween.Hash("scale",Vector3.one*1.115f*10f,"delay",0.2f,"time",0.4f,"easetype",iTween.EaseType.spring));
				iTween.ScaleTo(LaterPic.gameObject,iTween.Hash("scale",Vector3.one*1.021f*10f,"delay",0.2f,"time",0.4f,"easetype",iTween.EaseType.spring));
			
				m_nCountShowRate = 0;
				m_nStackShowRate = 0;
				PlayerPrefs.SetInt("m_nStackShowRate",m_nStackShowRate);
				
			}else{
				
				m_nStackShowRate++;
				
				PlayerPrefs.SetInt("m_nStackShowRate",m_nStackShowRate);
				
				m_bEndShowCheckRate = true;
				
			}
			
		}else{
			m_bEndShowCheckRate = true;
		}
		
	}
	
	public void AnswerYes(){
		
		EndShowRating();
		
		// Opens the store page, then records the choice so the prompt never returns.
		Application.OpenURL("market://details?id=com.norletra.games.nakedwing");
		m_nChooseNever = 1;
		PlayerPrefs.SetInt("m_nChooseNever",m_nChooseNever);
		
		
		m_bEndShowCheckRate = true;

	}
	
	public void AnswerNever(){
		
		EndShowRating();
			
		m_nChooseNever = 1;
		PlayerPrefs.SetInt("m_nChooseNever",m_nChooseNever);
		
		m_bEndShowCheckRate = true;
	}
	
	public void AnswerLater(){
		
		EndShowRating();
		
		// Four more calls pass without a prompt before it shows again.
		m_nCountShowRate = 4;
		PlayerPrefs.SetInt("m_nCountShowRate",m_nCountShowRate);
		
		m_bEndShowCheckRate = true;
		
	}
	
	/// <summary>
	/// Clears the half-white overlay and shrinks all four sprites to zero over 0.2 s.
	/// </summary>
	void EndShowRating(){
		
		FadeWhite.material.color = new Color(1f,1f,1f,0f);
		
		iTween.ScaleTo(BGPic.gameObject,iTween.Hash("scale",Vector3.zero,"delay",0f,"time",0.2f,"easetype",iTween.EaseType.easeInBack));
		iTween.ScaleTo(YesPic.gameObject,iTween.Hash("scale",Vector3.zero,"delay",0f,"time",0.2f,"easetype",iTween.EaseType.easeInBack));
		iTween.ScaleTo(NeverPic.gameObject,iTween.Hash("scale",Vector3.zero,"delay",0f,"time",0.2f,"easetype",iTween.EaseType.easeInBack));
		iTween.ScaleTo(LaterPic.gameObject,iTween.Hash("scale",Vector3.zero,"delay",0f,"time",0.2f,"easetype",iTween.EaseType.easeInBack));
		
	}
	
	
	
}
