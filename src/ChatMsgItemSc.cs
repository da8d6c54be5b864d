/*
 * Shows one chat bubble, either text or emoji, on the left or right side, placed at one of four
 * fixed local positions by the SetIn methods. Each Show method first kills the running tweens on
 * all four bubble objects and activates only the requested one. It then fills that bubble's
 * content and animates it: the bubble pops in, holds, then shrinks away, and OnCompleteHide
 * deactivates every bubble. Start hides everything, so nothing shows until a Show call.
 */
using DG.Tweening;
using UnityEngine;

public class ChatMsgItemSc : MonoBehaviour
{
    public GameObject leftTextMsgGo;
    public UILabel leftLabel;

    public GameObject rightTextMsgGo;
    public UILabel rightLabel;

    public GameObject leftEmojiMsgGo;
    public UISprite leftEmojiSprite;

    public GameObject rightEmojiMsgGo;
    public UISprite rightEmojiSprite;

    /// <summary>
    /// If a Show method runs before Start, Start will then hide the bubble that was just opened.
    /// </summary>
    void Start()
    {
        NGUITools.SetActive(this.leftEmojiMsgGo, false);
        NGUITools.SetActive(this.rightEmojiMsgGo, false);

        NGUITools.SetActive(this.leftTextMsgGo, false);
        NGUITools.SetActive(this.rightTextMsgGo, false);
    }

    void Update()
    {

    }

    /// <summary>
    /// These are local coordinates in the parent's space. The left and right top positions mirror
    /// each other on the x axis.
    /// </summary>
    public void SetInLeftTop()
    {
        this.transform.localPosition = new Vector3(-154, 323, 0);
    }

    public void SetInRightTop()
    {
        this.transform.localPosition = new Vector3(154, 323, 0);
    }

    public void SetInGameResultTop()
    {
        this.transform.localPosition = new Vector3(-165, 68, 0);
    }

    public void SetInGameResultBottom()
    {
        this.transform.localPosition = new Vector3(-165, -127, 0);
    }

    public void ShowLeftText(int id)
    {
        // Tweens are killed first because a pending shrink from an earlier message would otherwise
        // still fire OnCompleteHide and hide this new bubble early.
        ClearTweenAnim();

        NGUITools.SetActive(this.leftEmojiMsgGo, false);
        NGUITools.SetActive(this.rightEmojiMsgGo, false);

        NGUITools.SetActive(this.leftTextMsgGo, true);
        NGUITools.SetActive(this.rightTextMsgGo, false);

        // This uses the same key format as ChatItemSc, so an id picked there maps to the same text
        // here.
        this.leftLabel.text = I18NUtil.GetValue("chat_" + id + "_text");
        ShowTween(this.leftTextMsgGo);
    }

    public void ShowRightText(int id)
    {
        ClearTweenAnim();

        NGUITools.SetActive(this.leftEmojiMsgGo, false);
        NGUITools.SetActive(this.rightEmojiMsgGo, false);

        NGUITools.SetActive(this.leftTextMsgGo, false);
        NGUITools.SetActive(this.rightTextMsgGo, true);

        this.rightLabel.text = I18NUtil.GetValue("chat_" + id + "_text");
        ShowTween(this.rightTextMsgGo);
    }

    public void ShowLeftEmoji(int id)
    {
        ClearTweenAnim();

        NGUITools.SetActive(this.leftEmojiMsgGo, true);
        NGUITools.SetActive(this.rightEmojiMsgGo, false);

        NGUITools.SetActive(this.leftTextMsgGo, false);
        NGUITools.SetActive(this.rightTextMsgGo, false);

        // For example, an id of 3 uses the sprite "emoji_3".
        this.leftEmojiSprite.spriteName = "emoji_" + id;
        ShowTween(this.leftEmojiMsgGo);
    }

    public void ShowRightEmoji(int id)
    {
        ClearTweenAnim();

        NGUITools.SetActive(this.leftEmojiMsgGo, false);
        NGUITools.SetActive(this.rightEmojiMsgGo, true);

        NGUITools.SetActive(this.leftTextMsgGo, false);
        NGUITools.SetActive(this.rightTextMsgGo, false);

        this.rightEmojiSprite.spriteName = "emoji_" + id;
        ShowTween(this.rightEmojiMsgGo);
    }

    private void ClearTweenAnim()
    {
        this.leftTextMsgGo.transform.DOKill();
        this.rightTextMsgGo.transform.DOKill();

        this.leftEmojiMsgGo.transform.DOKill();
        this.rightEmojiMsgGo.transform.DOKill();
    }

    private void ShowTween(GameObject go)
    {
        // The scale is reset to zero so every message pops in from nothing, even when it
        // interrupts a bubble that was still animating.
        go.transform.localScale = Vector3.zero;
        go.transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutSine);
        // Both tweens start together. The grow ends at 0.3s, and the shrink waits 2.5s, so the
        // bubble stays at full size from 0.3s to 2.5s and is gone at 2.7s.
        go.transform.DOScale(Vector3.zero, 0.2f).SetDelay(2.5f).OnComplete(OnCompleteHide);
    }

    /// <summary>
    /// After any Show call only one bubble is active, so hiding all four covers it.
    /// </summary>
    private void OnCompleteHide()
    {
        NGUITools.SetActive(this.leftEmojiMsgGo, false);
        NGUITools.SetActive(this.rightEmojiMsgGo, false);
        NGUITools.SetActive(this.leftTextMsgGo, false);
        NGUITools.SetActive(this.rightTextMsgGo, false);
    }
}
