/*
 * Builds each scene's objects in code. Register adds one builder per scene name, and its place in
 * that order is the level index: MainMenu is 0, LevelSelect 1, the two levels 2 and 3, and
 * AnimationViewer 4. Host.Load destroys the previous objects, sets the loaded level, runs the
 * builder and then calls Awake on active objects. Builders therefore only create objects and fill
 * the public fields the scripts read. Both levels share Level, which picks the enemy unit from
 * Application.loadedLevel, already set when it runs.
 */
using UnityEngine;

/// <summary>
/// The scenes in build order, built as the engine would load them: only the objects, tags,
/// components and links that the scripts look up. Art is a blank placeholder.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		Host.AddScene ("MainMenu", MainMenu);
		Host.AddScene ("LevelSelect", LevelSelect);
		Host.AddScene ("Level1_ResidentialLP_Day", Level);
		Host.AddScene ("Level2_CityLP_Day", Level);
		Host.AddScene ("AnimationViewer", AnimationViewer);
	}

	/// <summary>
	/// A null parent leaves the object at the root. An inactive object, or any child of one, is
	/// skipped by Find, tag lookups, Awake and frames until it is activated.
	/// </summary>
	static GameObject Make (string name, string tag = "Untagged", GameObject parent = null, bool active = true)
	{
		// The GameObject constructor adds the object to Host.objects, which the next scene load
		// destroys.
		GameObject o = new GameObject (name) { tag = tag };
		o.transform.SetParent (parent?.transform);
		o.SetActive (active);
		return o;
	}

	static GameObject Label (string name, GameObject parent = null)
	{
		GameObject o = Make (name, parent: parent);
		o.AddComponent<UILabel> ();
		return o;
	}

	static GameObject Text (string name, string text)
	{
		GameObject o = Make (name);
		o.AddComponent<GUIText> ().text = text;
		return o;
	}

	static void MainMenu ()
	{
		// Tagged so that scripts can find it by tag; the LevelSelect controller is left untagged.
		GameObject controller = Make ("GameController", "GameController");
		controller.AddComponent<GCMainMenu> ();
		MainMenuAudio audio = controller.AddComponent<MainMenuAudio> ();
		// The music source starts playing as the scene is built, before any Awake runs.
		controller.AddComponent<AudioSource> ().Play ();
		audio.MusicPlayButton = Make ("MusicPlayButton");
		// Stop buttons start hidden and play buttons shown; the audio script swaps each pair.
		audio.MusicStopButton = Make ("MusicStopButton", active: false);
		audio.SoundPlayButton = Make ("SoundPlayButton");
		audio.SoundStopButton = Make ("SoundStopButton", active: false);
		Make ("StartButton").AddComponent<MenuClickSender> ();
	}

	static void LevelSelect ()
	{
		GameObject controller = Make ("GameController");
		GCLevelSelect select = controller.AddComponent<GCLevelSelect> ();
		controller.AddComponent<AudioSource> ();
		select.LoadingIcon = Make ("LoadingIcon");
		select.LoadingIcon.AddComponent<LoadingIconAnimation> ().LoadingIcon = select.LoadingIcon;
		select.SpriteLabel = Make ("SpriteLabel");
		select.ButtonLevel1 = Make ("ButtonLevel1");
		select.ButtonLevel2 = Make ("ButtonLevel2");
	}

	static void Level ()
	{
		GameObject controller = Make ("GameController", "GameController");
		LevelController level = controller.AddComponent<LevelController> ();
		level.SkyboxLevel1_Day = new Material ("SkyboxLevel1_Day");
		level.SkyboxLevel1_Night = new Material ("SkyboxLevel1_Night");
		level.SkyboxLevel2_Day = new Material ("SkyboxLevel2_Day");
		level.SkyboxLevel2_Night = new Material ("SkyboxLevel2_Night");
		GameControllerGUI gui = controller.AddComponent<GameControllerGUI> ();
		GCLevelComplete complete = controller.AddComponent<GCLevelComplete> ();
		GCLevelFailed failed = controller.AddComponent<GCLevelFailed> ();
		// totalUnits stays 0 here, so the spawner makes nothing until it is raised.
		Spawner spawner = controller.AddComponent<Spawner> ();
		controller.AddComponent<Level1AudioController> ();
		controller.AddComponent<GCGamePaused> ();
		controller.AddComponent<AudioSource> ();

		GameObject player = Make ("Player", "Player");
		player.AddComponent<PlayerHealth> ();
		player.AddComponent<CharacterController> ();
		player.AddComponent<AudioSource> ();
		player.AddComponent<AudioListener> ();
		GameObject fader = Make ("Fader", "Fader");
		fader.AddComponent<GUITexture> ().enabled = false;
		fader.AddComponent<SceneFadeInOut> ();
		Make ("PlayerSpotLight", "PlayerSpotLight");
		Make ("Lights", "CustomLights");

		GameObject shots = Text ("ShotsGuiText", "0");
		// Seven matches the Weapon default clip size of 7.
		GameObject ammo = Text ("AmmoGuiText", "7");
		GameObject manager = Make ("WeaponManager", "WeaponManager");
		manager.AddComponent<AudioSource> ();
		// The guns are children of WeaponManager and are tagged with their own names. Only Deagle
		// starts active, and the array order is the order SwitchToNextWeapon cycles through.
		string[] guns = { "Deagle", "AssaultRifle", "SniperRifle" };
		manager.AddComponent<WeaponManager> ().Weapons = System.Array.ConvertAll (guns, name => {
			GameObject gun = Make (name, name, manager, name == "Deagle");
			Weapon weapon = gun.AddComponent<Weapon> ();
			weapon.ShotsGuiText = shots;
			weapon.AmmoGuiText = ammo;
			gun.AddComponent<AudioSource> ();
			return gun;
		});
		GameObject touch = Make ("EasyTouchControls");
		touch.AddComponent<GcUiControl> ();

		gui.GOScoreLabel = Label ("ScoreLabel");
		gui.GOHealthLabel = Label ("HealthLabel");
		gui.GOAmmoLabel = Label ("AmmoLabel");
		gui.GOAmmoGuiText = ammo;
		complete.Player = failed.Player = player;
		complete.EasyTouchControls = failed.EasyTouchControls = touch;
		complete.GOShotsGuiText = failed.GOShotsGuiText = shots;
		complete.LevelCompleteUI = Make ("LevelCompleteUI");
		// Result labels hang under their UI object, so while it is inactive they are hidden from
		// Find and FindObjectsOfType.
		complete.GOScoreLabel = Label ("CompleteScoreLabel", complete.LevelCompleteUI);
		complete.GOShotsLabel = Label ("CompleteShotsLabel", complete.LevelCompleteUI);
		complete.GOAccuracyLabel = Label ("CompleteAccuracyLabel", complete.LevelCompleteUI);
		failed.LevelFailedUI = Make ("LevelFailedUI");
		failed.GOScoreLabel = Label ("FailedScoreLabel", failed.LevelFailedUI);
		failed.GOShotsLabel = Label ("FailedShotsLabel", failed.LevelFailedUI);
		failed.GOAccuracyLabel = Label ("FailedAccuracyLabel", failed.LevelFailedUI);

		// Four inactive blocks of five points each. Block first gets SpawnPoint(first+1) to
		// SpawnPoint(first+5) at x = 10 × index, so SpawnPoints6_10 holds SpawnPoint6 to
		// SpawnPoint10 at x 50 to 90.
		complete.SpawnPoints1_5 = SpawnPoints ("SpawnPoints1_5", 0);
		complete.SpawnPoints6_10 = SpawnPoints ("SpawnPoints6_10", 5);
		complete.SpawnPoints11_15 = SpawnPoints ("SpawnPoints11_15", 10);
		complete.SpawnPoints16_20 = SpawnPoints ("SpawnPoints16_20", 15);
		Make ("Enemy1", "Enemy").AddComponent<AudioSource> ();
		Make ("Enemy2", "Enemy").AddComponent<AudioSource> ();
		// Index 2 is Level1_ResidentialLP_Day, giving Raptor, and index 3 gives Allosaurus. The
		// template is inactive, so tag searches for enemies skip it.
		spawner.Unit = Make (Application.loadedLevel == 2 ? "Raptor" : "Allosaurus", "Enemy", active: false);
		spawner.Unit.AddComponent<AudioSource> ();
	}

	static GameObject SpawnPoints (string name, int first)
	{
		// Inactive, so its points carry no active SpawnPoint tag until a wave turns the block on.
		GameObject block = Make (name, active: false);
		for (int i = first; i < first + 5; i++)
			Make ("SpawnPoint" + (i + 1), "SpawnPoint", block).transform.position = new Vector3 (i * 10, 0, 0);
		return block;
	}

	static void AnimationViewer ()
	{
		GameObject target = Make ("target");
		target.AddComponent<Animator> ();
		target.AddComponent<AnimationManager> ();
		GameObject left = Make ("leftButton");
		// The left button starts hidden, matching an animation index of 0, and the right one
		// starts shown.
		left.AddComponent<GUITexture> ().enabled = false;
		left.AddComponent<SwitchAnim> ().target = target;
		GameObject right = Make ("rightButton");
		right.AddComponent<GUITexture> ();
		right.AddComponent<SwitchAnim> ().target = target;
		Make ("EasyButtons").AddComponent<J_EasyButtonTemplate> ();
	}
}
