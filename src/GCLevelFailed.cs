/*
 * Shows the lose screen when the player's health runs out. Awake resets the scene and takes the
 * starting health from the PlayerHealth component. Every Update caches the active audio sources
 * and the listener and refills the score, shots and accuracy labels. When PlayerHeath brings
 * health to zero or below, it shows the screen, silences all cached audio and freezes time.
 */
using UnityEngine;
using System;
using System.Collections;

public class GCLevelFailed : MonoBehaviour {

	//Set in the editor
	public GameObject LevelFailedUI; 
	public GameObject Player; 
	public GameObject EasyTouchControls;

	int IntPlayerHealth = 100;

	//Levels Failed GUI
	public GameObject GOScoreLabel;
	public GameObject GOShotsLabel;
	public GameObject GOAccuracyLabel;
	public GameObject GOShotsGuiText;
	
	private int IntEnemiesKilled;
	private int Score;
	private int BulletsFired;
	private int Accuracy;
	private AudioListener CurrentAudioListener;
	private AudioSource[] AllAudioSources;

	void Start () {
		AdmobAd.Instance().LoadInterstitialAd(true);
	}

	void Awake () {
		//The level failed screen stays hidden until the player dies.
		LevelFailedUI.SetActive(false);

		//The player is active at the start of a level
		Player.SetActive(true);

		//Touch controls remain on at the start of a level
		EasyTouchControls.SetActive(true);

		//In case the player dies and restarts the game will start
		Time.timeScale = 1;

		IntPlayerHealth = Player.GetComponent<PlayerHealth>().TotalPlayerHealth;
	}
	
	void Update () {

		// Cached every frame for PlayerHeath, which silences each source found here.
		AllAudioSources = FindObjectsOfType<AudioSource> ();
		CurrentAudioListener = FindObjectOfType<AudioListener> ();

		BulletsFired = Convert.ToInt32(GOShotsGuiText.guiText.text);
		// Same formula as the win screen, kills times 100 over shots with 0 shots divided by 1;
		// for example 2 kills over 8 shots gives 25 %.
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
			GOAccuracyLabel.GetComponent<UILabel>().text = "000 %";
		}else if(Accuracy < 10){
			GOAccuracyLabel.GetComponent<UILabel>().text = "0" + Convert.ToString(Accuracy) + " %";
		}else if(Accuracy > 100){
			GOAccuracyLabel.GetComponent<UILabel>().text = "100 %";
		}else{
			GOAccuracyLabel.GetComponent<UILabel>().text = Convert.ToString(Accuracy) + " %";
		}
	}

	/// <summary>
	/// Health counts down from the value read in Awake; starting at 100 with hits of 30, it reaches
	/// -20 on the fourth hit, which ends the level.
	/// </summary>
	public void PlayerHeath(int damage){
		IntPlayerHealth -= damage;

		if (IntPlayerHealth <= 0) {
			LevelFailedUI.SetActive (true);
			Player.SetActive (false);
			EasyTouchControls.SetActive (false);
			
			// Each source is muted, stopped and disabled so nothing plays while the game is
			// paused.
			for (int i = 0; i < AllAudioSources.Length; ++i)
			{
				AllAudioSources[i].volume = 0.0f;
				AllAudioSources[i].audio.Stop();
				AllAudioSources[i].enabled = false;
			}

			CurrentAudioListener.GetComponent<AudioListener>().enabled = false;
			CurrentAudioListener.enabled = false;
			Time.timeScale = 0;
		}
	}

	/// <summary>
	/// Replaces the kill count rather than adding to it; Update turns the score into label text.
	/// </summary>
	public void EnemiesKilled(int intEnemyKilled){
		IntEnemiesKilled = intEnemyKilled;
		Score = IntEnemiesKilled * 100;
	}

	IEnumerator WaitForStopAudio(){
		yield return new WaitForSeconds(3);
		Time.timeScale = 0;
	}

	public void RestartLevel(){
		Application.LoadLevel(Application.loadedLevel);
		
	}
	
	public void MainMenu(){
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		Application.LoadLevel("MainMenu");
	}
}
