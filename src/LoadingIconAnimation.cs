/*
 * Spins the loading icon about its Z axis at rotateSpeed degrees per second.
 */
using UnityEngine;

public class LoadingIconAnimation : MonoBehaviour
{
	public GameObject LoadingIcon;
	public float rotateSpeed = 10.0f;

	void Update ()
	{
		LoadingIcon.transform.Rotate (0, 0, rotateSpeed * Time.deltaTime);
	}
}
