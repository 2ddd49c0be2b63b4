/*
 * Keeps the player's health, lowers it by each damage amount passed to PlayerIsHurt and reports it
 * every frame to the LevelController on the GameController object.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
	private SceneFadeInOut SceneFadeInOutScript;
	private float Timer;
	private bool PlayerDead;
	private LevelController LevelControllerScript;
	private GameControllerGUI GameControllerGuiScript;

	public int TotalPlayerHealth = 100;
	public float ResetAfterDeathTime = 5f;

	void Awake ()
	{
		SceneFadeInOutScript = GameObject.FindGameObjectWithTag ("Fader").GetComponent <SceneFadeInOut>();
		LevelControllerScript = GameObject.FindGameObjectWithTag ("GameController").GetComponent <LevelController>();
		GameControllerGuiScript = GameObject.FindGameObjectWithTag ("GameController").GetComponent <GameControllerGUI>();
	}

	// Update is called once per frame
	void Update ()
	{
		LevelControllerScript.PlayerHealth (TotalPlayerHealth);
		if (TotalPlayerHealth <= 0)
		{
		}
	}

	void LevelReset ()
	{
		Timer += Time.deltaTime;
		transform.Rotate (Vector3.forward * -100 * Time.deltaTime);
		SceneFadeInOutScript.EndScene();
	}

	public void PlayerIsHurt (int damage)
	{
		// Health can fall below zero here; LevelController treats any value of zero or less as
		// death and works out the score.
		TotalPlayerHealth -= damage;
	}

	void OnGUI ()
	{
	}
}
