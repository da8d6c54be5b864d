/*
 * Displays one ball type in the bag window: its sprite, name, count, a selected highlight and a
 * "new" marker. UpdateInfo stores the config so GetBallCfgData can return it to whoever handles
 * selection. SetSelect toggles only the highlight and leaves the other content alone.
 */
using UnityEngine;

public class BagWindowBallTypeItemSc : MonoBehaviour
{
    public GameObject selectContentGo;

    public UILabel ballsKeyLabel;

    public UISprite ballSprite;
    public UILabel ballNameLabel;

    public UILabel ballNumLabel;

    public UISprite newSprite;

    private BallCfgData ballCfgData;

    void Start()
    {

    }

    void Update()
    {

    }

    public void UpdateInfo(BallCfgData data, int num, bool isSelected)
    {
        this.ballCfgData = data;

        // The highlight is set from the argument on every refresh, so a reused row drops any
        // earlier selection.
        if (isSelected)
        {
            NGUITools.SetActive(this.selectContentGo, true);
        }
        else
        {
            NGUITools.SetActive(this.selectContentGo, false);
        }

        BallInfoUtil.UpdateAtlasAndSpriteName(this.ballSprite, data);
        this.ballNameLabel.text = BallInfoUtil.GetBallName(data);

        // For a ball with infinite supply, a localized label is shown and num is ignored.
        // Otherwise a num of 3 shows as "X3".
        if (ballCfgData.isInfi)
        {
            this.ballNumLabel.text = I18NUtil.GetValue("ball_add_infin");
        }
        else
        {
            this.ballNumLabel.text = "X" + num;
        }

        this.ballsKeyLabel.text = I18NUtil.GetValue("equiped_window_balls");

        // The new marker comes from a check that takes no argument, so it does not depend on the
        // ball passed here.
        if (BallInfoUtil.IsHasNewBall())
        {
            NGUITools.SetActive(this.newSprite.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(this.newSprite.gameObject, false);
        }
    }

    public void SetSelect(bool isSelected)
    {
        if (isSelected)
        {
            NGUITools.SetActive(this.selectContentGo, true);
        }
        else
        {
            NGUITools.SetActive(this.selectContentGo, false);
        }
    }

    public BallCfgData GetBallCfgData()
    {
        return this.ballCfgData;
    }
}
