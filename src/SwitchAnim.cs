/*
 * Clicking steps the target's animation forward or back, then reads its Animator integer "animer":
 * the clicked button hides itself at 0 (left) or 18 (right), and each button is shown again once
 * the value moves off its bound.
 */
using UnityEngine;

public class SwitchAnim : MonoBehaviour
{
	public GameObject target;
	public int aniMax;
	public int aniMin;

	public void OnMouseDown()
	{
		// Any object not named rightButton steps backward.
		if (name == "rightButton")
		{
			target.GetComponent<AnimationManager>().NextAnim();
		}
		else
		{
			target.GetComponent<AnimationManager>().PrevAnim();
		}
		if (target.GetComponent<Animator>().GetInteger("animer") == 0 && name == "leftButton")
		{
			guiTexture.enabled = false;
		}
		if (target.GetComponent<Animator>().GetInteger("animer") > 0)
		{
			print(target.GetComponent<Animator>().GetInteger("animer"));
			GameObject.Find("leftButton").guiTexture.enabled = true;
		}
		if (target.GetComponent<Animator>().GetInteger("animer") == 18 && name == "rightButton")
		{
			guiTexture.enabled = false;
		}
		if (target.GetComponent<Animator>().GetInteger("animer") < 18)
		{
			GameObject.Find("rightButton").guiTexture.enabled = true;
		}
	}
}
