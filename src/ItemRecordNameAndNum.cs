/*
 * Fills one row of an item record list with an item's name, colour, icon and count. Boxes and
 * decorations go through their own helpers; other items are matched by numeric type in a switch
 * covering clubs, balls and currencies. Icons are fitted to the record window's row height less a
 * small margin. Items that match nothing keep the default name "UnKnow" in white.
 */
using UnityEngine;

public class ItemRecordNameAndNum : MonoBehaviour
{

    public UILabel itemNameLabel;
    public UILabel itemNumLabel;
    public UISprite itemIcon;

    public void SetItem(com.golf.proto.CCItem ccItem)
    {
        UIAtlas mainSceneAtlas = MainSceneWindowManager.instance.playerItemRecordWindow.mainSceneAtlas;
        // The icon size limit is the window's row height less a 6-unit margin.
        int maxHeight= MainSceneWindowManager.instance.playerItemRecordWindow.itemNameAndNumHeight - 6;

        string name = "UnKnow";
        Color color = Color.white;
        //箱子设置
            if (BoxInfoUtil.IsBox(ccItem.Type))
            {
                BaseBoxData boxData = BoxInfoUtil.GetBaseBoxData_NoOffset(ccItem.Type, ccItem.Id);
                name = BoxInfoUtil.GetBoxName(ccItem.Type, boxData.m_DesId);
                color = BoxInfoUtil.GetBoxColorByQuality(boxData.m_Quality);

                BoxInfoUtil.UpdateBoxAtlasAndSpriteName(itemIcon, boxData.m_IconId);
                NGUIUtil.ReSizeIconWithMaxHeight(itemIcon, maxHeight);
                
            }
            else if (NewDecorateInfoUtil.IsDecorateType(ccItem.Type))
            {
                NewSuitPartsCfgData suitPartsCfgData = NewSuitPartsCfgData.GetData(ccItem.Type, ccItem.Id);
                // A missing decoration config keeps the default name and colour and leaves the
                // icon as it was.
                if (suitPartsCfgData != null) {
                    name = NewDecorateInfoUtil.GetDecorateTagName(ccItem.Type);
                    color = new Color(1f, 0.2509804f, 0.7254902f, 1f);

                    NewDecorateInfoUtil.Update_AtlasAndSpriteName(ccItem.Type,itemIcon, suitPartsCfgData.m_IconId);
                    NGUIUtil.ReSizeIconWithMaxWidthAndHeight(itemIcon, maxHeight, maxHeight);
                }                
            }
            else
            {
                // A type value that matches no case keeps the defaults and the icon as it was.
                switch (ccItem.Type)
                {
                    //先做球杆设置
                    case 1:
                    // Both type values are treated as clubs; the card sprite depends only on the
                    // club's quality.
                    case 104:
                        ClubCfgData clubCfgData = ClubCfgData.GetDataById(ccItem.Id);
                        //名字和颜色
                        name = ClubInfoUtil.GetClubName(clubCfgData);
                        color = ClubInfoUtil.GetColorByQuality(clubCfgData.m_Quality);
                        string iconSpriteName = ClubInfoUtil.GetCardSpriteNameByQuality(clubCfgData.m_Quality);
                        itemIcon.atlas = mainSceneAtlas;
                        itemIcon.spriteName = iconSpriteName;
                        NGUIUtil.ReSizeIconWithMaxHeight(itemIcon, maxHeight);
                        break;
                    //然后是球的设置
                    case 2:
                        BallCfgData ballCfgData = BallCfgData.GetDataById(ccItem.Id);
                        name = BallInfoUtil.GetBallName(ballCfgData);
                        color = Color.white;
                        BallInfoUtil.UpdateAtlasAndSpriteName(itemIcon, ballCfgData);
                        NGUIUtil.ReSizeIconWithMaxHeight(itemIcon, maxHeight);
                        break;
                    //以下是资产的设置
                    case 0:
                        itemIcon.atlas = mainSceneAtlas;
                        // The sprite is cleared first, so an unrecognised currency id ends with an
                        // empty sprite that is not resized.
                        itemIcon.spriteName = string.Empty;

                        if (ccItem.Id == ItemId.crcy_coin)
                        {
                            name = I18NUtil.GetValue("item_record_coin");
                            itemIcon.spriteName = "gold_1";
                        }
                        else if (ccItem.Id == ItemId.crcy_gem)
                        {
                            name = I18NUtil.GetValue("item_record_diamond");
                            itemIcon.spriteName = "diamond_1";
                        }
                        else if (ccItem.Id == ItemId.crcy_cup)
                        {
                            name = I18NUtil.GetValue("item_record_cup");
                            itemIcon.spriteName = "ui_prize";
                        }
                        color = Color.white;
                        if (!string.IsNullOrEmpty(itemIcon.spriteName))
                        {
                            NGUIUtil.ReSizeIconWithMaxHeight(itemIcon, maxHeight);
                        }
                        break;                    
                }
            }
        

        // The name is wrapped in a localized template, and the count is shown with comma
        // separators after an X prefix.
        itemNameLabel.text = I18NUtil.GetValue("item_record_name_wrap_Pname",name);
        itemNameLabel.color = color;
        itemNumLabel.text ="X"+StringUtil.GetNumberWithComma( ccItem.Num);
    }
    public void Recycle()
    {
        // Returns the row to the pool, then notifies its parent of the change.
        SimpleObjectPool.Recycle(gameObject);
        NGUIUtil.NotifyParentHasChanged(transform);
    }
}
