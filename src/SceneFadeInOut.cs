/*
 * Each EndScene call shows the fader and moves its color toward black by FadeSpeed × deltaTime. It
 * reloads the current level once alpha reaches 0.95.
 */
using UnityEngine;

public class SceneFadeInOut : MonoBehaviour
{
	public float FadeSpeed = 1.5f;

	public void EndScene ()
	{
		guiTexture.enabled = true;
		guiTexture.color = Color.Lerp (guiTexture.color, Color.black, FadeSpeed * Time.deltaTime);

		if (guiTexture.color.a >= 0.95f)
		{
			Application.LoadLevel (Application.loadedLevel);
		}
	}
}
