/*
 * Drives the main menu camera each frame from static flags on MainMenuScript: it moves the camera
 * between the menu, options, achievement and story positions, fades a white overlay by changing
 * its material alpha, and ramps the first BGM source's volume according to two PlayerPrefs
 * switches. Start parents the background objects to the main camera so they travel with it and
 * picks the starting position. The achievement branch detaches them and the return-to-menu branch
 * reattaches them, with m_bCheckParentBG recording which state they are in. When the start-game
 * climb reaches y 10, the GamePlay scene loads.
 */
using System;

using UnityEngine;

using System.Collections.Generic;
public class CameraMainMenu : MonoBehaviour {
    public Renderer FadeWhite;
    /// <summary>
    /// Holds back the achievement descent until the white overlay is nearly opaque; the
    /// return-to-menu branch clears it.
    /// </summary>
    private bool RunCamera = false;
    public List<AudioSource> m_ASoundBGM;
    public GameObject Background;
    /// <summary>
    /// True while Background and ObjSubBG are detached from the camera, so each branch re-parents
    /// them only once.
    /// </summary>
    bool m_bCheckParentBG = false;
    public List<GameObject> ObjSubBG;
    /// <summary>
    /// Static, so it keeps its value across scene loads; each Start adds one.
    /// </summary>
    private static int count = 0;
    private bool m_bShowAds;
    void Start()
    {
        count++;
        LunarAdmob.cur.ShowFullScreen();
        //補開機背景
        Background.transform.parent = Camera.main.transform;
        //補其他數字
        for (int i = 0; i < ObjSubBG.Count; i++)
        {
            ObjSubBG[i].transform.parent = Camera.main.transform;     
        }
    
        // Only the first entry of m_ASoundBGM is played or faded, so the list needs at least one
        // source.
        m_ASoundBGM[0].Play();

        // The flag picks the menu position at x 0 or the story position at x -30, both at z -5.77.
        if(MainMenuScript.m_bStartBeforeMainMenu)
            transform.position = new Vector3(0,0,-5.77f);
        else if(!MainMenuScript.m_bStartBeforeMainMenu)
            transform.position = new Vector3(-30, 0, -5.77f);

       
        // The overlay starts fully transparent.
        FadeWhite.material.color = new Color(1, 1, 1, 0);
    }
    // Update is called once per frame
    void Update () {
               
        //開始遊戲動作
        if (MainMenuScript.m_bStartGame)
        {
            // Music is audible only when both keys equal 1; a missing key reads as 0, which takes
            // the silent branch.
            if (PlayerPrefs.GetInt("m_nCheckBGM") == 1 && PlayerPrefs.GetInt("m_nCheckMute") == 1)
            {
                if (m_ASoundBGM[0].volume <= 0)
                {
                    m_ASoundBGM[0].Stop();
                   m_ASoundBGM[0].volume = 0f;
                }
                else
                {
                    // The volume falls 2 per second, so from 1 it reaches 0 in about half a
                    // second, and the check above then stops the source.
                    m_ASoundBGM[0].volume -= Time.deltaTime * 2;
                }
            }
            else if(PlayerPrefs.GetInt("m_nCheckBGM") == 0 || PlayerPrefs.GetInt("m_nCheckMute") == 0)
            {
                m_ASoundBGM[0].volume = 0;
            }
            


            FadeWhite.material.color = Color.Lerp(FadeWhite.material.color, new Color(1, 1, 1, 0), 30 * Time.deltaTime);
            // MoveTowards cannot overshoot, so y lands exactly on 10 after one second from y 0 and
            // the load check below fires.
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(0, 10.0f, -5.77f), 10 * Time.deltaTime);
                if (transform.position.y >= 10.0f)
                {
                    MainMenuScript.m_fRotateCircle = 0;                 
                    System.GC.Collect();
                    Application.LoadLevel("GamePlay");
                    //進到遊戲場景
                }
        }
        //從主頁面到選項階段 
        else if (MainMenuScript.m_bGoToOption)
        {
            
                FadeWhite.material.color = new Color(1, 1, 1, 0);

               // Each frame closes a fraction 3.2 × deltaTime of the remaining gap, so the camera
               // eases toward x 24.81 and slows as it nears.
               transform.position = Vector3.Lerp(transform.position, new Vector3(24.81f, 0, -5.77f), 3.2f * Time.deltaTime);

            if (PlayerPrefs.GetInt("m_nCheckBGM") == 1 && PlayerPrefs.GetInt("m_nCheckMute") == 1)
            {
                if (m_ASoundBGM[0].volume >= 1)
                {
                    m_ASoundBGM[0].volume = 1;
                }
                else
                {
                    // The volume rises 0.5 per second, so full volume takes two seconds from
                    // silence; the check above clamps it at 1.
                    m_ASoundBGM[0].volume += Time.deltaTime * 0.5f;
                }
            }
            else if (PlayerPrefs.GetInt("m_nCheckBGM") == 0 || PlayerPrefs.GetInt("m_nCheckMute") == 0)
            {
                if (m_ASoundBGM[0].volume <= 0)
                {
                    m_ASoundBGM[0].volume = 0;
                }
                else
                {
                    m_ASoundBGM[0].volume -= Time.deltaTime ;
                }
            }
        }      
        //從選項回到主頁面
        else if (MainMenuScript.m_bGoToMainMenu && MainMenuScript.m_bStartBeforeMainMenu)
        {
            if (PlayerPrefs.GetInt("m_nCheckBGM") == 1 && PlayerPrefs.GetInt("m_nCheckMute") == 1)
            {
                if (m_ASoundBGM[0].volume >= 1)
                {
                    m_ASoundBGM[0].volume = 1;
                }
                else
                {
                    m_ASoundBGM[0].volume += Time.deltaTime * 0.5f;
                }
            }
            else if (PlayerPrefs.GetInt("m_nCheckBGM") == 0 || PlayerPrefs.GetInt("m_nCheckMute") == 0)
            {
                m_ASoundBGM[0].volume = 0;
            }
         

            RunCamera = false;
            transform.position = Vector3.Lerp(transform.position, new Vector3(0, 0, -5.77f), 6 * Time.deltaTime);
            // Until the camera climbs to within 0.05 of y 0, the overlay is held white.
            if (transform.position.y >= -0.05f)
            {
                FadeWhite.material.color = Color.Lerp(FadeWhite.material.color, new Color(1, 1, 1, 0), 5 * Time.deltaTime);

                if (m_bCheckParentBG)
                {
                    // Background is set to the threshold height before being attached to the
                    // camera again.
                    Background.transform.position = new Vector3(Background.transform.position.x, -0.05f, Background.transform.position.z);
                
                    Background.transform.parent = Camera.main.transform;
                    for (int i = 0; i < ObjSubBG.Count; i++)
                    {
                        ObjSubBG[i].transform.parent = Camera.main.transform;
                    }
                    m_bCheckParentBG = false;
                }
            }
            else if (transform.position.y < -0.05f)
            {
                FadeWhite.material.color = Color.white;
            }
        }
        //成就板
        else if (MainMenuScript.m_bGoToAchievement)
        {


            if (!m_bCheckParentBG)
            {
                Background.transform.parent = null;
                //補其他數字
                for (int i = 0; i < ObjSubBG.Count; i++)
                {
                    ObjSubBG[i].transform.parent = null;
                }
                m_bCheckParentBG = true;
            }

            // The descent waits for RunCamera, which is set once the overlay alpha reaches 0.95.
            if(RunCamera)
                if (transform.position != new Vector3(0, -20.1f, -5.77f))
                    transform.position = Vector3.MoveTowards(transform.position, new Vector3(0, -20.1f, -5.77f), 50 * Time.deltaTime);

            if (transform.position.y >= -20)
            {
                FadeWhite.material.color = Color.Lerp(FadeWhite.material.color, new Color(1, 1, 1, 1), 30 * Time.deltaTime);
                if (FadeWhite.material.color.a >= 0.95f)
                    RunCamera = true;
            }
            
            if (transform.position.y <= -20)
            {
                // Once the camera is below y -20, the flag is raised for MainMenuScript and the
                // overlay fades back out at rate 4.
                MainMenuScript.m_bParentCamera = true;            
                FadeWhite.material.color = Color.Lerp(FadeWhite.material.color, new Color(1, 1, 1, 0), 4 * Time.deltaTime);
            }

        }
        //到劇情頁
        else if (!MainMenuScript.m_bStartBeforeMainMenu && !MainMenuScript.m_bStory)
        {
            if (PlayerPrefs.GetInt("m_nCheckBGM") == 1 && PlayerPrefs.GetInt("m_nCheckMute") == 1)
            {
                if (m_ASoundBGM[0].volume >= 1)
                {
                    m_ASoundBGM[0].volume = 1;
                }
                else
                {
                    m_ASoundBGM[0].volume += Time.deltaTime * 0.5f;
                }
            }
            else if (PlayerPrefs.GetInt("m_nCheckBGM") == 0 || PlayerPrefs.GetInt("m_nCheckMute") == 0)
            {
                m_ASoundBGM[0].volume = 0;
            }
            // The camera eases toward the story position at x -30.
            transform.position = Vector3.Lerp(transform.position, new Vector3(-30, 0, -5.77f), 6 * Time.deltaTime);
        }
    }
}
