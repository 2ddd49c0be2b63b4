/*
 * Keeps the in-game HUD current: Update writes score, health and ammo to their labels every frame,
 * while PlayerHealth and EnemiesKilled change the values behind them.
 */
using UnityEngine;
using System;

public class GameControllerGUI: MonoBehaviour
{	
	private GameObject[] EnemiesRemaining;
	private GameObject[] AllosaurusRemaining;
	private GameObject[] RaptorRemaining;
	
	
	//Labels
	public GameObject GOScoreLabel;
	public GameObject GOHealthLabel;
	public GameObject GOAmmoLabel;
	public GameObject GOAmmoGuiText;
	
	private int IntEnemiesKilled;
	private int Score;
	private int Accuracy;
	
	int PlayerHealthInt = 100;
	
	void Awake(){
		// Needs an object tagged Player with a PlayerHealth component when the scene loads.
		PlayerHealthInt = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>().TotalPlayerHealth;
	}
	
	void Update(){
		
		EnemiesRemaining = GameObject.FindGameObjectsWithTag("Enemy"); 
		
		GOScoreLabel.GetComponent<UILabel> ().text = Convert.ToString (Score);
		GOHealthLabel.GetComponent<UILabel> ().text = Convert.ToString (PlayerHealthInt);
		GOAmmoLabel.GetComponent<UILabel> ().text = GOAmmoGuiText.guiText.text;
	}
	
	public void PlayerHealth(int damage)
	{
		PlayerHealthInt -= damage;
	}
	
	/// <summary>
	/// Score is kills times 100, and the count is forwarded by SendMessage to EnemiesInScene on the
	/// components of this GameObject.
	/// </summary>
	public void EnemiesKilled(int intEnemyKilled){
		IntEnemiesKilled = intEnemyKilled;
		Score = IntEnemiesKilled * 100;
		
		//And send the kill count on
		gameObject.SendMessage("EnemiesInScene",IntEnemiesKilled);
	}
	
	public void CalculateAccuracy(int IntBulletsFired){
		// Logs the argument negated, so -12 is logged as 12.
		Debug.Log ("TotalBulletsShot: " + IntBulletsFired*-1);
	}
}
