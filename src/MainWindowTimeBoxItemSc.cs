/*
 * Shows one timed box slot in one of four views (empty, locked, unlocking or ready to open),
 * chosen from the item's state, and sets the box animation to match. UpdateInfo stores the item,
 * sets the fixed localized texts and picks the view. For an unlocking item, UpdateInfo calls
 * UpdateUnlockingState directly so the countdown and price appear at once. From then on Update
 * refreshes that view about once a second and switches to the open view when UserInfo reports the
 * unlock is no longer running. vsBoxCfgData is looked up only for non-empty items, so the
 * unlocking refresh depends on UpdateInfo having run first.
 */
using UnityEngine;
using com.golf.proto;

public class MainWindowTimeBoxItemSc : MonoBehaviour {

    public GameObject emptyContentGo;
    public UILabel emptyLabel;

    public GameObject lockedContentGo;
    public UILabel lockTimeLabel;

    public GameObject unlockingContentGo;
    public UILabel openNowLabel;
    public UILabel timeLabel;
    public UILabel priceLabel;

    public GameObject openContentGo;
    public UILabel readyLabel;
    public UILabel openLabel;

    public UISprite bagIconSprite;

    public BoxAnimationCtl boxAnimCtl;

    /// <summary>
    /// Item last passed to UpdateInfo; null is treated the same as an empty slot.
    /// </summary>
    private CCTimeBoxItem timeBoxItem;
    private VsBoxCfgData vsBoxCfgData;

    /// <summary>
    /// Seconds of frame time gathered since the last per-second refresh; IsUpdateByFixedTime
    /// consumes it.
    /// </summary>
    private float timeAccu;

    private void Awake()
    {
       
    }

    // Use this for initialization
    private void Start () 
    {
	
	}
	
	// Update is called once per frame
	private void Update () 
    {
        if (IsUpdateByFixedTime())
        {
            UpdateUnlockingState();
        }
	}

    private void InitDefaultText()
    {
        emptyLabel.text = I18NUtil.GetValue("time_box_empty");
        readyLabel.text = I18NUtil.GetValue("time_box_ready");
        openNowLabel.text = I18NUtil.GetValue("time_box_open_now");

        openLabel.text = I18NUtil.GetValue("box_open_btn");
    }

    public void UpdateInfo(CCTimeBoxItem timeBoxItem)
    {
        this.timeBoxItem = timeBoxItem;
        InitDefaultText();
        // NONE and OBTAINED both count as an empty slot, which is the same test IsEmpty uses, so
        // the two stay in agreement.
        if (timeBoxItem == null || timeBoxItem.State == (int)VSTimeBoxStatePBEnum.NONE || timeBoxItem.State == (int)VSTimeBoxStatePBEnum.OBTAINED)
        {
            NGUITools.SetActive(emptyContentGo, true);
            NGUITools.SetActive(lockedContentGo, false);
            NGUITools.SetActive(unlockingContentGo, false);
            NGUITools.SetActive(openContentGo, false);

            NGUITools.SetActive(bagIconSprite.gameObject, false);

            boxAnimCtl.UpdateState(BoxAnimationCtl.EMPTY);
        }
        else
        {
            boxAnimCtl.StartAnimation();
            vsBoxCfgData = VsBoxCfgData.GetDataById(timeBoxItem.Id);
            NGUITools.SetActive(bagIconSprite.gameObject, true);
            BoxInfoUtil.UpdateBoxAtlasAndSpriteName(bagIconSprite, vsBoxCfgData.m_IconId);
            // After the sprite name changes, the widget is resized to the atlas sprite's own size,
            // so icons of different sizes show unscaled.
            bagIconSprite.width = bagIconSprite.GetAtlasSprite().width;
            bagIconSprite.height = bagIconSprite.GetAtlasSprite().height;
            
            if (timeBoxItem.State == (int)VSTimeBoxStatePBEnum.LOCKED)
            {
                NGUITools.SetActive(emptyContentGo, false);
                NGUITools.SetActive(lockedContentGo, true);
                NGUITools.SetActive(unlockingContentGo, false);
                NGUITools.SetActive(openContentGo, false);

                lockTimeLabel.text = StringUtil.GetTimeWithColonFormat(vsBoxCfgData.m_OpenTime).ToString();

                boxAnimCtl.UpdateState(BoxAnimationCtl.LOCK);
            }
            else
            {
                // 为了能立即刷新时间，这里先设置为满足条件
                timeAccu = 0;
                // UpdateUnlockingState changes nothing unless State is UNLOCKING, so any other
                // non-empty, non-locked state leaves the views as they already were.
                UpdateUnlockingState();
            }
        }
    }

    private void UpdateUnlockingState()
    {
        if (timeBoxItem != null && timeBoxItem.State == (int)VSTimeBoxStatePBEnum.UNLOCKING)
        {
            // When this is false the unlock time has run out, and the slot shows the open view
            // instead of the countdown.
            if (UserInfo.IsTimeBoxRealUnlocking(timeBoxItem))
            {
                NGUITools.SetActive(emptyContentGo, false);
                NGUITools.SetActive(lockedContentGo, false);
                NGUITools.SetActive(unlockingContentGo, true);
                NGUITools.SetActive(openContentGo, false);

                long remainTime = UserInfo.GetUnlockingRemainTimeInMilSec(timeBoxItem);
                timeLabel.text = StringUtil.GetTimeWithColonFormat(remainTime).ToString();
                // The diamond price comes from the remaining time, the box's full open time and
                // its full immediate-open cost, and it is recomputed every refresh as the
                // remaining time falls.
                long diamondPrice = BoxInfoUtil.GetBoxOpenDiamond(remainTime, vsBoxCfgData.m_OpenTime, vsBoxCfgData.immediatelyOpenCost.num);
                priceLabel.text = StringUtil.GetNumberWithComma(diamondPrice).ToString();

                boxAnimCtl.UpdateState(BoxAnimationCtl.UNLOCKING);
            }
            else
            {
                NGUITools.SetActive(emptyContentGo, false);
                NGUITools.SetActive(lockedContentGo, false);
                NGUITools.SetActive(unlockingContentGo, false);
                NGUITools.SetActive(openContentGo, true);

                boxAnimCtl.UpdateState(BoxAnimationCtl.FINISH);
            }
        }
    }

    private bool IsUpdateByFixedTime()
    {
        // The overflow is carried over instead of being reset: frames of 0.4 s each reach 1.2 on
        // the third frame, fire, and leave 0.2. A 2.5 s frame leaves 1.5, so the next frame fires
        // as well.
        timeAccu += Time.deltaTime;
        if (timeAccu >= 1.0f)
        {
            timeAccu--;
            return true;
        }
        return false;
    }

    public CCTimeBoxItem GetTimeBoxItem()
    {
        return timeBoxItem;
    }

    public VsBoxCfgData GetVsBoxCfgData()
    {
        return vsBoxCfgData;
    }

    public bool IsEmpty()
    {
        if (timeBoxItem == null || timeBoxItem.State == (int)VSTimeBoxStatePBEnum.NONE || timeBoxItem.State == (int)VSTimeBoxStatePBEnum.OBTAINED)
        {
            return true;
        }
        return false;
    }

    public Vector4 GetCollideBounds()
    {
        // Bounds of this slot are converted into the space of the touch pass-through helper's
        // relative transform.
        return TutorialInfoUtil.TransformBoxCollide(this.transform, MainSceneWindowManager.instance.touchPassThroughHelper.relativeTf);
    }
}
