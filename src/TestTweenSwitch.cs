/*
 * Moves this object between local x -100 and 100 with one reusable DOTween tween. A plays it
 * forward, S plays it backward, and Z and X issue both directions in the same frame. Because it is
 * created paused with auto-kill off, the tween survives completion and can be replayed.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Test tween switch.
/// </summary>
public class TestTweenSwitch : MonoBehaviour
{
	private Vector3 startPos;

	private Tween moveTween;

	void Awake()
	{
		DOTween.Init(true, false);

		transform.localPosition = new Vector3(-100, 0 , 0);

		moveTween = transform.DOLocalMove(new Vector3(100, 0 , 0), 0.6f, false).Pause().SetAutoKill(false);
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.A))
		{
			moveTween.PlayForward();
		}
		else if (Input.GetKeyDown(KeyCode.S))
		{
			moveTween.PlayBackwards();
		}
		else if (Input.GetKeyDown(KeyCode.Z))
		{
			moveTween.PlayBackwards();


			if (moveTween.IsBackwards())
			{
				Debug.LogError("IsBacking");
				moveTween.Pause();
			}


			moveTween.PlayForward();
		}
		else if (Input.GetKeyDown(KeyCode.X))
		{
			moveTween.PlayForward();
			moveTween.PlayBackwards();
		}
	}
}
