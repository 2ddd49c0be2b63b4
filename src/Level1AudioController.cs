/*
 * Applies the menu's sound settings when a level loads. The "Music" preference starts or stops
 * this object's own AudioSource, and the "Audio" preference enables or disables the sources on the
 * player, the enemy, the weapon manager and its children.
 */
using UnityEngine;

public class Level1AudioController : MonoBehaviour
{
	private AudioSource PlayerAudio, EnemyAudio, AllosaurusAudio, RaptorAudio, WeaponManagerAudio;
	private AudioSource[] WeaponAudios;

	void Awake()
	{
		PlayerAudio = GameObject.FindGameObjectWithTag ("Player").GetComponent <AudioSource>();
		EnemyAudio = GameObject.FindGameObjectWithTag ("Enemy").GetComponent <AudioSource>();
		WeaponManagerAudio = GameObject.FindGameObjectWithTag ("WeaponManager").GetComponent<AudioSource>();
		WeaponAudios = GameObject.FindGameObjectWithTag ("WeaponManager").GetComponentsInChildren <AudioSource>();

		// GetInt returns 0 for a missing key, so music stays off when no preference was saved.
		if (PlayerPrefs.GetInt ("Music") == 1)
		{
			audio.Play ();
		}
		else if (PlayerPrefs.GetInt ("Music") == 0)
		{
			audio.Stop ();
		}

		if (PlayerPrefs.GetInt ("Audio") == 1)
		{
			PlayerAudio.enabled = true;
			EnemyAudio.enabled = true;
			WeaponManagerAudio.enabled = true;
			for (int i = 0; i < WeaponAudios.Length; i++)
			{
				WeaponAudios [i].enabled = true;
			}
		}
		else if (PlayerPrefs.GetInt ("Audio") == 0)
		{
			PlayerAudio.enabled = false;
			EnemyAudio.enabled = false;
			WeaponManagerAudio.enabled = false;
			for (int i = 0; i < WeaponAudios.Length; i++)
			{
				WeaponAudios [i].enabled = false;
			}
		}
	}
}
