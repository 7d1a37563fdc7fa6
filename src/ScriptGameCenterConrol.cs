/*
 * On iPhone only, loads Game Center achievement metadata and leaderboards through static events
 * hooked in scene 0, then retries every 5 seconds to report scores from MainMenuScript.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ScriptGameCenterConrol : MonoBehaviour {

	private List<GameCenterAchievementMetadata> achievementMetadata;
	private List<GameCenterLeaderboard> leaderboards;
	bool CheckUpdate;
	Action<List<GameCenterAchievementMetadata>> onAchievementMetadataLoaded;
	Action<List<GameCenterLeaderboard>> onCategoriesLoaded;
	void Start () {
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			if(Application.loadedLevel == 0){
				GameCenterManager.achievementMetadataLoaded += onAchievementMetadataLoaded = (List<GameCenterAchievementMetadata> achievementMetadata) => {
					this.achievementMetadata = achievementMetadata;
				};
			
				GameCenterManager.categoriesLoaded += onCategoriesLoaded = (List<GameCenterLeaderboard> leaderboards) => {
					this.leaderboards = leaderboards;
				};
			
				GameCenterBinding.authenticateLocalPlayer ();
				GameCenterBinding.retrieveAchievementMetadata ();
			}
			StartCoroutine(UpdateAcheiveGameCenter());
		}
	}

	// The events are static and outlive the scene, so this visit's handlers leave with it.
	void OnDestroy () {
		GameCenterManager.achievementMetadataLoaded -= onAchievementMetadataLoaded;
		GameCenterManager.categoriesLoaded -= onCategoriesLoaded;
	}

	void Update () {
		
	}
	IEnumerator UpdateAcheiveGameCenter()
	{
		yield return new WaitForSeconds(5f);
		// Needs at least 27 metadata entries; achievement i is reported with
		// MainMenuScript.m_nScoreACM[i], matched by list order.
		if ( achievementMetadata != null && achievementMetadata.Count > 0 )
		{
			for(int i=0;i<27;i++){
				GameCenterBinding.reportAchievement( achievementMetadata[i].identifier, MainMenuScript.m_nScoreACM[i] );
			}
			CheckUpdate = true;
		}
		
		if ( leaderboards != null && leaderboards.Count > 0 )
		{
			GameCenterBinding.reportScore( MainMenuScript.m_nHighScoreACMGamecenter, leaderboards[0].leaderboardId );
		}
		// Each pass also reports the high score to the first leaderboard. A new pass starts 5
		// seconds later until the achievements are reported; outside scene 0 nothing here fills
		// the lists, so the passes keep repeating.
		if (!CheckUpdate) {
						StartCoroutine (UpdateAcheiveGameCenter ());
				}
	}
	
	void OnGUI()
	{
	}

}
