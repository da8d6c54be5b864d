// Stand-in for NGUI's UIPlayTween: plays one group of tweens on a target and reports when all have finished.
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public int tweenGroup;
	public Direction playDirection = Direction.Forward;
	public bool resetOnPlay;
	public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;
	public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	readonly List<UITweener> mHooked = new List<UITweener>();
	int mActive;
	int mDir;

	/// <summary>
	/// Only a call to Play starts the tweens; NGUI's UIPlayTween can also start on a click.
	/// </summary>
	public void Play(bool forward)
	{
		GameObject go = tweenTarget == null ? gameObject : tweenTarget;
		if (!go.activeInHierarchy)
		{
			if (ifDisabledOnPlay != EnableCondition.EnableThenPlay) return;
			NGUITools.SetActive(go, true);
		}
		// Reverse flips the asked direction; Toggle is played as Forward.
		mDir = playDirection == Direction.Reverse ? (forward ? -1 : 1) : (forward ? 1 : -1);
		mActive = 0;
		// Only the target's own tweens count, not those on its children, which NGUI can include.
		foreach (UITweener tw in go.GetComponents<UITweener>())
		{
			if (tw.tweenGroup != tweenGroup) continue;
			if (!mHooked.Contains(tw))
			{
				mHooked.Add(tw);
				tw.onFinished.Add(new EventDelegate(OnTweenFinished));
			}
			++mActive;
			tw.Play(mDir > 0);
			if (resetOnPlay) tw.ResetToBeginning();
		}
	}

	void OnTweenFinished()
	{
		if (mActive <= 0 || --mActive > 0) return;
		GameObject go = tweenTarget == null ? gameObject : tweenTarget;
		if ((int)disableWhenFinished == mDir) NGUITools.SetActive(go, false);
		EventDelegate.Execute(onFinished);
	}
}
