/*
 * Routes on-screen button presses to whichever weapon is currently in the scene, sending fire,
 * aim, reload and release messages through SendMessage and asking the weapon manager to switch
 * weapons. Update looks up each weapon by tag every frame, so the references follow weapon
 * changes. The handgun is checked first, then the assault rifle, then the sniper rifle. Firing
 * stores 1 under the PlayerPrefs key "Fire", and releasing stores 0.
 */
using UnityEngine;

public class GcUiControl : MonoBehaviour
{
	private GameObject HandGun, AssaultRifle, SniperRifle, WeaponManager, Player;
	private CharacterController PlayerChrController;

	private GCGamePaused GCGamePausedScript;

	void Awake()
	{
		HandGun = GameObject.FindGameObjectWithTag ("Deagle");

		WeaponManager = GameObject.FindGameObjectWithTag ("WeaponManager");
		Player = GameObject.FindGameObjectWithTag ("Player");

		PlayerChrController = GameObject.FindGameObjectWithTag ("Player").GetComponent <CharacterController> ();

		GCGamePausedScript = GameObject.FindGameObjectWithTag ("GameController").GetComponent <GCGamePaused> ();
	}

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// FindGameObjectWithTag returns null when no active object carries the tag, so a weapon
		// that is switched off reads as missing and the checks below fall through to the next
		// weapon.
		HandGun = GameObject.FindGameObjectWithTag ("Deagle");
		AssaultRifle = GameObject.FindGameObjectWithTag ("AssaultRifle");
		SniperRifle = GameObject.FindGameObjectWithTag ("SniperRifle");
		WeaponManager = GameObject.FindGameObjectWithTag ("WeaponManager");
	}

	public void WeaponFire()
	{
		// The handgun wins, then the assault rifle, so at most one weapon receives each press.
		if (HandGun)
		{
			HandGun.SendMessage ("FireButtonPressed");

			PlayerPrefs.SetInt ("Fire", 1);
		}
		else if (AssaultRifle)
		{
			AssaultRifle.SendMessage ("FireButtonPressed");
			
			PlayerPrefs.SetInt ("Fire", 1);
		}
		else if (SniperRifle)
		{
			SniperRifle.SendMessage ("FireButtonPressed");

			PlayerPrefs.SetInt ("Fire", 1);
		}
		Debug.Log ("Game Object Name: " + gameObject.name);
	}

	/// <summary>
	/// Only the assault rifle repeats the press, so with the handgun or sniper rifle active this
	/// does nothing.
	/// </summary>
	public void WeaponKeepFiring()
	{
		if (AssaultRifle)
		{
			AssaultRifle.SendMessage ("FireButtonPressed");
			
			PlayerPrefs.SetInt ("Fire", 1);
		}
	}

	public void Zoom()
	{
		if (HandGun)
		{
			HandGun.SendMessage ("AimButtonClicked");
		}
		else if (AssaultRifle)
		{
			AssaultRifle.SendMessage ("AimButtonClicked");
		}
		else if (SniperRifle)
		{
			SniperRifle.SendMessage ("AimButtonClicked");
		}
	}

	public void Reload()
	{
		if (HandGun)
		{
			HandGun.SendMessage ("ReloadButtonClicked");
		}
		else if (AssaultRifle)
		{
			AssaultRifle.SendMessage ("ReloadButtonClicked");
		}
		else if (SniperRifle)
		{
			SniperRifle.SendMessage ("ReloadButtonClicked");
		}
	}

	public void ChangeWeapon()
	{
		WeaponManager.SendMessage ("SwitchToNextWeapon");
	}

	public void NotFiring()
	{
		if (HandGun)
		{
			HandGun.SendMessage ("FireButtonNotPressed");
			
			PlayerPrefs.SetInt ("Fire", 0);
		}
		else if (AssaultRifle)
		{
			AssaultRifle.SendMessage ("FireButtonNotPressed");
			
			PlayerPrefs.SetInt ("Fire", 0);
		}
		else if (SniperRifle)
		{
			SniperRifle.SendMessage ("FireButtonNotPressed");

			PlayerPrefs.SetInt ("Fire", 0);
		}
	}
}
