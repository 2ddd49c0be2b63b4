/*
 * Runs the level select menu. Awake starts or stops the menu music from the stored setting and
 * resets progress. Each level button shows an ad, hides the menu, stores the level, level type and
 * enemy type, then loads that level's scene in the background.
 */
using UnityEngine;

public class GCLevelSelect : MonoBehaviour {
	
	public GameObject LoadingIcon;
	public GameObject SpriteLabel;
	public GameObject ButtonLevel1;
	
	public GameObject ButtonLevel2;
	
	private bool Loading;
	
	void Awake(){
		LoadingIcon.SetActive(false);
		Loading = false;
		Time.timeScale = 1;
		
		// Values other than 1 or 0 leave the music as it is.
		if(PlayerPrefs.GetInt("Music") == 1){
			audio.Play();
		}else if(PlayerPrefs.GetInt("Music") == 0){
			audio.Stop();
		}
		
		// Resets to stage 1 Day, wave 1, whenever this menu loads, so the NextMission cycle starts
		// from the beginning.
		PlayerPrefs.SetInt("LevelNumber", 1);
		PlayerPrefs.SetString("LevelType", "Day");
		GCLevelComplete.Level1_WaveId = 1;
		GCLevelComplete.Level2_WaveId = 1;
		
	}

	void Start () {
		AdmobAd.Instance().LoadInterstitialAd(true);
	}

	public void Level1(){
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);

		LoadingIcon.SetActive(true);
		Loading = true;
		SpriteLabel.SetActive(false);
		ButtonLevel1.SetActive(false);
		ButtonLevel2.SetActive(false);

		//this needs to be before start level
		PlayerPrefs.SetInt("LevelNumber", 1);
		PlayerPrefs.SetString("LevelType", "Day");
		PlayerPrefs.SetString("EnemyType", "Raptor");
		
		Application.LoadLevelAsync("Level1_ResidentialLP_Day");
	}
	
	public void Level2(){
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);

		LoadingIcon.SetActive(true);
		Loading = true;
		SpriteLabel.SetActive(false);
		ButtonLevel1.SetActive(false);
		ButtonLevel2.SetActive(false);

		// Stored before the async load so the loaded scene reads level 2 from LevelNumber.
		PlayerPrefs.SetInt("LevelNumber", 2);
		PlayerPrefs.SetString("LevelType", "Day");
		PlayerPrefs.SetString("EnemyType", "Allosaurus");

		Application.LoadLevelAsync("Level2_CityLP_Day");

	}

}
