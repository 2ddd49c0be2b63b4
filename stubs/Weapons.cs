// Stand-in for the scripts of the gun prefabs, which are not part of this code: a gun fires from its
// clip into the HUD's shots and ammo texts, and the weapon manager has one gun out at a time.
using System;
using UnityEngine;

public class Weapon : MonoBehaviour
{
	public GameObject ShotsGuiText, AmmoGuiText;
	public int ClipSize = 7;

	private int ShotsFromClip;
	private bool Aiming;

	void FireButtonPressed ()
	{
		if (ShotsFromClip < ClipSize)
		{
			ShotsFromClip++;
			ShotsGuiText.guiText.text = Convert.ToString (Convert.ToInt32 (ShotsGuiText.guiText.text) + 1);
			AmmoGuiText.guiText.text = Convert.ToString (ClipSize - ShotsFromClip);
			Debug.Log (name + " fires");
		}
		else
		{
			Debug.Log (name + " is empty");
		}
	}

	void FireButtonNotPressed ()
	{
		Debug.Log (name + " stops firing");
	}

	void AimButtonClicked ()
	{
		Aiming = !Aiming;
		Debug.Log (name + (Aiming ? " aims" : " stops aiming"));
	}

	void ReloadButtonClicked ()
	{
		ShotsFromClip = 0;
		AmmoGuiText.guiText.text = Convert.ToString (ClipSize);
		Debug.Log (name + " reloads");
	}
}

public class WeaponManager : MonoBehaviour
{
	public GameObject[] Weapons;

	void SwitchToNextWeapon ()
	{
		int active = Array.FindIndex (Weapons, w => w.activeSelf);
		GameObject next = Weapons[(active + 1) % Weapons.Length];
		Weapons[active].SetActive (false);
		next.SetActive (true);
		Debug.Log ("Switched to " + next.name);
	}
}
