/*
 * NextAnim and PrevAnim step the Animator's "animer" integer on the same object by one, with no
 * bound.
 */
using UnityEngine;

public class AnimationManager : MonoBehaviour
{
	public void NextAnim()
	{
		Step(1);
	}

	public void PrevAnim()
	{
		Step(-1);
	}

	private void Step(int by)
	{
		Animator animator = GetComponent<Animator>();
		animator.SetInteger("animer", animator.GetInteger("animer") + by);
	}
}
