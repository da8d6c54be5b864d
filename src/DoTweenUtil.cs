using DG.Tweening;
using UnityEngine;

/// <summary>
/// The windows' shared show and hide tweens: the frame scales in or out, the black background fades.
/// isIndependentUpdate true lets the tween run at its pace whatever Time.timeScale is.
/// </summary>
public class DoTweenUtil {
	const float frame_show_time = 0.3f;
	const float frame_hide_time = 0.2f;
	const float frame_min_scale = 0.5f;
	const float black_bg_show_time = 0.3f;
	const float black_bg_hide_time = 0.2f;

	public static void FrameShowTween(Transform frameTf, TweenCallback onFinish, bool isIndependentUpdate = true) {
		FrameShowTween(frameTf, onFinish, null, isIndependentUpdate);
	}

	// onUpdate runs each tween step (e.g. to refresh a scroll view while the frame scales).
	public static void FrameShowTween(Transform frameTf, TweenCallback onFinish, TweenCallback onUpdate, bool isIndependentUpdate = true) {
		DOTween.Kill(frameTf);
		frameTf.localScale = Vector3.one * frame_min_scale;
		frameTf.DOScale(1f, frame_show_time).SetEase(Ease.OutBack).SetUpdate(isIndependentUpdate)
			.OnUpdate(onUpdate).OnComplete(onFinish);
	}

	public static void FrameHideTween(Transform frameTf, TweenCallback onFinish, TweenCallback onUpdate = null) {
		DOTween.Kill(frameTf);
		frameTf.DOScale(frame_min_scale, frame_hide_time).SetEase(Ease.InBack).SetUpdate(true)
			.OnUpdate(onUpdate).OnComplete(onFinish);
	}

	public static void BlackBgShowTween(UIWidget blackBg, bool isIndependentUpdate = true) {
		DOTween.Kill(blackBg);
		blackBg.alpha = 0f;
		DOTween.To(() => blackBg.alpha, x => blackBg.alpha = x, 1f, black_bg_show_time).SetUpdate(isIndependentUpdate).SetId(blackBg);
	}

	public static void BlackBgHideTween(UIWidget blackBg) {
		DOTween.Kill(blackBg);
		DOTween.To(() => blackBg.alpha, x => blackBg.alpha = x, 0f, black_bg_hide_time).SetUpdate(true).SetId(blackBg);
	}

	public static void DelayAction(float delay, TweenCallback action) {
		DOVirtual.DelayedCall(delay, action);
	}
}
