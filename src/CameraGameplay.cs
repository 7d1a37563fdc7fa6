/*
 * Drives the gameplay camera each frame from static flags read off ChicController and PauseGame.
 * It fades the background music in and out, switches the background particle emitters, and moves
 * the back-to-menu overlay onto the camera before loading MainMenu. For the tutorial view it
 * detaches the backgrounds, fades to white, slides the camera down past y = -90 and fades back in.
 * On leaving the tutorial it climbs back and restores the position saved at pause. m_bFollowCamera
 * records whether BG and ParticleBG are parented to the main camera, so each reparenting runs once
 * per switch.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraGameplay : MonoBehaviour {                                          

	
	/// <summary>
	/// Captured once per pause; written back once the camera has climbed to y &gt;= 2 after the
	/// paused tutorial.
	/// </summary>
	Vector3 m_vSavePosCamera;
	
	public Renderer Fade;
	
	bool m_bFadeStart;
	bool m_bSavePosCamera;
	
	/// <summary>
	/// m_bSetStartPosCamera keeps the jump to (0,2) to one per descent; m_bSetEndPosCamera marks a
	/// paused descent that still needs the climb back.
	/// </summary>
	bool m_bSetStartPosCamera;
	bool m_bSetEndPosCamera;
	
	public List<GameObject> BG;
	public List<ParticleEmitter> ParticleBG;
	
	bool m_bFollowCamera;
	
	/// <summary>
	/// Seconds spent on the back-to-menu path, shared by the paused and unpaused branches; reaching
	/// 1 loads MainMenu.
	/// </summary>
	float m_fCountMenu;
	
	public List<GameObject> BackMenu;
	
	public AudioSource BGsound;
	public bool m_bSetVolumeSound;
	
	public static bool m_bCheckCameraFirst;
	float m_fTimeExitTutorials;
	
	float m_fCountShowPC;
	bool m_bShowPCend;
	
	
	/// <summary>
	/// Width over height, compared with 1.4 to place BackMenu[1]: 4:3 gives 1.33 and the (0.8,
	/// -0.55) offset, 16:9 gives 1.78 and (1, -0.5).
	/// </summary>
	float ratio;
	
	void Start () {
		ratio = (float)Screen.width/(float)Screen.height;
		
		m_bCheckCameraFirst = false;
		
		// Music starts silent and Update raises it.
		BGsound.volume = 0;
		BGsound.Play();
		
		m_bFollowCamera = true;
		
		// Parenting to the camera keeps the backgrounds and emitters in view as the camera moves.
		BG[0].transform.parent = Camera.main.transform;
		BG[1].transform.parent = Camera.main.transform;
		BG[2].transform.parent = Camera.main.transform;
		BG[3].transform.parent = Camera.main.transform;	
		
		ParticleBG[0].transform.parent = Camera.main.transform;
		ParticleBG[1].transform.parent = Camera.main.transform;
		ParticleBG[2].transform.parent = Camera.main.transform;
		
		ParticleBG[0].emit = false;
		ParticleBG[1].emit = true;
		ParticleBG[2].emit = true;
		
        transform.position = new Vector3(3f,2f,transform.position.z);
		Fade.material.color = new Color(1f,1f,1f,0f);
		
	}
	
	void Update () {
		
		// Volume rises 0.3 per second and is capped at 0.35, so from 0 it takes about 1.17 s;
		// m_bSetVolumeSound stops the ramp until a menu fade-out clears it.
		if(!m_bSetVolumeSound && PlayerPrefs.GetInt("m_nCheckBGM") == 1  && PlayerPrefs.GetInt("m_nCheckMute") == 1){
			if(BGsound.volume >= 0.35f){
				BGsound.volume = 0.35f;
				m_bSetVolumeSound = true;
			}
			else {
				BGsound.volume += Time.deltaTime * 0.3f;
			}
		}
		
		
		// Death stops emitters 1 and 2 at once and starts emitter 0 after one second; m_bShowPCend
		// keeps this to a single pass.
		if(ChicController.Dead&&!m_bShowPCend){
			
			m_fCountShowPC += Time.deltaTime;
			ParticleBG[1].emit = false;
			ParticleBG[2].emit = false;
			
			if(m_fCountShowPC >= 1){
			
				ParticleBG[0].emit = true;
				m_bShowPCend = true;
				
			}
			
		}
		
		if(PauseGame.m_bIsPause){
				
			if(PauseGame.m_bBackMenu){
				
				BackMenu[0].transform.position = new Vector3(transform.position.x,transform.position.y,-5f);
				
				if(ratio < 1.4f){
					BackMenu[1].transform.position = new Vector3(transform.position.x+0.8f,transform.position.y-0.55f,-24f);
				}
				else if(ratio >= 1.4f){
					BackMenu[1].transform.position = new Vector3(transform.position.x+1f,transform.position.y-0.5f,-24f);	
				}
				
				m_fCountMenu += Time.deltaTime;
				
				if(m_fCountMenu >= 1){
					Application.LoadLevel("MainMenu");	
				}
				
				// Volume drops 1 per second, so 0.35 reaches 0 in 0.35 s, before the 1 s menu
				// load.
				if(BGsound.volume <= 0){
					BGsound.volume = 0;
					m_bSetVolumeSound = false;
				}
				else {
					BGsound.volume -= Time.deltaTime;
				}
				
			}
			
			// m_bSavePosCamera is cleared on start touch, so each later pause saves a fresh
			// position.
			if(!m_bSavePosCamera){
				m_vSavePosCamera = transform.position;
				m_bSavePosCamera = true;
			}
				
			if(PauseGame.m_bTutorials){
				
				ParticleBG[0].emit = false;
				ParticleBG[1].emit = false;
				ParticleBG[2].emit = false;
				
				if(m_bFollowCamera){
					
					// Detaching leaves the backgrounds behind so they do not follow the camera
					// down.
					BG[0].transform.parent = null;
					BG[1].transform.parent = null;
					BG[2].transform.parent = null;
					BG[3].transform.parent = null;

					ParticleBG[0].transform.parent = null;
					ParticleBG[1].transform.parent = null;
					ParticleBG[2].transform.parent = null;
					
					m_bFollowCamera = false;
				}
				
				if(transform.position.y >= -90f){
					// The factor 8 * deltaTime closes a share of the remaining gap each frame; at
					// 60 fps that is about 13%, so alpha goes from 0 to 0.95 in roughly 21 frames.
					Fade.material.color = Color.Lerp(Fade.material.color,Color.white,8f * Time.deltaTime);
				
					if(Fade.material.color.a >= 0.95f){
					
						// The camera jumps to (0,2) once, under cover of the white fade, before
						// the descent begins.
						if(!m_bSetStartPosCamera && m_bSavePosCamera){
				    		
							m_bSetEndPosCamera = true;
							
							transform.position = new Vector3(0f,2f,transform.position.z);
							
							m_bSetStartPosCamera = true;
					    }
						
							
							m_bFadeStart = true;
					}
				
				}
				
				if(m_bFadeStart){
					// At 200 units per second, the 92.1 units from y = 2 take about 0.46 s. The
					// target of -90.1 lies just below -90, so the fade-out check below becomes
					// true on arrival.
					transform.position = Vector3.MoveTowards(transform.position,new Vector3(0f,-90.1f,transform.position.z),200f * Time.deltaTime);
				}
				
				if(transform.position.y < -90f){
					Fade.material.color = Color.Lerp(Fade.material.color,new Color(1f,1f,1f,0f),6f * Time.deltaTime);
				}
				
			}else if(!PauseGame.m_bTutorials){
				
				ParticleBG[0].emit = false;
				ParticleBG[1].emit = true;
				ParticleBG[2].emit = true;
				
				m_bSetStartPosCamera = false;
				m_bFadeStart = false;
				
				// While the camera is below y = 2 the fade is held fully white.
				if(transform.position.y < 2){
					Fade.material.color = Color.white;
					m_bCheckCameraFirst = false;
				}
				
				if(m_bSetEndPosCamera){
					// Climbs at 300 units per second.
					transform.position = Vector3.MoveTowards(transform.position,new Vector3(0f,2f,transform.position.z),300f * Time.deltaTime);
				}
				
				if(transform.position.y >= 2f){
					Fade.material.color = Color.Lerp(Fade.material.color,new Color(1f,1f,1f,0f),6f * Time.deltaTime);
					// Once back at y >= 2, the saved pause position replaces the climb target.
					transform.position = new Vector3(m_vSavePosCamera.x,m_vSavePosCamera.y,m_vSavePosCamera.z);
					
					m_bSetEndPosCamera = false;
				}
				
			}
			
			
			
		}else{
		
		if(ChicController.m_bStartTouch){
			
			if(!m_bFollowCamera){
			
				BG[0].transform.parent = Camera.main.transform;
				BG[1].transform.parent = Camera.main.transform;
				BG[2].transform.parent = Camera.main.transform;
				BG[3].transform.parent = Camera.main.transform;
					
				ParticleBG[0].transform.parent = Camera.main.transform;
				ParticleBG[1].transform.parent = Camera.main.transform;
				ParticleBG[2].transform.parent = Camera.main.transform;
				
				m_bFollowCamera = true;
			}
			
			// Clearing the save flag lets the next pause record where the camera is then.
			m_bSavePosCamera = false;
			
		}else if(!ChicController.m_bStartTouch){
				
			// Same descent as the paused tutorial path, without the jump to (0,2) or the later
			// restore.
			if(ChicController.m_bGotoTutorialbeforeStart){
				
				ParticleBG[0].emit = false;
				ParticleBG[1].emit = false;
				ParticleBG[2].emit = false;
				
				if(m_bFollowCamera){
					
					BG[0].transform.parent = null;
					BG[1].transform.parent = null;
					BG[2].transform.parent = null;
					BG[3].transform.parent = null;
					
					ParticleBG[0].transform.parent = null;
					ParticleBG[1].transform.parent = null;
					ParticleBG[2].transform.parent = null;
					
					m_bFollowCamera = false;
				}
				
				if(transform.position.y >= -90f){
					Fade.material.color = Color.Lerp(Fade.material.color,Color.white,8f * Time.deltaTime);
				
					if(Fade.material.color.a >= 0.95f){
					   	m_bFadeStart = true;
					}
				
				}
				
				if(m_bFadeStart){
					transform.position = Vector3.MoveTowards(transform.position,new Vector3(0f,-90.1f,transform.position.z),200f * Time.deltaTime);
				}
				
				if(transform.position.y < -90f){
					Fade.material.color = Color.Lerp(Fade.material.color,new Color(1f,1f,1f,0f),6f * Time.deltaTime);
				}
				
			}else if(!ChicController.m_bGotoTutorialbeforeStart){
				
				ParticleBG[0].emit = false;
				ParticleBG[1].emit = true;
				ParticleBG[2].emit = true;
				
				m_bSetStartPosCamera = false;
				m_bFadeStart = false;
				
				// Three cases: at y >= 2 the white fade clears at factor 10; below that, white is
				// held for 0.2 s while m_bCheckCameraFirst is set; otherwise the camera moves
				// toward (3.3, 2).
				if(transform.position.y >= 2f){
					Fade.material.color = Color.Lerp(Fade.material.color,new Color(1f,1f,1f,0f),10f * Time.deltaTime);
				}else if(m_bCheckCameraFirst){
					
					m_fTimeExitTutorials += Time.deltaTime;
					
					Fade.material.color = Color.white;
					
					if(m_fTimeExitTutorials >= 0.2f){
						m_bCheckCameraFirst = false;
						m_fTimeExitTutorials = 0f;
					}
					
				}else{
					// At 20 units per second, a climb from -90.1 takes about 4.6 s.
					transform.position = Vector3.MoveTowards(transform.position,new Vector3(3.3f,2f,transform.position.z),20f * Time.deltaTime);
				}
				
				
			}
			
		}
			
		// Same overlay placement, menu countdown and music fade as the paused back-menu path.
		if(ChicController.m_bbackmenu){
		
			BackMenu[0].transform.position = new Vector3(transform.position.x,transform.position.y,-5f);
			
			if(ratio < 1.4f){
				BackMenu[1].transform.position = new Vector3(transform.position.x+0.8f,transform.position.y-0.55f,-24f);
			}
			else if(ratio >= 1.4f){
				BackMenu[1].transform.position = new Vector3(transform.position.x+1f,transform.position.y-0.5f,-24f);	
			}
			m_fCountMenu += Time.deltaTime;
			
			if(m_fCountMenu >= 1){
				Application.LoadLevel("MainMenu");	
			}
			
			if(BGsound.volume <= 0){
				BGsound.volume = 0;
				m_bSetVolumeSound = false;
			}else {
					BGsound.volume -= Time.deltaTime;
				}
			
		}
		}
		
	}
}
