using UnityEngine;

/// <summary>
/// Plays the box model's animation for its slot state: empty, locked, unlocking or ready to open.
/// </summary>
public class BoxAnimationCtl : MonoBehaviour
{
	public const int EMPTY = 0;
	public const int LOCK = 1;
	public const int UNLOCKING = 2;
	public const int FINISH = 3;

	public Animator boxAnimator;
	public int state = -1;

	public void StartAnimation()
	{
		boxAnimator.enabled = true;
	}

	/// <summary>
	/// The animation restarts only when the state changes, so a per-second refresh keeps it going.
	/// </summary>
	public void UpdateState(int state)
	{
		if (this.state == state)
		{
			return;
		}
		this.state = state;
		if (state == EMPTY)
		{
			boxAnimator.enabled = false;
		}
		else
		{
			boxAnimator.Play("box_state_" + state, 0);
		}
	}
}
