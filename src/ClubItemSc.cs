/*
 * Fills a club card from its config and the player's club item: the card sprite and name colour
 * follow the club's quality, and the held card count shows only when asked for an upgradable club
 * still below its top level.
 */
using UnityEngine;

/// <summary>
/// A club card: quality card, name, level and, when asked, the cards held toward the next level.
/// </summary>
public class ClubItemSc : MonoBehaviour
{
    public UISprite cardSprite;
    public UILabel nameLabel;
    public UILabel lvLabel;
    public UILabel cardNumLabel;

    public void UpdateUnLockClubInfo(ClubCfgData clubCfgData, com.golf.proto.CCClubItem ccClubItem, bool showCardNum)
    {
        cardSprite.spriteName = ClubInfoUtil.GetCardSpriteNameByQuality(clubCfgData.m_Quality);
        nameLabel.text = ClubInfoUtil.GetClubName(clubCfgData);
        nameLabel.color = ClubInfoUtil.GetColorByQuality(clubCfgData.m_Quality);
        lvLabel.text = "Lv." + ccClubItem.Lv;
        NGUITools.SetActive(cardNumLabel.gameObject, showCardNum && clubCfgData.canUpgrade && ccClubItem.Lv < clubCfgData.m_LvToplimit);
        if (cardNumLabel.gameObject.activeSelf)
        {
            // upgradeClubCardList is indexed by the current level, so a club at Lv 3 is measured
            // against entry 3's num; the check above keeps Lv below m_LvToplimit.
            cardNumLabel.text = StringUtil.GetNumProgress(ccClubItem.CardNum, clubCfgData.upgradeClubCardList[ccClubItem.Lv].num);
        }
    }
}
