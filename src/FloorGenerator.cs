/*
 * Generates the endless course ahead of the main camera from fixed-size pools of ground pieces,
 * helpers and hazards. Each pool is reused round-robin through a per-type counter that wraps at
 * that pool's slot count. Whenever the camera comes within genRange of the last generated x,
 * Update may spawn a hazard, then calls GenerateFloor to place the next ground piece end to end,
 * plus an optional helper. Each placed object gets its type and slot by SendMessage. Other objects
 * send GetType, GetTypeHelp or GetTypeEnemy back with that type and slot, which parks the object
 * off-screen and clears its active flag. Level rises with the number of pieces generated, and it
 * raises the hazard chance, the hazard variety and the gap widths.
 */
using UnityEngine;
using System.Collections.Generic;

public class FloorGenerator : MonoBehaviour {

	/// <summary>
	/// Set for one frame when a new piece is due, then cleared after GenerateFloor runs.
	/// </summary>
	public bool generate = false;
	public List<GameObject> CoookingWare = new List<GameObject>();
	public List<GameObject> Helper = new List<GameObject>();
	public bool isGenerated = false;
	public float CountChangeLevel;
	public static int floorCount = 0;
	/// <summary>
	/// Lead distance: generation happens while the camera x exceeds lastGenPosX minus this value.
	/// It grows by 1 with each level.
	/// </summary>
	float genRange = 30;
	/// <summary>
	/// X of the last placed piece; for sliding pieces it also includes the slide range, so the next
	/// piece clears the slide's travel.
	/// </summary>
	float lastGenPosX = 3;
	float lastGenHalfSize;
	float newGenHalfSize;
	public static float m_fSendType;
	/// <summary>
	/// The last chosen hazard type, published statically; EnemyController reads it in Start.
	/// </summary>
	public static float m_fSendCookingType;
	public static float m_fSendHelperType;
	float m_fRandomBornCooking;
	float m_fRandomHelper;
	bool m_bGetHelped;
	float m_fCountWare;
	float genSpace = 1;

	public List<GameObject> BeefGround = new List<GameObject>();//1
	/// <summary>
	/// Each active array's length is the slot count where that pool's counter wraps, so every pool
	/// list needs at least that many objects.
	/// </summary>
	bool[] BeefGround_Active= new bool[7];
	public List<GameObject> HotdogGround = new List<GameObject>();//2
	bool[] HotdogGround_Active= new bool[9];
	public List<GameObject> PotatoGround = new List<GameObject>();//3
	bool[] PotatoGround_Active= new bool[7];
	public List<GameObject> TufuGround = new List<GameObject>();//4
	bool[] TufuGround_Active= new bool[8];
	public List<GameObject> PotatoBurnedGround = new List<GameObject>();//5
	bool[] PotatoBurnedGround_Active= new bool[7];

	public List<GameObject> BoostHelper = new List<GameObject>();//1
	bool[] BoostHelper_Active= new bool[6];
	public List<GameObject> BarrierHelper = new List<GameObject>();//1
	bool[] BarrierHelper_Active= new bool[6];
	
	public List<GameObject> Fork = new List<GameObject>();
	bool[] Fork_Active= new bool[3];
	public List<GameObject> Spartula = new List<GameObject>();
	bool[] Spartula_Active= new bool[3];
	public List<GameObject> Basket = new List<GameObject>();
	bool[] Basket_Active= new bool[2];
	public List<GameObject> OilBomb = new List<GameObject>();
	bool[] OilBomb_Active= new bool[2];

	//Count Active
	int m_nCountBeefActive;
	int m_nCountHotdogActive;
	int m_nCountPotatoActive;
	int m_nCountTufuActive;
	int m_nCountPotatoBurnedActive;

	int m_nCountBoostHelper;
	int m_nCountBarrierHelper;

	int m_nCountFork;
	int m_nCountSpartula;
	int m_nCountBasket;
	int m_nCountOilBomb;

	/// <summary>
	/// Ground type history: [0] is the latest piece and [1] is the one before. Type 4, burned
	/// potato, blocks hazard spawns and helpers.
	/// </summary>
	float[] m_fSaveTypeBefore = new float[2];
	int m_nRandomTypeGround;
	bool  m_bCheckRandomGround;
	//Count for Generator State Foods
	float m_fScoreNow;
	//Random TypeBeef
	int[] m_nSlideTypeBeef = new int[7];
	/// <summary>
	/// Per-slot slide mode (0 or 1) and slide range, sent to the piece in SetSlide.
	/// </summary>
	float[] m_fRangeSlideBeef = new float[7];
	//Random TypeTufu
	int[] m_nSlideTypeTufu = new int[8];
	float[] m_fRangeSlideTufu = new float[8];
	//No create BurnPotato GenHardGround
	bool m_bNotCreatBurnground;
	int  m_nCountCreatBurnground;
	//Level
	public static float Level = 1;
	float m_fRandomCreateBurn;
	int CookingType;
	bool m_bNotCreateSlideGround;
	int  m_nCountNotCreateSlideGround;

	// Use this for initialization
	void Start () {
		m_fSendHelperType = 0;
		m_fSendCookingType = 0;
		m_fSendType = 0;
		Level = 1;
		floorCount = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(!PauseGame.m_bIsPause){
			m_bGetHelped = HelperScript.m_bGetHelper;
	//GenerateFloor
			if(Camera.main.transform.position.x > lastGenPosX-genRange && !PauseGame.m_bTutorials && !ChicController.m_bGotoTutorialbeforeStart){
				if(Camera.main.transform.position.y >= 1.8f){//If Chic is not on the floor, Can not generate anything.
				//CookingWareGenerate
					m_fCountWare++;
					// Number of pieces that stay free of burned ground after a hazard: 3 -
					// Level/5, floored at 0. Level 5 gives 2 and Level 15 gives 0.
					float calCountWare = 3 - Level/5;
					if(calCountWare <= 0){
						calCountWare = 0;
					}
                    if (m_bNotCreatBurnground)
                    {
                        m_nCountCreatBurnground++;
                        if (m_nCountCreatBurnground >= calCountWare)
                        {
                            m_nCountCreatBurnground = 0;
                            m_bNotCreatBurnground = false;
                        }
                    }
					// Minimum number of pieces between hazards: 5 - Level/5, floored at 2. Level 2
					// gives 4.6, so the 5th piece; Level 15 and up gives 2.
					float calCWareType = 5 - Level/5;
					if(calCWareType <= 2){
						calCWareType = 2;
					}
					if(Level >= 2 && m_fCountWare >= calCWareType && !ChicController.m_bGetBoostMode){
						// The int overload excludes its max, so the roll is 0 to 100. The hazard
						// chance is 21 + 3*Level values out of 101, which is 27 of 101 at Level 2.
						m_fRandomBornCooking = Random.Range(0,101);
						if(m_fRandomBornCooking <= 20 + Level*3){
							m_bNotCreatBurnground = true;
							// If either of the last two pieces was burned potato, no hazard spawns
							// and m_fCountWare keeps counting, so the next piece can roll again.
							if(m_fSaveTypeBefore[0] != 4 && m_fSaveTypeBefore[1] != 4){
								CookingWareGenerate();
								m_bNotCreateSlideGround = true;
								m_fCountWare = 0;
							}
						}
					}
					// The same countdown that suppresses slides after a hazard.
					if(m_bNotCreateSlideGround){
						m_nCountNotCreateSlideGround++;
						float calCountWare2 = 3 - Level/5;
						if(calCountWare2 <= 0){
							calCountWare2 = 0;
						}
						if(m_nCountNotCreateSlideGround >= calCountWare2 ){
							m_bNotCreateSlideGround = false;
							m_nCountNotCreateSlideGround = 0;
						}
					}
					generate = true;
				}
			}

			// Pieces needed to level up: 30 up to Level 3, 40 + Level*5 at Level 4 (that is, 60),
			// and 30 from Level 5 on.
			if(generate){
				CountChangeLevel ++;
				if(Level <= 3){
					if(CountChangeLevel >= 30){//Level up 1st to 3rd
						genRange ++;
						Level ++;
						CountChangeLevel = 0;
					}
				}else if(Level > 3 && Level < 5){
					if(CountChangeLevel >= 40 + Level*5){
						genRange ++;
						Level ++;
						CountChangeLevel = 0;
					}
				}else if(Level >= 5){
					if(CountChangeLevel >= 30){
						genRange ++;
						Level ++;
						CountChangeLevel = 0;
					}
				}
				print("Level : " + Level);
				generate = false;
				// Runs after the level check, so a new level already affects this piece's gap and
				// type.
				GenerateFloor();
			}
		}
	}

	// checkGenRandom
	void CookingWareGenerate(){
			// Fork and spatula at Levels 2 to 3, oil bomb from Level 4, basket above Level 5.
			if(Level >= 2 && Level <= 3){
				CookingType = Random.Range(0,2);
			}else if(Level > 3 && Level <= 5){
				CookingType = Random.Range(0,3);
			}else if(Level > 5){
				CookingType = Random.Range(0,4);
			}
			m_fSendCookingType = CookingType;
			if(CookingType == 0){// ForkEnemy
				Fork_Active[m_nCountFork] = true;
				// Spawns just past the right edge of the last ground piece, plus a random whole
				// offset of 0 to 2; the z value keeps it in front.
				Fork[m_nCountFork].transform.position = new Vector3(lastGenPosX + lastGenHalfSize + Random.Range(0,3),12,-1.6f);
				// Activates the hazard with its type, slot, and active flag 1.
				Fork[m_nCountFork].SendMessage("GetDataEnemy",new Vector3(0,m_nCountFork,1));
				m_nCountFork ++;
				if(m_nCountFork == 3){
					m_nCountFork = 0;
				}
			}else if(CookingType == 1){// SpartulaEnemy
				Spartula_Active[m_nCountSpartula] = true;
				Spartula[m_nCountSpartula].transform.position = new Vector3(lastGenPosX + lastGenHalfSize + Random.Range(0,3),18,-1.3f);
				Spartula[m_nCountSpartula].SendMessage("GetDataEnemy",new Vector3(1,m_nCountSpartula,1));
				m_nCountSpartula ++;
				if(m_nCountSpartula == 3){
					m_nCountSpartula = 0;
				}
			}else if(CookingType == 2){// OilBombEnemy
				OilBomb_Active[m_nCountOilBomb] = true;
				OilBomb[m_nCountOilBomb].transform.position = new Vector3(lastGenPosX + lastGenHalfSize + Random.Range(0,3),-1.7f,-2.8f);
				OilBomb[m_nCountOilBomb].SendMessage("GetDataEnemy",new Vector3(2,m_nCountOilBomb,1));
				m_nCountOilBomb ++;
				if(m_nCountOilBomb == 2){
					m_nCountOilBomb = 0;
				}
			}else if(CookingType == 3){//Basket
				Basket_Active[m_nCountBasket] = true;
				// The basket goes a further half piece plus 10 units ahead.
				Basket[m_nCountBasket].transform.position = new Vector3(lastGenPosX + lastGenHalfSize + newGenHalfSize + 10 + Random.Range(0,3),-1.8f,-2.6f);
				Basket[m_nCountBasket].SendMessage("GetDataEnemy",new Vector3(3,m_nCountBasket,1));
				m_nCountBasket ++;
				if(m_nCountBasket == 2){
					m_nCountBasket = 0;
				}
			}
	}

	//Create GroundFloor
	void GenerateFloor(){
		// Shifts the type history before the new type is written into [0].
		m_fSaveTypeBefore[1] = m_fSaveTypeBefore[0];
		// Caps Level at 20 for the gap and slide formulas.
		float calLevel = Level;
		if(calLevel >= 20){
			calLevel = 20;
		}

		m_fScoreNow ++;//Count for Generator State Foods
		if(!m_bNotCreatBurnground){
			// Normally types 0 to 4 are possible, with a gap of 1.5 to 1.5 + calLevel/1.5, which
			// is up to about 2.17 at Level 1. After a hazard, burned potato is excluded and the
			// gap is 2.5 to 3.5 + calLevel/3.
			m_nRandomTypeGround = Random.Range(0,5);
			genSpace = Random.Range(1.5f,1.5f + calLevel/1.5f);

		}else{
			m_nRandomTypeGround = Random.Range(0,4);
			genSpace = Random.Range(2.5f,3.5f + calLevel/3);
		}

		if(m_nRandomTypeGround == 0){//Create Beef
			BeefGround_Active[m_nCountBeefActive] = true;
			// From Level 3, and only while slides are not suppressed, a beef piece slides half the
			// time, over a range of 4 to 6 + calLevel/2. If it does not slide, the slot keeps
			// whatever range it holds, and GetType zeroes that range when the piece is returned.
			if(!m_bNotCreateSlideGround && Level >= 3){
				m_nSlideTypeBeef[m_nCountBeefActive] = Random.Range(0,2);
				if(m_nSlideTypeBeef[m_nCountBeefActive] == 1){
					m_fRangeSlideBeef[m_nCountBeefActive] = Random.Range(4,6 + calLevel/2);
				}
			}
			newGenHalfSize = 2.75f;
			// Placed edge to edge: last x + last half width + new half width + gap. For example, a
			// hotdog at x 10 (half width 1.35), a beef (half width 2.75) and a gap of 2 give x
			// 16.1.
			BeefGround[m_nCountBeefActive].transform.position = new Vector3(lastGenPosX + lastGenHalfSize + newGenHalfSize + genSpace,-2,-2);
			lastGenPosX = BeefGround[m_nCountBeefActive].transform.position.x + m_fRangeSlideBeef[m_nCountBeefActive];
			lastGenHalfSize = newGenHalfSize;
			// The piece receives its type, slot and active flag, then the running piece count,
			// then its start x, slide mode and range.
			BeefGround[m_nCountBeefActive].SendMessage("SetType",new Vector3(0,m_nCountBeefActive,1));
			BeefGround[m_nCountBeefActive].SendMessage("SetScore",m_fScoreNow);
			BeefGround[m_nCountBeefActive].SendMessage("SetSlide",new Vector3(BeefGround[m_nCountBeefActive].transform.position.x,m_nSlideTypeBeef[m_nCountBeefActive],m_fRangeSlideBeef[m_nCountBeefActive]));
			m_nCountBeefActive ++;
			if(m_nCountBeefActive == 7){
				m_nCountBeefActive = 0;
			}
			m_fSaveTypeBefore[0] = 0;
		}else if(m_nRandomTypeGround == 1){//Create Hotdog
			HotdogGround_Active[m_nCountHotdogActive] = true;
			newGenHalfSize = 1.35f;
			HotdogGround[m_nCountHotdogActive].transform.position = new Vector3(lastGenPosX + lastGenHalfSize + newGenHalfSize + genSpace,-2,-2);
			lastGenPosX = HotdogGround[m_nCountHotdogActive].transform.position.x;
			lastGenHalfSize = newGenHalfSize;
			HotdogGround[m_nCountHotdogActive].SendMessage("SetType",new Vector3(1,m_nCountHotdogActive,1));
			HotdogGround[m_nCountHotdogActive].SendMessage("SetScore",m_fScoreNow);
			m_nCountHotdogActive ++;
			if(m_nCountHotdogActive == 9){
				m_nCountHotdogActive = 0;
			}
			m_fSaveTypeBefore[0] = 1;
		}else if(m_nRandomTypeGround == 2){//Create Potato
			PotatoGround_Active[m_nCountPotatoActive] = true;
			newGenHalfSize = 2.6f;
			PotatoGround[m_nCountPotatoActive].transform.position = new Vector3(lastGenPosX + lastGenHalfSize + newGenHalfSize + genSpace,-2,-2);
			lastGenPosX = PotatoGround[m_nCountPotatoActive].transform.position.x;
			lastGenHalfSize = newGenHalfSize;
			PotatoGround[m_nCountPotatoActive].SendMessage("SetType",new Vector3(2,m_nCountPotatoActive,1));
			PotatoGround[m_nCountPotatoActive].SendMessage("SetScore",m_fScoreNow);
			m_nCountPotatoActive ++;
			if(m_nCountPotatoActive == 7){
				m_nCountPotatoActive = 0;
			}
			m_fSaveTypeBefore[0] = 2;
		}else if(m_nRandomTypeGround == 3){//Create Tufu
			TufuGround_Active[m_nCountTufuActive] = true;
			if(!m_bNotCreateSlideGround && Level >= 3){
				m_nSlideTypeTufu[m_nCountTufuActive] = Random.Range(0,2);
				if(m_nSlideTypeTufu[m_nCountTufuActive] == 1){
					m_fRangeSlideTufu[m_nCountTufuActive] = Random.Range(4,6 + calLevel/2);
				}
			}
			newGenHalfSize = 2.2f;
			TufuGround[m_nCountTufuActive].transform.position = new Vector3(lastGenPosX + lastGenHalfSize + newGenHalfSize + genSpace,-2,-2);
			lastGenPosX = TufuGround[m_nCountTufuActive].transform.position.x + m_fRangeSlideTufu[m_nCountTufuActive];
			lastGenHalfSize = newGenHalfSize;
			TufuGround[m_nCountTufuActive].SendMessage("SetType",new Vector3(3,m_nCountTufuActive,1));
			TufuGround[m_nCountTufuActive].SendMessage("SetScore",m_fScoreNow);
			TufuGround[m_nCountTufuActive].SendMessage("SetSlide",new Vector3(TufuGround[m_nCountTufuActive].transform.position.x,m_nSlideTypeTufu[m_nCountTufuActive],m_fRangeSlideTufu[m_nCountTufuActive]));
			m_nCountTufuActive ++;
			if(m_nCountTufuActive == 8){
				m_nCountTufuActive = 0;
			}
			m_fSaveTypeBefore[0] = 3;
		}else if(m_nRandomTypeGround == 4){//Create PotatoBurned
			PotatoBurnedGround_Active[m_nCountPotatoBurnedActive] = true;
			newGenHalfSize = 2.8f;
			PotatoBurnedGround[m_nCountPotatoBurnedActive].transform.position = new Vector3(lastGenPosX + lastGenHalfSize + newGenHalfSize + genSpace,-2,-2);
			lastGenPosX = PotatoBurnedGround[m_nCountPotatoBurnedActive].transform.position.x;
			lastGenHalfSize = newGenHalfSize;
			PotatoBurnedGround[m_nCountPotatoBurnedActive].SendMessage("SetType",new Vector3(4,m_nCountPotatoBurnedActive,1));
			PotatoBurnedGround[m_nCountPotatoBurnedActive].SendMessage("SetScore",m_fScoreNow);
			m_nCountPotatoBurnedActive ++;
			if(m_nCountPotatoBurnedActive == 7){
				m_nCountPotatoBurnedActive = 0;
			}	
			m_fSaveTypeBefore[0] = 4;
		}

		// No helper spawns while a helper effect or boost is active. Otherwise the chance is 6 +
		// Level values out of 101, and never after burned potato.
		if(!m_bGetHelped && !ChicController.m_bGetBoostMode){// Helper
			m_fRandomHelper = Random.Range(0,101);
			if(m_fRandomHelper <= 5 + Level && m_fSaveTypeBefore[0] != 4){
				int checkHelper = Random.Range(0,2);
				m_fSendHelperType = checkHelper;
				if(checkHelper == 0){
					BoostHelper_Active[m_nCountBoostHelper] = true;
					// Helpers are set lower, at 5 to 5.1 in y, above potato ground, and at 5.6 to
					// 5.8 elsewhere, within 3 units of lastGenPosX.
					if(m_fSaveTypeBefore[0] != 2 && m_fSaveTypeBefore[0] != 4){
						BoostHelper[m_nCountBoostHelper].transform.position = new Vector3(lastGenPosX + Random.Range(-3f,3f),Random.Range(5.6f,5.8f),-2);
					}else{
						BoostHelper[m_nCountBoostHelper].transform.position = new Vector3(lastGenPosX + Random.Range(-3f,3f),Random.Range(5,5.1f),-2);
					}
					BoostHelper[m_nCountBoostHelper].SendMessage("SetTypeHelper",new Vector3(0,m_nCountBoostHelper,1));
					m_nCountBoostHelper ++;
					if(m_nCountBoostHelper == 6){
						m_nCountBoostHelper = 0;
					}
				}else if(checkHelper == 1){
					BarrierHelper_Active[m_nCountBarrierHelper] = true;
					if(m_fSaveTypeBefore[0] != 2 && m_fSaveTypeBefore[0] != 4){
						BarrierHelper[m_nCountBarrierHelper].transform.position = new Vector3(lastGenPosX + Random.Range(-3f,3f),Random.Range(5.6f,5.8f),-2);
					}else{
						BarrierHelper[m_nCountBarrierHelper].transform.position = new Vector3(lastGenPosX + Random.Range(-3f,3f),Random.Range(5,5.1f),-2);
					}
					BarrierHelper[m_nCountBarrierHelper].SendMessage("SetTypeHelper",new Vector3(1,m_nCountBarrierHelper,1));
					m_nCountBarrierHelper ++;
					if(m_nCountBarrierHelper == 6){
						m_nCountBarrierHelper = 0;
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns a ground piece by (type, slot). It parks the piece at y -20 and clears its flag; for
	/// beef and tofu it also zeroes the slide data, so a reused slot starts without a slide.
	/// </summary>
	void GetType(Vector3 Data){
		if((int)Data.x == 0){
			BeefGround_Active[(int)Data.y] = false;
			BeefGround[(int)Data.y].transform.position = new Vector3(0,-20,-2);
			m_nSlideTypeBeef[(int)Data.y] = 0;
			m_fRangeSlideBeef[(int)Data.y] = 0;
		}else if((int)Data.x == 1){
			HotdogGround_Active[(int)Data.y] = false;
			HotdogGround[(int)Data.y].transform.position = new Vector3(0,-20,-2);
		}else if((int)Data.x == 2){
			PotatoGround_Active[(int)Data.y] = false;
			PotatoGround[(int)Data.y].transform.position = new Vector3(0,-20,-2);
		}else if((int)Data.x == 3){
			TufuGround_Active[(int)Data.y] = false;
			TufuGround[(int)Data.y].transform.position = new Vector3(0,-20,-2);
			m_nSlideTypeTufu[(int)Data.y] = 0;
			m_fRangeSlideTufu[(int)Data.y] = 0;
		}else if((int)Data.x == 4){
			PotatoBurnedGround_Active[(int)Data.y] = false;
			PotatoBurnedGround[(int)Data.y].transform.position = new Vector3(0,-20,-2);
		}
	}

	/// <summary>
	/// Parks a helper at y -25; a barrier is also shrunk to 0.1 scale.
	/// </summary>
	void GetTypeHelp(Vector3 Data){
		if((int)Data.x == 0){
			BoostHelper_Active[(int)Data.y] = false;
			BoostHelper[(int)Data.y].transform.position = new Vector3(0,-25,-2);
		}else if((int)Data.x == 1){
			BarrierHelper_Active[(int)Data.y] = false;
			BarrierHelper[(int)Data.y].transform.position = new Vector3(0,-25,-2);
			BarrierHelper[(int)Data.y].transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		}
	}

	/// <summary>
	/// Parks a returned hazard at x -20, behind the course; a basket also goes to y -20.
	/// </summary>
	void GetTypeEnemy(Vector3 Data){
		if((int)Data.x == 0){
			Fork_Active[(int)Data.y] = false;
			Fork[(int)Data.y].transform.position = new Vector3(-20,0,0);
		}else if((int)Data.x == 1){
			Spartula_Active[(int)Data.y] = false;
			Spartula[(int)Data.y].transform.position = new Vector3(-20,0,0);
		}else if((int)Data.x == 2){
			OilBomb_Active[(int)Data.y] = false;
			OilBomb[(int)Data.y].transform.position = new Vector3(-20,0,0);
		}else if((int)Data.x == 3){
			Basket_Active[(int)Data.y] = false;
			Basket[(int)Data.y].transform.position = new Vector3(-20,-20,0);
		}
	}
}
