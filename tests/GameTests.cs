/*
 * Checks the game scripts against the scenes that Scenes builds, through the in-memory engine in
 * Host. Each test loads a scene, runs frames with Host.Frame and calls the scripts' public
 * methods. It then asserts on object state, labels, PlayerPrefs and console output caught by Log.
 * State lives in static fields, such as the object list, the prefs, Time.timeScale and the wave
 * ids on GCLevelComplete, so some tests put back what they change.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Register appends to the scene list, so it runs once per process here rather than once per
	/// test.
	/// </summary>
	static GameTests ()
	{
		Scenes.Register ();
	}

	public GameTests ()
	{
		// xUnit builds a new instance per test, so every test starts with empty prefs;
		// Time.timeScale and the static wave ids are not reset here.
		PlayerPrefs.DeleteAll ();
	}

	/// <summary>
	/// Returns the first active object of type T in the freshly built and awakened scene, or null.
	/// </summary>
	static T Load<T> (string scene) where T : Object
	{
		Application.LoadLevel (scene);
		return Object.FindObjectOfType<T> ();
	}

	static GCLevelComplete LoadLevel1 ()
	{
		// The prefs are set before loading, so they are in place when the scene's scripts first
		// run.
		PlayerPrefs.SetInt ("LevelNumber", 1);
		PlayerPrefs.SetString ("LevelType", "Day");
		return Load<GCLevelComplete> ("Level1_ResidentialLP_Day");
	}

	static void Frames (int count)
	{
		for (int i = 0; i < count; i++)
			Host.Frame (0.1f);
	}

	/// <summary>
	/// Debug.Log in this engine writes to Console, so swapping Console.Out catches script logs too.
	/// The finally block puts the console back even if the action throws.
	/// </summary>
	static string Log (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		try
		{
			action ();
		}
		finally
		{
			Console.SetOut (console);
		}
		return log.ToString ();
	}

	static string Text (GameObject label) => label.GetComponent<UILabel> ().text;

	static void KillAll ()
	{
		// Only active enemies are found, so the inactive spawn template survives.
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag ("Enemy"))
			Object.Destroy (enemy);
	}

	[Fact]
	public void MainMenuSetsDayAndRaptorsLoadsAnAdAndStarts ()
	{
		GCMainMenu menu = Load<GCMainMenu> ("MainMenu");
		Assert.Equal ("Raptor", PlayerPrefs.GetString ("EnemyType"));
		Assert.Equal ("Day", PlayerPrefs.GetString ("LevelType"));
		// The interstitial ad is expected to load during the first frame, not during the scene
		// load.
		Assert.Contains ("Interstitial ad loaded", Log (() => Frames (1)));
		Assert.Contains ("Opening https://play.google.com/", Log (menu.MoreGames));
		menu.StartGame ();
		Assert.Equal ("LevelSelect", Application.loadedLevelName);
	}

	[Fact]
	public void MenuSoundSwitchesStopAndStartMusicAndSound ()
	{
		// Set to 0 first to check that loading the menu puts it back to 1.
		Time.timeScale = 0;
		MainMenuAudio menu = Load<MainMenuAudio> ("MainMenu");
		// This is the controller's first AudioSource, the one Scenes started playing.
		AudioSource music = menu.audio;
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, PlayerPrefs.GetInt ("Audio"));
		menu.StopMusic ();
		Assert.False (music.isPlaying);
		Assert.True (menu.MusicStopButton.activeSelf && !menu.MusicPlayButton.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("Music"));
		menu.StartMusic ();
		Assert.True (music.isPlaying);
		Assert.True (menu.MusicPlayButton.activeSelf && !menu.MusicStopButton.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
		menu.StopSound ();
		Assert.True (menu.SoundStopButton.activeSelf && !menu.SoundPlayButton.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("Audio"));
		menu.StartSound ();
		Assert.True (menu.SoundPlayButton.activeSelf && !menu.SoundStopButton.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("Audio"));
	}

	[Fact]
	public void StartButtonLoadsTheNextSceneInBuildOrder ()
	{
		Load<MenuClickSender> ("MainMenu").StartGame ();
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal ("LevelSelect", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectStartsALevelWithItsEnemies ()
	{
		PlayerPrefs.SetInt ("Music", 1);
		PlayerPrefs.SetInt ("LevelNumber", 2);
		GCLevelComplete.Level2_WaveId = 3;
		GCLevelSelect select = Load<GCLevelSelect> ("LevelSelect");
		Assert.False (select.LoadingIcon.activeSelf);
		Assert.True (select.audio.isPlaying);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelNumber"));
		Assert.Equal ("Day", PlayerPrefs.GetString ("LevelType"));
		Frames (1);
		Assert.Contains ("Showing an interstitial ad", Log (select.Level2));
		Assert.True (select.LoadingIcon.activeSelf);
		Assert.False (select.SpriteLabel.activeSelf || select.ButtonLevel1.activeSelf || select.ButtonLevel2.activeSelf);
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelNumber"));
		Assert.Equal ("Allosaurus", PlayerPrefs.GetString ("EnemyType"));
		// LoadLevelAsync completes on the second Host.Frame after the call, so two frames are
		// needed.
		Frames (2);
		Assert.Equal ("Level2_CityLP_Day", Application.loadedLevelName);
		Assert.False (Object.FindObjectOfType<Spawner> ().enabled);
	}

	[Fact]
	public void LoadingIconTurnsAboutZ ()
	{
		GCLevelSelect select = Load<GCLevelSelect> ("LevelSelect");
		select.LoadingIcon.SetActive (true);
		// With a time scale of 1, a 0.5 s frame gives deltaTime 0.5, so 5 degrees means the icon
		// turns 10 degrees a second.
		Host.Frame (0.5f);
		Assert.Equal (5f, select.LoadingIcon.transform.eulerAngles.z);
	}

	[Fact]
	public void LevelLightsAndSkyFollowLevelAndTimeOfDay ()
	{
		LoadLevel1 ();
		// A day level keeps the custom lights and drops the player spotlight; night swaps them.
		Assert.True (GameObject.FindGameObjectWithTag ("CustomLights") && !GameObject.FindGameObjectWithTag ("PlayerSpotLight"));
		Assert.Equal ("SkyboxLevel1_Day", RenderSettings.skybox.name);
		PlayerPrefs.SetInt ("LevelNumber", 2);
		PlayerPrefs.SetString ("LevelType", "Night");
		// Level 2 by night still loads the Day scene; the skybox and lights come from the prefs.
		Application.LoadLevel ("Level2_CityLP_Day");
		Assert.True (GameObject.FindGameObjectWithTag ("PlayerSpotLight") && !GameObject.FindGameObjectWithTag ("CustomLights"));
		Assert.Equal ("SkyboxLevel2_Night", RenderSettings.skybox.name);
	}

	[Fact]
	public void KillsAreCountedFromTheTotalSpawnedAndScored ()
	{
		GCLevelComplete.Level1_WaveId = 2;
		GCLevelFailed failed = LoadLevel1 ().GetComponent<GCLevelFailed> ();
		Frames (1);
		// One enemy killed between frames should score 100 on the HUD and on the failed screen.
		Object.Destroy (GameObject.FindGameObjectWithTag ("Enemy"));
		Frames (2);
		// Reset before the asserts, since a failing assert throws and would leave the static wave
		// id at 2 for later tests.
		GCLevelComplete.Level1_WaveId = 1;
		Assert.Equal ("100", Text (GameObject.Find ("ScoreLabel")));
		Assert.Equal ("100", Text (failed.GOScoreLabel));
	}

	[Fact]
	public void HudShowsScoreHealthAndAmmo ()
	{
		GameControllerGUI gui = LoadLevel1 ().GetComponent<GameControllerGUI> ();
		gui.PlayerHealth (40);
		Frames (1);
		Assert.Equal ("0", Text (gui.GOScoreLabel));
		// Health starts at 100, so 40 damage shows 60; ammo shows the full clip of 7.
		Assert.Equal ("60", Text (gui.GOHealthLabel));
		Assert.Equal ("7", Text (gui.GOAmmoLabel));
		Assert.Contains ("TotalBulletsShot: -3", Log (() => gui.CalculateAccuracy (3)));
	}

	[Fact]
	public void PlayerHealthIsLoweredAndReportedToTheLevel ()
	{
		LoadLevel1 ();
		PlayerHealth health = Object.FindObjectOfType<PlayerHealth> ();
		Frames (1);
		health.PlayerIsHurt (100);
		Assert.Equal (0, health.TotalPlayerHealth);
		// Once health reaches 0, later frames log the result with a score of 0.
		Assert.Contains ("Score: 0", Log (() => Frames (2)));
	}

	[Fact]
	public void WavesTurnOnSpawnPointsWhereTheSpawnerMakesUnits ()
	{
		GCLevelComplete complete = LoadLevel1 ();
		Frames (15);
		Assert.False (complete.GetComponent<Spawner> ().enabled);
		// Only the two prebuilt enemies remain after these frames, and the spawner is switched
		// off.
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("Enemy").Length);
		complete.NextMission ();
		// Each NextMission reloads the scene and destroys the old controller, so the current one
		// is looked up again.
		Object.FindObjectOfType<GCLevelComplete> ().NextMission ();
		complete = Object.FindObjectOfType<GCLevelComplete> ();
		Frames (15);
		Assert.True (complete.SpawnPoints6_10.activeSelf && !complete.SpawnPoints11_15.activeSelf);
		Vector3[] points = GameObject.FindGameObjectsWithTag ("SpawnPoint").Select (p => p.transform.position).ToArray ();
		GameObject[] units = GameObject.FindGameObjectsWithTag ("Enemy").Where (e => e.name == "Raptor(Clone)").ToArray ();
		Assert.Equal (10, units.Length);
		// Equal sorted positions mean each of the ten units stands on its own active spawn point.
		Assert.Equal (points.OrderBy (p => p.x), units.Select (u => u.transform.position).OrderBy (p => p.x));
		// Eighteen more calls make twenty in all, which the next test shows lands back on level 1
		// by day, so later tests start from there.
		for (int i = 0; i < 18; i++)
			Object.FindObjectOfType<GCLevelComplete> ().NextMission ();
	}

	[Fact]
	public void LevelCompleteStopsPlayAndShowsTheResult ()
	{
		GCLevelComplete complete = LoadLevel1 ();
		Frames (1);
		KillAll ();
		Frames (1);
		Assert.True (complete.LevelCompleteUI.activeSelf);
		Assert.False (complete.Player.activeSelf || complete.EasyTouchControls.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("200", Text (complete.GOScoreLabel));
		// No shots show as three zeros, and accuracy with no shots is 100 %.
		Assert.Equal ("000", Text (complete.GOShotsLabel));
		Assert.Equal ("100 %", Text (complete.GOAccuracyLabel));
	}

	[Fact]
	public void ResultScreensPadShotsAndBoundAccuracy ()
	{
		GCLevelComplete complete = LoadLevel1 ();
		Frames (1);
		Assert.Equal ("000 %", Text (complete.GetComponent<GCLevelFailed> ().GOAccuracyLabel));
		KillAll ();
		// With two kills, for a score of 200, the expected accuracies match 200 divided by shots,
		// truncated and padded to two digits. For example, 200/7 gives 28, 200/42 gives 04 and
		// 200/300 gives 00.
		foreach ((string fired, string shots, string accuracy) in new[] { ("7", "007", "28 %"), ("42", "042", "04 %"), ("300", "300", "00 %") })
		{
			complete.GOShotsGuiText.guiText.text = fired;
			Frames (1);
			Assert.Equal (shots, Text (complete.GOShotsLabel));
			Assert.Equal (accuracy, Text (complete.GOAccuracyLabel));
		}
	}

	[Fact]
	public void NextMissionGoesThroughWavesAndStagesAndBack ()
	{
		LoadLevel1 ();
		string[] stages = Enumerable.Range (1, 20).Select (i => {
			GCLevelComplete mission = Object.FindObjectOfType<GCLevelComplete> ();
			mission.NextMission ();
			// The expected strings never contain this suffix, so every call must reload the scene.
			return PlayerPrefs.GetInt ("LevelNumber") + " " + PlayerPrefs.GetString ("LevelType") + " " + Application.loadedLevelName + (mission ? " not reloaded" : "");
		}).ToArray ();
		// Calls 1 to 4 and call 20 stay on level 1 by day. Calls 5 to 9 give level 1 night, 10 to
		// 14 level 2 day, and 15 to 19 level 2 night.
		string[] expected = Enumerable.Range (1, 20).Select (i => i < 5 || i == 20 ? "1 Day Level1_ResidentialLP_Day" : i < 10 ? "1 Night Level1_ResidentialLP_Day"
			: i < 15 ? "2 Day Level2_CityLP_Day" : "2 Night Level2_CityLP_Day").ToArray ();
		Assert.Equal (expected, stages);
		GCLevelComplete complete = Object.FindObjectOfType<GCLevelComplete> ();
		Frames (1);
		Assert.False (complete.GetComponent<Spawner> ().enabled);
		complete.RestartLevel ();
		// RestartLevel reloads the scene, so the old controller is destroyed and converts to
		// false.
		Assert.False (complete);
		Assert.Equal ("Level1_ResidentialLP_Day", Application.loadedLevelName);
		Frames (1);
		Assert.Contains ("Showing an interstitial ad", Log (Object.FindObjectOfType<GCLevelComplete> ().MainMenu));
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelFailedStopsPlayAndSilencesEverySource ()
	{
		PlayerPrefs.SetInt ("Music", 1);
		GCLevelFailed failed = LoadLevel1 ().GetComponent<GCLevelFailed> ();
		Frames (1);
		// Collected before the failure, since FindObjectsOfType skips objects that are then
		// deactivated, such as the player.
		AudioSource[] sources = Object.FindObjectsOfType<AudioSource> ();
		// 60 damage alone does not fail the level; 40 more, reaching 100, does.
		failed.PlayerHeath (60);
		Assert.False (failed.LevelFailedUI.activeSelf);
		failed.PlayerHeath (40);
		Assert.True (failed.LevelFailedUI.activeSelf);
		Assert.False (failed.Player.activeSelf || failed.EasyTouchControls.activeSelf);
		Assert.All (sources, s => Assert.True (s.volume == 0 && !s.isPlaying && !s.enabled));
		Assert.False (failed.Player.GetComponent<AudioListener> ().enabled);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void LevelSoundSettingsPlayMusicAndSilenceSounds ()
	{
		PlayerPrefs.SetInt ("Music", 1);
		PlayerPrefs.SetInt ("Audio", 0);
		LoadLevel1 ();
		// Music 1 plays the controller's source. Audio 0 disables the sound sources on the player,
		// the first enemy, the weapon manager and the handgun.
		Assert.True (GameObject.FindGameObjectWithTag ("GameController").audio.isPlaying);
		foreach (string tag in new[] { "Player", "Enemy", "WeaponManager", "Deagle" })
			Assert.False (GameObject.FindGameObjectWithTag (tag).audio.enabled);
	}

	[Fact]
	public void TouchControlsReachTheGunOutAndTheWeaponManager ()
	{
		LoadLevel1 ();
		GcUiControl controls = Object.FindObjectOfType<GcUiControl> ();
		string log = Log (() => {
			controls.WeaponFire ();
			controls.Zoom ();
			controls.Reload ();
		});
		Assert.Contains ("Deagle fires", log);
		Assert.Contains ("Deagle aims", log);
		Assert.Contains ("Deagle reloads", log);
		// One shot adds 1 to the shared shots text, which starts at 0.
		Assert.Equal ("1", GameObject.Find ("ShotsGuiText").guiText.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("Fire"));
		controls.NotFiring ();
		Assert.Equal (0, PlayerPrefs.GetInt ("Fire"));
		// Each ChangeWeapon moves on in the WeaponManager's order: Deagle, AssaultRifle,
		// SniperRifle.
		controls.ChangeWeapon ();
		Frames (1);
		Assert.Contains ("AssaultRifle fires", Log (controls.WeaponFire));
		controls.ChangeWeapon ();
		Frames (1);
		log = Log (() => {
			controls.WeaponFire ();
			controls.Zoom ();
			controls.Reload ();
			controls.NotFiring ();
		});
		foreach (string done in new[] { "fires", "aims", "reloads", "stops firing" })
			Assert.Contains ("SniperRifle " + done, log);
	}

	[Fact]
	public void TouchControlsPreferTheHandgunAndNeedAWeaponManager ()
	{
		LoadLevel1 ();
		GcUiControl controls = Object.FindObjectOfType<GcUiControl> ();
		GameObject[] guns = Object.FindObjectOfType<WeaponManager> ().Weapons;
		// With two guns out, the handgun takes the shot. Once it is hidden the rifle fires, twice
		// counting WeaponKeepFiring.
		guns[1].SetActive (true);
		Frames (1);
		Assert.DoesNotContain ("AssaultRifle", Log (controls.WeaponFire));
		guns[0].SetActive (false);
		Frames (1);
		string log = Log (() => {
			controls.WeaponFire ();
			controls.WeaponKeepFiring ();
			Assert.Equal (1, PlayerPrefs.GetInt ("Fire"));
			controls.NotFiring ();
		});
		Assert.Equal (2, log.Split ("AssaultRifle fires").Length - 1);
		Assert.Contains ("AssaultRifle stops firing", log);
		Assert.Equal (0, PlayerPrefs.GetInt ("Fire"));
		GameObject.FindGameObjectWithTag ("WeaponManager").SetActive (false);
		Frames (1);
		// With the weapon manager inactive, ChangeWeapon is expected to throw
		// NullReferenceException.
		Assert.Throws<NullReferenceException> (controls.ChangeWeapon);
	}

	[Fact]
	public void EasyButtonAnswersOnlyTheFireButton ()
	{
		J_EasyButtonTemplate buttons = Load<J_EasyButtonTemplate> ("AnimationViewer");
		Assert.Contains ("Hello World", Log (() => buttons.On_ButtonUp ("Button Fire")));
		// Any other button name logs nothing.
		Assert.Equal ("", Log (() => buttons.On_ButtonUp ("Button Jump")));
	}

	[Fact]
	public void AnimationButtonsStepTheTargetAndHideTheLeftAtZero ()
	{
		Application.LoadLevel ("AnimationViewer");
		GameObject left = GameObject.Find ("leftButton");
		SwitchAnim right = GameObject.Find ("rightButton").GetComponent<SwitchAnim> ();
		Animator animator = right.target.GetComponent<Animator> ();
		right.OnMouseDown ();
		Assert.Equal (1, animator.GetInteger ("animer"));
		Assert.True (left.guiTexture.enabled);
		// Stepping back to 0 hides the left button again.
		left.GetComponent<SwitchAnim> ().OnMouseDown ();
		Assert.Equal (0, animator.GetInteger ("animer"));
		Assert.False (left.guiTexture.enabled);
	}

	[Fact]
	public void RightAnimationButtonHidesAtEighteenAndShowsBelow ()
	{
		Application.LoadLevel ("AnimationViewer");
		SwitchAnim right = GameObject.Find ("rightButton").GetComponent<SwitchAnim> ();
		// Eighteen clicks take the index to 18, which hides the right button; one step back to 17
		// shows it again.
		for (int i = 0; i < 18; i++)
			right.OnMouseDown ();
		Assert.False (right.guiTexture.enabled);
		GameObject.Find ("leftButton").GetComponent<SwitchAnim> ().OnMouseDown ();
		Assert.True (right.guiTexture.enabled);
	}
}
