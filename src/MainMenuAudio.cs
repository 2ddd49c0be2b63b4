/*
 * Drives the main menu's music and sound toggles, switching which button of each pair is shown and
 * saving the choice under the "Music" and "Audio" keys that Level1AudioController reads when a
 * level loads.
 */
using UnityEngine;

public class MainMenuAudio : MonoBehaviour
{
	private GameObject GameController;
	private AudioClip MusicAudio;

	public GameObject MusicPlayButton;
	public GameObject MusicStopButton;
	
	public GameObject SoundPlayButton;
	public GameObject SoundStopButton;

	// Use this for initialization
	void Awake ()
	{
		// Time scale carries over between scenes, so this undoes any pause left from a level; both
		// settings are then forced back on.
		Time.timeScale = 1f;
		
		GameController = GameObject.FindGameObjectWithTag ("GameController");

		PlayerPrefs.SetInt ("Music", 1);
		PlayerPrefs.SetInt ("Audio", 1);
	}

	public void StartMusic ()
	{
		GameController.audio.Play ();
		MusicPlayButton.SetActive (true);
		MusicStopButton.SetActive (false);

		PlayerPrefs.SetInt ("Music", 1);
	}
	
	public void StopMusic ()
	{
		GameController.audio.Stop ();
		MusicPlayButton.SetActive (false);
		MusicStopButton.SetActive (true);

		PlayerPrefs.SetInt ("Music", 0);
	}

	public void StartSound ()
	{
		SoundPlayButton.SetActive (true);
		SoundStopButton.SetActive (false);

		PlayerPrefs.SetInt ("Audio", 1);
	}
	
	public void StopSound ()
	{
		SoundPlayButton.SetActive (false);
		SoundStopButton.SetActive (true);

		PlayerPrefs.SetInt ("Audio", 0);
	}
}
