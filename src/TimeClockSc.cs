/*
 * Animates a circular sprite's fill as an endless timer: the fill grows from 0 to 1 over three
 * seconds, shrinks back over three seconds, and each half ends by flipping the sprite's invert
 * flag so the fill direction alternates.
 */
using UnityEngine;
using System.Linq;
using com.golf.proto;
using DG.Tweening;

public class TimeClockSc : MonoBehaviour {
	public UISprite timeCircleSprite;
	
	
	// Use this for initialization
	void Start () {
        timeCircleSprite.invert = true;
        timeCircleSprite.fillAmount = 0;
        Sequence seq = DOTween.Sequence();
		seq.Append(DOTween.To(()=> timeCircleSprite.fillAmount, x=> timeCircleSprite.fillAmount = x, 1F,3).SetEase(Ease.Linear).OnComplete(TimeSpriteCallBack));
		seq.Append(DOTween.To(()=> timeCircleSprite.fillAmount, x=> timeCircleSprite.fillAmount = x, 0,3).SetEase(Ease.Linear).OnComplete(TimeSpriteCallBack));
		seq.SetLoops(-1,LoopType.Restart);
		// Targeting the sequence at this component is what lets DOTween.Kill(this) in OnDestroy
		// find and stop the infinitely looping tween.
		seq.SetTarget(this);
	}

	void OnDestroy () {
		DOTween.Kill(this);
	}
	private void TimeSpriteCallBack (){
		timeCircleSprite.invert=!timeCircleSprite.invert;
	}

	
	// Update is called once per frame
	void Update () {
		
	}
	
}
