/*
 * Sets the level's lighting and skybox from saved preferences, then each frame counts living
 * enemies, works out kills and pushes that number to the in-game, level-complete and level-failed
 * screens. MaxEnemiesNumber only ever rises, taking the larger of its old value and the scene's
 * placed enemies plus those the spawner has made, so kills never drop when enemies vanish. Player
 * health comes in through PlayerHealth and is kept in a static field, which triggers the score
 * calculation once it reaches zero or below.
 */
using UnityEngine;

public class LevelController : MonoBehaviour
{
	private int MaxEnemiesNumber, CurrentEnemiesNumber, Score, EnemiesKilled, SceneEnemiesNumber;
	/// <summary>
	/// Being static, the value is shared by every instance and survives scene loads; it starts at
	/// 100 until the first report comes in.
	/// </summary>
	private static int PlayerHealthInt = 100;
	private GameObject[] Enemies, SpawnPoints;
	private GameControllerGUI GameControllerGuiScript;
	private GCLevelComplete GCLevelCompleteScript;
	private GCLevelFailed GCLevelFailedScript;
	private CharacterController PlayerChrController;
	private Spawner SpawnerScript;
	private AudioSource PlayerAudio;
	
	public GameObject PlayerSpotLight;
	public GameObject Lights;
	public Material SkyboxLevel1_Day, SkyboxLevel1_Night, SkyboxLevel2_Day, SkyboxLevel2_Night;
	
	// Use this for initialization
	void Awake ()
	{
		GameControllerGuiScript = GetComponent <GameControllerGUI>();
		GCLevelCompleteScript = GetComponent <GCLevelComplete> ();
		GCLevelFailedScript = GetComponent <GCLevelFailed> ();
		PlayerChrController = GameObject.FindGameObjectWithTag ("Player").GetComponent <CharacterController> ();
		SpawnPoints = GameObject.FindGameObjectsWithTag ("SpawnPoint");
		SpawnerScript = GetComponent <Spawner> ();
		SceneEnemiesNumber = GameObject.FindGameObjectsWithTag ("Enemy").Length;
		PlayerAudio = GameObject.FindGameObjectWithTag ("Player").GetComponent <AudioSource>();
		
		PlayerSpotLight = GameObject.FindGameObjectWithTag ("PlayerSpotLight");
		Lights = GameObject.FindGameObjectWithTag ("CustomLights");

		// The public light fields have just been replaced by tag lookups. A LevelNumber other than
		// 1 or 2, or a LevelType other than Day or Night, leaves the lights and skybox as the
		// scene has them.
		if (PlayerPrefs.GetInt ("LevelNumber") == 1)
		{
			if (PlayerPrefs.GetString ("LevelType") == "Day")
			{
				PlayerSpotLight.SetActive (false);
				Lights.SetActive (true);
				RenderSettings.skybox = SkyboxLevel1_Day;
			}
			else if (PlayerPrefs.GetString ("LevelType") == "Night")
			{
				PlayerSpotLight.SetActive (true);
				Lights.SetActive (false);
				RenderSettings.skybox = SkyboxLevel1_Night;
			}
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 2)
		{
			if (PlayerPrefs.GetString ("LevelType") == "Day")
			{
				PlayerSpotLight.SetActive (false);
				Lights.SetActive (true);
				RenderSettings.skybox = SkyboxLevel2_Day;
			}
			else if (PlayerPrefs.GetString ("LevelType") == "Night")
			{
				PlayerSpotLight.SetActive (true);
				Lights.SetActive (false);
				RenderSettings.skybox = SkyboxLevel2_Night;
			}
		}

	}
	
	void Update ()
	{
		Enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		CurrentEnemiesNumber = Enemies.Length;
		
		// The enemies placed in the scene and those spawned since make the total, so kills are total
		// minus alive; e.g. 8 in all with 3 alive gives 5 kills.
		if (MaxEnemiesNumber < SceneEnemiesNumber + SpawnerScript.UnitsSpawned)
		{
			MaxEnemiesNumber = SceneEnemiesNumber + SpawnerScript.UnitsSpawned;
		}
		
		if (PlayerHealthInt <= 0)
		{
			// Each kill is worth 100; for example, 10 enemies in total with 4 alive gives 600.
			Score = (MaxEnemiesNumber - CurrentEnemiesNumber) * 100;
			Debug.Log ("Score: " + Score);
		}
		
		EnemiesKilled = MaxEnemiesNumber - CurrentEnemiesNumber;
		
		GameControllerGuiScript.EnemiesKilled (EnemiesKilled);
		GCLevelCompleteScript.EnemiesKilled (EnemiesKilled);		
		GCLevelFailedScript.EnemiesKilled (EnemiesKilled);
	}

	//les ennemies viendront envoyern cette methode comme une communication pour agir depuis ici en tant que gestionnaire.
	public void EnemiesInScene (int enemiesRemaining)
	{
		// The count set here is replaced by the tag count on the next Update.
		CurrentEnemiesNumber = enemiesRemaining;
		if (MaxEnemiesNumber < CurrentEnemiesNumber)
		{
			MaxEnemiesNumber = CurrentEnemiesNumber;
		}
	}

	//mettra a jour ici la sante du joueur.
	public void PlayerHealth(int healthInt)
	{
		PlayerHealthInt = healthInt;
	}
}
