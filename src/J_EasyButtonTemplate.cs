/*
 * Handles button callbacks by name; only releasing "Button Fire" does anything, logging a message.
 */
using UnityEngine;

public class J_EasyButtonTemplate : MonoBehaviour
{
	public void On_ButtonUp(string buttonName)
	{
		if (buttonName == "Button Fire")
		{
			Debug.Log("Hello World");
		}
	}

	public void On_ButtonPress(string buttonName)
	{
	}

	public void On_ButtonDown(string buttonName)
	{
	}
}
