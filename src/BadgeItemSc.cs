/*
 * Fills one badge row from a league configuration entry: its icon, its name, and its extra club
 * buff as a percentage. The background sprites mark the row that matches the player's current
 * league level. The entry is kept so isEqualSelfLeagueLvl can compare it against UserInfo later,
 * so UpdateInfo must be called before that check.
 */
using com.golf.proto;
using UnityEngine;

public class BadgeItemSc : MonoBehaviour
{
    public UISprite leftBgImg;
    public UISprite rightBgImg;

    public UISprite badgeIconSprite;
    public UILabel badgeNameLabel;

    public UILabel extraClubKeyLabel;
    public UILabel extraClubValueLabel;

    private LeagueCfgData leagueCfgData;

    void Start()
    {

    }

    void Update()
    {

    }

    public void UpdateInfo(LeagueCfgData leagueCfgData)
    {
        this.leagueCfgData = leagueCfgData;

        int badgeId = leagueCfgData.m_Id;

        this.badgeIconSprite.spriteName = BadgeInfoUtil.GetBadgeSpriteName(badgeId);
        this.badgeNameLabel.text = BadgeInfoUtil.GetBadgeName(badgeId);

        this.extraClubKeyLabel.text = I18NUtil.GetValue("extra_club_buff");
        // For example, a buff of 5 shows as "+5%".
        this.extraClubValueLabel.text = "+" + leagueCfgData.GetExtraClubBuff() + "%";

        // The comparison uses the player's league level at the time of the call. If that level
        // changes, UpdateInfo must be called again to refresh the backgrounds.
        if (UserInfo.baseData.LeagueLv == badgeId)
        {
            this.leftBgImg.spriteName = "di_yellowwhite";
            this.rightBgImg.spriteName = "di_rankSelf";
        }
        else
        {
            this.leftBgImg.spriteName = "di_bluewhite";
            this.rightBgImg.spriteName = "di_tiers";
        }
    }

    public bool isEqualSelfLeagueLvl()
    {
        if (UserInfo.baseData.LeagueLv == this.leagueCfgData.m_Id)
        {
            return true;
        }

        return false;
    }
}
