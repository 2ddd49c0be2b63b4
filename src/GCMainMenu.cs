/*
 * Sets default enemy and level types for the main menu and handles its start and store page
 * buttons.
 */
using UnityEngine;

public class GCMainMenu : MonoBehaviour {

	void Start () {
		AdmobAd.Instance().LoadInterstitialAd(true);
	}

	void Awake () {
		PlayerPrefs.SetString("EnemyType", "Raptor");
		PlayerPrefs.SetString("LevelType", "Day");
	}

	public void StartGame(){
	    Application.LoadLevel("LevelSelect");
	}

	public void MoreGames(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
}
