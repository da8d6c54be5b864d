/*
 * Slides target back and forth without end: the in move goes from p1 to p0 over t1, waits
 * inStayTime, then the out move goes from p0 to p1 over t0, waits outStayTime, and repeats. Each
 * move raises its callback when it finishes.
 */
using DG.Tweening;
using UnityEngine;

public class PrmtItemAnimationCtl : MonoBehaviour
{
	public delegate void OnAnimtionOver();

	public OnAnimtionOver OnInOver;

	public OnAnimtionOver OnOutOver;

	protected Sequence sequenceIn;

	protected Sequence sequenceOut;

	private bool animing;

	public GameObject target;

	public Vector3 p0 = new Vector3(0f, 0f, 0f);

	public Vector3 p1 = new Vector3(200f, 0f, 0f);

	public float t0 = 0.4f;

	public float t1 = 0.4f;

	public float inStayTime = 5f;

	public float outStayTime = 2f;

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// The delayed calls are tagged with this component, so DOTween.Kill(this) also cancels a
	/// pending wait.
	/// </summary>
	private void OnDestroy()
	{
		if (sequenceIn != null)
		{
			sequenceIn.Kill();
		}
		if (sequenceOut != null)
		{
			sequenceOut.Kill();
		}
		DOTween.Kill(this);
	}

	public void StartAnimation()
	{
		if (!animing)
		{
			InAnimation();
		}
	}

	public void InAnimation()
	{
		animing = true;
		// The sequence is built once and kept alive by SetAutoKill(false); later passes Restart
		// it, replaying the same tween instead of calling Move10 again.
		if (sequenceIn == null)
		{
			sequenceIn = DOTween.Sequence();
			sequenceIn.Append(Move10()).SetAutoKill(false).OnComplete(delegate
			{
				InAnimationComplete();
			});
		}
		else
		{
			sequenceIn.Restart();
		}
	}

	private void InAnimationComplete()
	{
		if (OnInOver != null)
		{
			OnInOver();
		}
		// The in/out cycle loops through delayed calls until the component is destroyed, and
		// animing is never cleared, so StartAnimation starts the loop at most once.
		DOVirtual.DelayedCall(inStayTime, delegate
		{
			OutAnimation();
		}).SetTarget(this);
	}

	public void OutAnimation()
	{
		animing = true;
		if (sequenceOut == null)
		{
			sequenceOut = DOTween.Sequence();
			sequenceOut.Append(Move01()).SetAutoKill(false).OnComplete(delegate
			{
				OutAnimationComplete();
			});
		}
		else
		{
			sequenceOut.Restart();
		}
	}

	private void OutAnimationComplete()
	{
		if (OnOutOver != null)
		{
			OnOutOver();
		}
		DOVirtual.DelayedCall(outStayTime, delegate
		{
			InAnimation();
		}).SetTarget(this);
	}

	private Tween Move01()
	{
		// Snapping to p0 first makes the first out move start from p0, wherever target was.
		target.transform.localPosition = p0;
		return target.transform.DOLocalMove(p1, t0);
	}

	private Tween Move10()
	{
		target.transform.localPosition = p1;
		return target.transform.DOLocalMove(p0, t1);
	}
}
