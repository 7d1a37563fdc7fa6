/*
 * Runs one pooled cooking-ware hazard each frame, with its behaviour chosen by m_fType: 0 is a
 * fork that drops and climbs, 1 is a spatula that swings back and forth, 2 is an oil bomb that
 * rises and sinks with lava sound and particles, and 3 is a basket that climbs when
 * m_bCensorBasket is set. A spawner activates an instance by sending GetDataEnemy with its type,
 * pool slot and an active flag. Nothing runs while inactive or paused. Once the main camera is
 * more than 25 units to its right, the hazard resets its own state, deactivates, and sends
 * GetTypeEnemy with its type and slot to the object named FloorController so the slot can be
 * reused.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyController : MonoBehaviour {
	public float m_fType;
	public bool  m_bObjUp;
	private float m_fDelayTime;
	private bool m_bCatch;
	/// <summary>
	/// Static, so every instance shares it; the fork writes this frame's climb step here while
	/// caught, and Start zeroes it.
	/// </summary>
	public static float m_fCatchY;
	private float m_fTimeCount;

	//Oil
	public Vector3 m_vOilPos;
	/// <summary>
	/// Degrees left in the current spatula swing; each swing has a budget of 120.
	/// </summary>
	private float angleToGo = 120;
	public bool m_bCensorBasket;

	private float m_fRotateSpartula;
	private float m_fTimeSingraph = Mathf.PI;
	public float m_fCountSin;
	public bool m_bOilBomb;

	/// <summary>
	/// Pool slot index received in GetDataEnemy and sent back unchanged in GetTypeEnemy.
	/// </summary>
	private float m_fCountEnemy;
	/// <summary>
	/// 1 means running; anything else makes Update do nothing.
	/// </summary>
	private float m_fActiveEnemy;

	//Spartula
	public bool  isSpartulaForward;
	public AnimationCurve curve;
	private float animateTime;

	public List<ParticleEmitter> LavaParticle;

	public AudioSource SoundEffectEnemy;
	public AudioSource SoundEffectEnemy2;
	private bool m_bCheckSoundLava;
	private bool m_bCheckSoundLava2;
	private bool m_bCheckPlaySoundNew;

	float m_fOffset;

	//Basket
	float m_fSingraph;
	float m_fSavePosYFork;

	// Use this for initialization
	void Start () {
		m_bCheckSoundLava2 = true;
		m_bCheckSoundLava  = false;
		m_fCatchY = 0;
		// GetDataEnemy overwrites this as soon as the spawner activates the instance.
		m_fType = FloorGenerator.m_fSendCookingType;
	}

	// Update is called once per frame
	void Update () {
		if(m_fActiveEnemy == 1 && !PauseGame.m_bIsPause){
			m_bCatch = ChicController.m_bCatched;
			if(m_fType == 0){//ForkEnemy
				if(!m_bCatch){
					if(!m_bObjUp){
						// The fork descends at 40 units per second and climbs at 30; it flips to
						// climbing at y 3.
						transform.position = new Vector3(transform.position.x,transform.position.y - Time.deltaTime * 40,transform.position.z);
					}else{
						transform.position = new Vector3(transform.position.x,transform.position.y + Time.deltaTime * 30,transform.position.z); 
						if(SoundEffectEnemy != null){
							SoundEffectEnemy.Stop();
						}
					}

					if(transform.position.y <= 3){
						m_bObjUp = true;
					}else if(transform.position.y >= 16.5f){
						transform.position = new Vector3(transform.position.x,16.5f,transform.position.z);
						m_fDelayTime += Time.deltaTime;
						if(m_fDelayTime >= 4){
							if(PlayerPrefs.GetInt("m_nCheckSFX") != 0 && PlayerPrefs.GetInt("m_nCheckMute") != 0 && !ChicController.Dead && SoundEffectEnemy != null){
								SoundEffectEnemy.Play();
							}
							m_fDelayTime  = 0;
							m_bObjUp = false;
						}
					}
				}else{
					
					// While the chick is caught, the fork climbs 30 units per second; once it
					// passes 18 it snaps to 22.
					m_fCatchY = Time.deltaTime * 30;
					transform.position = new Vector3(transform.position.x,transform.position.y + m_fCatchY,transform.position.z);
					if(transform.position.y >= 18){
						transform.position = new Vector3(transform.position.x,22,transform.position.z);
					}
				}
				if(Camera.main.transform.position.x - transform.position.x > 25){
					m_bObjUp = false;
					m_fDelayTime = 0;
					m_fTimeSingraph  = Mathf.PI;
					if(SoundEffectEnemy != null){
						SoundEffectEnemy.Stop();
					}
					m_fActiveEnemy = 0;
					GameObject.Find("FloorController").SendMessage("GetTypeEnemy",new Vector3(m_fType,m_fCountEnemy,0));
				}

			}else if(m_fType == 1){//SpartulaEnemy
				float speed = 15;
				// animateTime grows by 1/15 per second and is the point sampled on curve.
				animateTime += Time.deltaTime / speed;

				if(isSpartulaForward){
					float dAngle = curve.Evaluate(animateTime);
					// Each frame's curve value is spent from the 120 degree budget. When the
					// budget falls below zero, 120 is added, so any overshoot carries into the
					// next swing, and the direction reverses. For example, a budget of 2 with a
					// step of 3 becomes -1 and then 119.
					angleToGo -= dAngle;
					transform.rotation = Quaternion.Euler(0, 0, transform.rotation.eulerAngles.z + dAngle);
					if(angleToGo < 0){
						angleToGo += 120;
						isSpartulaForward = false;
						animateTime = 0;
					}	
				}else{
					float dAngle = curve.Evaluate(animateTime);
					angleToGo -= dAngle;
					transform.rotation = Quaternion.Euler(0, 0, transform.rotation.eulerAngles.z - dAngle);
					if(angleToGo < 0){
						angleToGo += 120;
						isSpartulaForward = true;
						animateTime = 0;
					}	
				}
				if(Camera.main.transform.position.x - transform.position.x > 25){
					isSpartulaForward = false;
					// Resting pose is 69 degrees about z, with a full budget, ready for reuse.
					transform.rotation = Quaternion.Euler(0,0,69);
					angleToGo = 120;
					animateTime = 0;
					m_fActiveEnemy = 0;
					GameObject.Find("FloorController").SendMessage("GetTypeEnemy",new Vector3(m_fType,m_fCountEnemy,0));
				}
				
			}else if(m_fType == 2){//OilBomb
				// Scrolls the main texture vertically over time.
				m_fOffset += Time.deltaTime;
				renderer.material.SetTextureOffset ("_MainTex", new Vector2(0, m_fOffset));
				if(PlayerPrefs.GetInt("m_nCheckSFX") != 0 && PlayerPrefs.GetInt("m_nCheckMute") != 0 && !ChicController.Dead){
					// SoundEffectEnemy plays once after the bomb reaches the bottom, because
					// m_bCheckPlaySoundNew is set there. SoundEffectEnemy2 restarts at full volume
					// when m_bCheckSoundLava2 is set, which happens at start and after the bottom
					// wait.
					if(!m_bCheckSoundLava && m_bCheckPlaySoundNew){
						if(SoundEffectEnemy != null){
						 SoundEffectEnemy.Play();
						}
						m_bCheckSoundLava = true;
					}
					if(m_bCheckSoundLava2){
                        if (SoundEffectEnemy != null){
						        SoundEffectEnemy.Stop();
                        }
						SoundEffectEnemy2.volume = 1.0f;
						SoundEffectEnemy2.Play();
						m_bCheckSoundLava2 = false;
					}
				}

				// Requires LavaParticle to hold at least one emitter.
				LavaParticle[0].emit = true;
				m_vOilPos = transform.position;

				// The bomb rises at 30 units per second and sinks at 10, while the second sound
				// fades by 0.5 volume per second.
				if(!m_bObjUp){
					transform.position = new Vector3(transform.position.x,transform.position.y + Time.deltaTime * 30,transform.position.z);
				}else{
					SoundEffectEnemy2.volume -= Time.deltaTime * 0.5f;
					transform.position = new Vector3(transform.position.x,transform.position.y - Time.deltaTime * 10,transform.position.z);
				}

				// It holds at y -5 for 3 seconds, then sinks; it holds at -18 for 4 seconds, then
				// rises. The 13 unit sink takes 1.3 seconds.
				if(transform.position.y >= -5f){
					transform.position = new Vector3(transform.position.x,-5,transform.position.z);
					m_fTimeCount += Time.deltaTime;
					if(m_fTimeCount >= 3){
						m_fTimeCount = 0;
						m_bObjUp = true;
					}
				}else if(transform.position.y <= -18){
					if(!m_bCheckPlaySoundNew){
						m_bCheckSoundLava = false;
						m_bCheckPlaySoundNew = true;
					}
					transform.position = new Vector3(transform.position.x,-18,transform.position.z);
					m_fTimeCount += Time.deltaTime;
					if(m_fTimeCount >= 4){
						m_bCheckPlaySoundNew = false;
						m_bCheckSoundLava2 = true;
						m_fTimeCount = 0;
						m_bObjUp = false;
					}
				}

				if(Camera.main.transform.position.x - transform.position.x > 25){
					m_fOffset = 0;
					m_bCheckSoundLava = false;
					m_bCheckSoundLava2 = true;
					if(SoundEffectEnemy != null){
						SoundEffectEnemy.Stop();
					}
					SoundEffectEnemy2.Stop();
					m_fActiveEnemy = 0;
					GameObject.Find("FloorController").SendMessage("GetTypeEnemy",new Vector3(m_fType,m_fCountEnemy,0));
				}


			}else if(m_fType == 3){//Basket

				// The basket stays still until m_bCensorBasket is set from outside, then climbs 15
				// units per second up to a cap of 13.5.
				if(!m_bCensorBasket){
					transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z);
				}else if(m_bCensorBasket){
					transform.position = new Vector3(transform.position.x,transform.position.y + Time.deltaTime * 15,transform.position.z);
				}

				if(transform.position.y >= 13.5f){
					transform.position = new Vector3(transform.position.x,13.5f,transform.position.z);
				}
				if(Camera.main.transform.position.x - transform.position.x > 25){
					m_fActiveEnemy = 0;
					m_bCensorBasket = false;
					GameObject.Find("FloorController").SendMessage("GetTypeEnemy",new Vector3(m_fType,m_fCountEnemy,0));
				}
			}
		}
	}
			
	/// <summary>
	/// Data.x is the type, Data.y the pool slot, and Data.z the active flag.
	/// </summary>
	void GetDataEnemy(Vector3 Data){
		m_fType = Data.x;
		m_fCountEnemy = Data.y;
		m_fActiveEnemy = Data.z;
	}
}
