/*
 * A clickable cell in the decoration window's part list that shows one suit part's icon, a
 * selected background and, for non-head parts, a male or female marker. UpdateInfo stores the part
 * config, so it must run before UpdateSelectFlag, UpdateSexFlag or GetPartCfgData, which all read
 * it. A click passes the cell itself to the decorate window. The window can then read
 * GetPartCfgData and IsSelect, or call UpdateSelectFlag with a new id.
 */
using UnityEngine;
using com.golf.proto;

public class DecoratePartItemSc : MonoBehaviour {

    public UISprite selectedBgSprite;
    public UISprite iconSprite;
    public UISprite manFlagSprite;
    public UISprite womanFlagSprite;

    private NewSuitPartsCfgData partCfgData;
    private bool isSelect;

    void Awake() {

        UIEventListener.Get(this.gameObject).onClick = OnClickItem;
    }


    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void UpdateInfo(NewSuitPartsCfgData cfgData, int curSelectId) {

        this.partCfgData = cfgData;


        NewDecorateInfoUtil.Update_AtlasAndSpriteName(this.partCfgData.m_Type, this.iconSprite, this.partCfgData.m_IconId);


        UpdateSelectFlag(curSelectId);

        UpdateSexFlag();

    }

    public bool IsSelect() {
        return this.isSelect;
    }

    public void UpdateSelectFlag(int selectId) {

        // Selection is plain id equality: with selectId 7, only the cell whose part id is 7 shows
        // its background and reports IsSelect true.
        if (this.partCfgData.m_Id == selectId) {
            this.isSelect = true;
            NGUITools.SetActive(selectedBgSprite.gameObject, true);
        }
        else {
            this.isSelect = false;
            NGUITools.SetActive(selectedBgSprite.gameObject, false);
        }
    }

    public void UpdateSexFlag() {

        if (this.partCfgData.m_Type != (int)BasicPartsTypeEnum.HEAD) {
            // Sex icon id 0 hides both markers, 1 shows only the male one and 2 only the female
            // one; any other value leaves the markers as they were.
            switch (this.partCfgData.m_SexIconId) {
                case 0:
                    NGUITools.SetActive(this.manFlagSprite.gameObject, false);
                    NGUITools.SetActive(this.womanFlagSprite.gameObject, false);

                    break;
                case 1:
                    NGUITools.SetActive(this.manFlagSprite.gameObject, true);
                    NGUITools.SetActive(this.womanFlagSprite.gameObject, false);
                    break;
                case 2:
                    NGUITools.SetActive(this.manFlagSprite.gameObject, false);
                    NGUITools.SetActive(this.womanFlagSprite.gameObject, true);
                    break;
            }
        }
        else {

            // Head parts never show a sex marker, whatever their sex icon id.
            NGUITools.SetActive(this.manFlagSprite.gameObject, false);
            NGUITools.SetActive(this.womanFlagSprite.gameObject, false);
        }
    }

    


    public void OnClickItem(GameObject go) {

        MainSceneWindowManager.instance.decorateWindow.OnClickPartItem(this);

    }

    public NewSuitPartsCfgData GetPartCfgData() {

        return this.partCfgData;
    }

}
