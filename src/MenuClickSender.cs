using UnityEngine;

public class MenuClickSender : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void StartGame()
	{
		// Relies on build order: the game scene must come right after the menu.
		Application.LoadLevel (Application.loadedLevel + 1);
	}
}
