/*
 * Runs the waves of a level and its win screen. Awake resets the scene and reads the stored level
 * number into LevelId. Each Update sets up spawning for the current wave. Once no object tagged
 * Enemy is left, it hides the player and controls, freezes time and fills the result labels.
 * NextMission advances a static wave counter and reloads the scene, so progress survives the
 * reload, and after wave 5 it switches stage.
 */
using UnityEngine;
using System;

public class GCLevelComplete : MonoBehaviour {

	//Set in the editor
	public GameObject LevelCompleteUI; 
	public GameObject Player; 
	public GameObject EasyTouchControls;
	
	/// <summary>
	/// Static so it survives scene reloads; Awake overwrites it only when the stored level number
	/// is 1 or 2.
	/// </summary>
	private static int LevelId = 1;
	private static int WaveId = 1;
	/// <summary>
	/// Static and public so the level select screen can reset them and NextMission can advance them
	/// across reloads.
	/// </summary>
	public static int Level1_WaveId = 1;
	public static int Level2_WaveId = 1;
	private GameObject[] EnemiesRemaining;
	private GameObject[] CrocodilesRemaining;
	private GameObject[] AllosaurusRemaining;
	private GameObject[] RaptorsRemaining;

	//Levels Complete GUI
	public GameObject GOScoreLabel;
	public GameObject GOShotsLabel;
	public GameObject GOAccuracyLabel;
	public GameObject GOShotsGuiText;

	//Spawn Points
	public GameObject SpawnPoints1_5;
	public GameObject SpawnPoints6_10;
	public GameObject SpawnPoints11_15;
	public GameObject SpawnPoints16_20;

	private Spawner SpawnerScript;

	private int IntEnemiesKilled;
	private int Score;
	private int BulletsFired;
	private int Accuracy;

	private bool ShowAdOnce;

	void Start () {
		AdmobAd.Instance().LoadInterstitialAd(true);
	}

	void Awake () {
		//The level complete screen stays hidden until the level is won.
		LevelCompleteUI.SetActive(false);

		//The player is active at the start of a level
		Player.SetActive(true);
		
		//Touch controls remain on at the start of a level
		EasyTouchControls.SetActive(true);

		//In case the player dies and restarts the game will start
		Time.timeScale = 1;

		if (PlayerPrefs.GetInt ("LevelNumber") == 1) {
			LevelId = 1;
		}else if(PlayerPrefs.GetInt ("LevelNumber") == 2){
			LevelId = 2;
		}

		//Script:
		SpawnerScript = GetComponent<Spawner>();
	}
	
	void Update () {
		if (LevelId == 1) {
			WaveId = Level1_WaveId;
		} else if (LevelId == 2) {
			WaveId = Level2_WaveId;
		}

		switch (WaveId) {
		case 1:	//Wave 1
			//Deactivate the spawner script on the first wave
			SpawnerScript.enabled = false;
			break;
		// Each later wave switches on one more spawn point group and adds 5 units, from 5 at wave
		// 2 to 20 at wave 5.
		case 2:	//Wave 2
			SpawnPoints1_5.SetActive(true);
			SpawnerScript.totalUnits = 5;
			SpawnerScript.enabled = true;
			break;
		case 3: //Wave 3
			SpawnPoints1_5.SetActive(true);
			SpawnPoints6_10.SetActive(true);
			SpawnerScript.totalUnits = 10;
			SpawnerScript.enabled = true;
			break;
		case 4: //Wave 4
			SpawnPoints1_5.SetActive(true);
			SpawnPoints6_10.SetActive(true);
			SpawnPoints11_15.SetActive(true);
			SpawnerScript.totalUnits = 15;
			SpawnerScript.enabled = true;
			break;
		case 5: //Wave 5
			SpawnPoints1_5.SetActive(true);
			SpawnPoints6_10.SetActive(true);
			SpawnPoints11_15.SetActive(true);
			SpawnPoints16_20.SetActive(true);
			SpawnerScript.totalUnits = 20;
			SpawnerScript.enabled = true;
			break;
		default:	
			break;
		}	

		// The level is won as soon as no active object tagged Enemy remains.
		EnemiesRemaining = GameObject.FindGameObjectsWithTag ("Enemy");

		if (EnemiesRemaining.Length > 0) {
			ShowAdOnce = true;
		}

		if (EnemiesRemaining.Length <= 0) {

			Player.SetActive(false);
			LevelCompleteUI.SetActive(true);
			EasyTouchControls.SetActive(false);
			// Update keeps running at time scale 0, so the labels below are refilled every frame
			// while the screen shows.
			Time.timeScale = 0;

			// Parses the text of the shots display, which must hold an integer.
			BulletsFired = Convert.ToInt32(GOShotsGuiText.guiText.text);
			// Dividing by 1 avoids division by zero when no shots were fired. Score is kills times
			// 100, so 3 kills over 5 shots gives 300/5 = 60 %.
			if(BulletsFired < 1){
				Accuracy = Score/1;
			}else{
				Accuracy = Score/BulletsFired;
			}

			if(Score < 10){
				GOScoreLabel.GetComponent<UILabel>().text = "000";
			}else{
				GOScoreLabel.GetComponent<UILabel>().text = Convert.ToString(Score);
			}

			// Pads to three digits by prefixing the display text: 7 becomes 007 and 42 becomes
			// 042.
			if(BulletsFired > 9 && BulletsFired < 100){
				GOShotsLabel.GetComponent<UILabel>().text = "0" + GOShotsGuiText.guiText.text;
			}else if(BulletsFired > 0 && BulletsFired < 10){
				GOShotsLabel.GetComponent<UILabel>().text = "00" + GOShotsGuiText.guiText.text;
			}else if(BulletsFired < 1){
				GOShotsLabel.GetComponent<UILabel>().text = "000";
			}else{
				GOShotsLabel.GetComponent<UILabel>().text = GOShotsGuiText.guiText.text;
			}

			if(Accuracy <= 0){
				GOAccuracyLabel.GetComponent<UILabel>().text = "00 %";
			}else if(Accuracy < 10){
				GOAccuracyLabel.GetComponent<UILabel>().text = "0" + Convert.ToString(Accuracy) + " %";
			}else if(Accuracy > 100){
				// Above 100, for example 4 kills over 2 shots giving 200, the label shows 100 %.
				GOAccuracyLabel.GetComponent<UILabel>().text = "100 %";
			}else{
				GOAccuracyLabel.GetComponent<UILabel>().text = Convert.ToString(Accuracy) + " %";
			}
		}
	}

	/// <summary>
	/// Replaces the kill count rather than adding to it; 4 kills give a score of 400.
	/// </summary>
	public void EnemiesKilled(int intEnemyKilled){
		IntEnemiesKilled = intEnemyKilled;
		Score = IntEnemiesKilled * 100;
	}

	public void RestartLevel(){
		Application.LoadLevel(Application.loadedLevel);
		
	}
	
	/// <summary>
	/// Shows the loaded interstitial and requests a new one before leaving.
	/// </summary>
	public void MainMenu(){
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		Application.LoadLevel("MainMenu");
	}

	public void NextMission(){

		if (LevelId == 1) {
			
			Level1_WaveId++;
			// Waves 2 to 5 reload the same scene, and Update then sets up spawning for the new
			// wave.
			if(Level1_WaveId < 6){
				
				Application.LoadLevel(Application.loadedLevel);
				
			}else if(Level1_WaveId >= 6){
				
				// After wave 5 the stored level number and type choose the next stage in the cycle
				// level 1 Day, level 1 Night, level 2 Day, level 2 Night, then back to level 1
				// Day.
				Level1_WaveId = 1;
				
				//If level 1
				if(PlayerPrefs.GetInt ("LevelNumber") == 1){
					
					if(PlayerPrefs.GetString("LevelType") == "Night"){
						
						//Level 2 Day
						PlayerPrefs.SetInt("LevelNumber", 2);
						PlayerPrefs.SetString("LevelType", "Day");
						// Both keys are written before loading because the new scene's Awake reads
						// LevelNumber.
						Application.LoadLevel("Level2_CityLP_Day");
						
					}else if(PlayerPrefs.GetString("LevelType") == "Day"){
						
						//Same level at night
						PlayerPrefs.SetString("LevelType", "Night");
						Application.LoadLevel(Application.loadedLevel);
						
					}
					//Else if level 2
				}else if(PlayerPrefs.GetInt ("LevelNumber") == 2){
					
					if(PlayerPrefs.GetString("LevelType") == "Night"){
						
						//Level 1 Day
						PlayerPrefs.SetString("LevelType", "Day");
						PlayerPrefs.SetInt("LevelNumber", 1);
						Application.LoadLevel("Level1_ResidentialLP_Day");
						
					}else if(PlayerPrefs.GetString("LevelType") == "Day"){
						
						//Same level at night
						PlayerPrefs.SetString("LevelType", "Night");
						Application.LoadLevel(Application.loadedLevel);
					}      
				}
			}
		} else if (LevelId == 2) {
			
			// Level 2 uses its own counter; the stage switch below matches the level 1 branch.
			Level2_WaveId++;
			Debug.Log("Level 2: " + Level2_WaveId);
			
			if(Level2_WaveId < 6){
				
				Application.LoadLevel(Application.loadedLevel);
				
			}else if(Level2_WaveId >= 6){
				
				Level2_WaveId = 1;
				
				//If level 1
				if(PlayerPrefs.GetInt ("LevelNumber") == 1){
					
					if(PlayerPrefs.GetString("LevelType") == "Night"){
						
						//Level 2 Day
						PlayerPrefs.SetInt("LevelNumber", 2);
						PlayerPrefs.SetString("LevelType", "Day");
						Application.LoadLevel("Level2_CityLP_Day");
						
					}else if(PlayerPrefs.GetString("LevelType") == "Day"){
						
						//Same level at night
						PlayerPrefs.SetString("LevelType", "Night");
						Application.LoadLevel(Application.loadedLevel);
					}
					//Else if level 2
				}else if(PlayerPrefs.GetInt ("LevelNumber") == 2){
					
					if(PlayerPrefs.GetString("LevelType") == "Night"){
						
						//Level 1 Day
						PlayerPrefs.SetString("LevelType", "Day");
						PlayerPrefs.SetInt("LevelNumber", 1);
						Application.LoadLevel("Level1_ResidentialLP_Day");
						
					}else if(PlayerPrefs.GetString("LevelType") == "Day"){
						
						//Same level at night
						PlayerPrefs.SetString("LevelType", "Night");
						Application.LoadLevel(Application.loadedLevel);
					}
				}
			}
		}
	}
}
