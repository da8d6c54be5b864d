/*
 * Drives one tutorial tip card: a type code picks its localized text, and four reusable DOTween
 * animations move the card in and out. NormalShow and NormalHide scale the card in place. The two
 * sequences slide it between the centre and 480 units to either side, changing scale and alpha as
 * it moves. Each animation is built on first use with auto-kill off, then replayed, reversed or
 * restarted on later calls. Reset kills all four and clears them, so the next call rebuilds from
 * the state Reset sets.
 */
using UnityEngine;
using DG.Tweening;
public class TutorialStrickTipItemSc : MonoBehaviour
{

    /// <summary>
    /// Type codes for SetTipType: UpdateDesc maps each of the five to its own text key, and any
    /// other value leaves the label unchanged.
    /// </summary>
    public const int tip_swing_one = 1;
    public const int tip_swing_two = 2;
    public const int tip_swing_three = 3;
    public const int tip_putter_one = 4;
    public const int tip_putter_two = 5;

    private int tipType;
    public Transform animNodeTf;
    public UILabel descLabel;

    private Tween normalShowTween;
    private Tween normalHideTween;
    private Sequence rightEnterTween;
    private Sequence leftExitTween;

    public void SetTipType(int type)
    {
        this.tipType = type;
    }

    public void UpdateDesc()
    {
        switch(tipType)
        {
            case tip_swing_one:
                descLabel.text = I18NUtil.GetValue("tutorial_swing_tip_one");
                break;
            case tip_swing_two:
                descLabel.text = I18NUtil.GetValue("tutorial_swing_tip_two");
                break;
            case tip_swing_three:
                descLabel.text = I18NUtil.GetValue("tutorial_swing_tip_three");
                break;
            case tip_putter_one:
                descLabel.text = I18NUtil.GetValue("tutorial_putter_tip_one");
                break;
            case tip_putter_two:
                descLabel.text = I18NUtil.GetValue("tutorial_putter_tip_two");
                break;
        }
    }

    void Update()
    {
      
    }


    public void Reset(float x)
    {
        Vector3 resetPos = this.transform.localPosition;
        resetPos.x = x;
        this.transform.localPosition = resetPos;
        this.transform.localScale = Vector3.one;
        UIWidget uiWidget = GetComponent<UIWidget>();
        uiWidget.color = Color.white;

        // Kill(false) stops each tween where it is without jumping to its end. Nulling the fields
        // makes the next show, hide, enter or exit build a new tween from the position, scale and
        // colour set above.
        normalShowTween.Kill(false);
        normalShowTween = null;
        normalHideTween.Kill(false);
        normalHideTween = null;
        rightEnterTween.Kill(false);
        rightEnterTween = null;
        leftExitTween.Kill(false);
        leftExitTween = null;
    }

    public void NormalShow(TweenCallback finishCallBack)
    {        
        NGUITools.SetActive(gameObject, true);
        // The completion callback is bound only when the tween is built, so callbacks passed on
        // later calls are ignored until Reset clears the tween.
        if (normalShowTween == null)
        {           
            transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
            normalShowTween = transform.DOScale(1F, 0.5F).SetEase(Ease.OutBack).SetAutoKill(false).OnComplete(finishCallBack);          
        }
        if (normalShowTween.IsComplete())
        {
            normalShowTween.Restart();
        }
        else
        {
            normalShowTween.PlayForward();
        }
    }

    public void NormalHide()
    {
        if (normalHideTween == null)
        {
            transform.localScale = Vector3.one;
            normalHideTween = transform.DOScale(0.3F, 0.5F).SetEase(Ease.InBack).SetAutoKill(false).OnComplete(() => {
                NGUITools.SetActive(gameObject, false);
            });
        }
        if (normalHideTween.IsComplete())
        {
            normalHideTween.Restart();
        }
        else
        {
            normalHideTween.PlayForward();
        }
    }

    public void EnterFromRight()
    {
        NGUITools.SetActive(gameObject, true);
        if (rightEnterTween == null)
        {
            rightEnterTween = DOTween.Sequence();

            Vector3 pos1 = this.transform.localPosition;
            pos1.x = 480F;
            this.transform.localPosition = pos1;          
            // The card starts at x 480, scale 0.5 and alpha 0, and over 0.3 seconds reaches x 0,
            // scale 1 and full white. Join makes the scale and the fade run alongside the move.
            Tweener moveTween = this.transform.DOLocalMoveX(0F, 0.3F, false).SetEase(Ease.OutQuad).SetAutoKill(false);

            transform.localScale = new Vector3(0.5F, 0.5F, 0.5F);
            Tweener scaleTween = this.transform.DOScale(1F, 0.3F).SetEase(Ease.OutQuad).SetAutoKill(false);

            UIWidget widget = GetComponent<UIWidget>();
            widget.color = new Color(1F, 1F, 1F, 0F);
            Tweener alphaTween = DOTween.To(
                () => widget.color,
                x => widget.color = x, Color.white, 0.3F)
                    .SetEase(Ease.OutQuad).SetAutoKill(false);

            rightEnterTween.Append(moveTween);
            rightEnterTween.Join(scaleTween);
            rightEnterTween.Join(alphaTween);
            rightEnterTween.SetAutoKill(false);
        }        
        rightEnterTween.PlayForward();
    }


    public void ExitToRight()
    {
        // If the left exit is being reversed, rewinding it puts the card back at that sequence's
        // start values (x 0, scale 1, white) before the entry is reversed.
        if (leftExitTween != null && leftExitTween.IsBackwards())
        {
            leftExitTween.Rewind(true);
        }
        // Reversing the entry sends the card back towards x 480, scale 0.5 and alpha 0. This needs
        // EnterFromRight to have built rightEnterTween since the last Reset.
        rightEnterTween.PlayBackwards();
    }

    public void EnterFromLeft()
    {
        NGUITools.SetActive(gameObject, true);
        // Reversing the exit brings the card from x -480 back to the centre, so ExitToLeft must
        // have built leftExitTween first.
        leftExitTween.PlayBackwards();
    }

    public void ExitToLeft()
    {
        // An entry still playing forward is snapped to its end state, so the exit begins from the
        // centre rather than mid-slide.
        if (rightEnterTween != null && !rightEnterTween.IsBackwards())
        {
            rightEnterTween.Complete();
           
        }

        if (leftExitTween == null)
        {
            leftExitTween = DOTween.Sequence();
            Vector3 pos1 = this.transform.localPosition;
            pos1.x = 0F;
            this.transform.localPosition = pos1;
            Tweener moveTween = this.transform.DOLocalMoveX(-480F, 0.3F, false).SetEase(Ease.OutQuad).SetAutoKill(false);
            transform.localScale = Vector3.one;

            Tweener scaleTween = this.transform.DOScale(0.5F, 0.3F).SetEase(Ease.OutQuad).SetAutoKill(false);
            UIWidget widget = GetComponent<UIWidget>();
            widget.color = Color.white;

            Tweener alphaTween = DOTween.To(
               () => widget.color,
               x => widget.color = x, new Color(1F, 1F, 1F, 0F), 0.3F)
                   .SetEase(Ease.OutQuad).SetAutoKill(false);

            leftExitTween.Append(moveTween);
            leftExitTween.Join(scaleTween);
            leftExitTween.Join(alphaTween);
            leftExitTween.SetAutoKill(false);

        }        
        leftExitTween.PlayForward();
    }
}
