/*
 * Shows one free coin bonus slot in either a collectable or a locked look, driven by the server
 * state passed to UpdateInfo. When the slot is showing, it displays the base coin reward, the
 * league-buffed amount, the light and the collect button. When it is locked, it shows only the
 * countdown label, which Update then rewrites every frame. Clicking collect sends a bonus request
 * for the stored slot id. The static callback passes the response to the free reward window and
 * refreshes that window.
 */
using UnityEngine;
using com.golf.proto;

public class FreeCoinItemSc : MonoBehaviour
{
    public UISprite lightSpright;
    
    public UILabel coinNumLabel; 

    /// <summary>
    /// when not active, show UnlockTime cd
    /// </summary>
    public UILabel cdTimeLabel;

    public GameObject collectBtnGo;
    public UILabel collectLabel;
    public UILabel buffAddCoinLabel;
    
    /// <summary>
    /// Null until UpdateInfo runs; Update guards against null, but OnClickBtn reads its Id, so
    /// UpdateInfo must come first.
    /// </summary>
    private CCFreeBonusItemState freeCoinState;
    private float timeAccu = 0f;

    private long lastSendTime;

    void Start() {
        UIEventListener.Get(collectBtnGo).onClick = OnClickBtn;
    }

    public void InitDefaultText()
    {
        collectLabel.text = I18NUtil.GetValue("get_btn");
    }

    public void UpdateInfo(CCFreeBonusItemState freeCoinState) {
        this.freeCoinState = freeCoinState;
        FreeBonusCfgData data = FreeBonusCfgData.GetDataById(freeCoinState.Id);
        if (freeCoinState.State == (int)EnumCCFreeBonusItemState.ITEM_SHOWING) {
            NGUITools.SetActive(coinNumLabel.gameObject, true);
            
            // The base amount is the first reward entry of the slot's config.
            long baseCoin = data.rewardsDataList[0].num;
            coinNumLabel.text = "X" + StringUtil.GetNumberWithKMB(baseCoin);
            
            LeagueCfgData leagueCfgData = LeagueCfgData.GetDataById(UserInfo.baseData.LeagueLv);
            // The league buff is a percentage added on top of 100; with a buff of 20 and a base of
            // 1000, (20+100)*1000/100 gives 1200. Multiplying first keeps the whole-number
            // division from dropping the buff.
            long addCoin = (leagueCfgData.GetExtraCoinBuff() + 100) * baseCoin / 100;
            string buffAddNum = StringUtil.GetNumberWithComma(addCoin).ToString();
            NGUITools.SetActive(buffAddCoinLabel.gameObject, true);
            buffAddCoinLabel.text = I18NUtil.GetValue("free_reward_wd_coin_buff_desc_pNum", buffAddNum);
            
            NGUITools.SetActive(lightSpright.gameObject, true);
            NGUITools.SetActive(collectBtnGo.gameObject, true);
            NGUITools.SetActive(cdTimeLabel.gameObject, false);
        }
        else if (freeCoinState.State == (int)EnumCCFreeBonusItemState.ITEM_LOCKED) {
            NGUITools.SetActive(coinNumLabel.gameObject, false);
            NGUITools.SetActive(buffAddCoinLabel.gameObject, false);
            NGUITools.SetActive(lightSpright.gameObject, false);
            NGUITools.SetActive(collectBtnGo.gameObject, false);
            NGUITools.SetActive(cdTimeLabel.gameObject, true);
            UpdateUnlockTime();
        }
        else {
            
        }
        // States other than showing and locked leave the widgets as they were, but every call
        // still resets the accumulator.
        timeAccu = 0;
        Debug.LogError("free coin " + freeCoinState.State);
    }

    void Update() {
        // The refresh is not throttled and runs on every frame while locked.
        if (freeCoinState != null && freeCoinState.State == (int)EnumCCFreeBonusItemState.ITEM_LOCKED) {
                UpdateUnlockTime();
        }
    }

    private bool IsUpdateByFixedTime() {
        timeAccu+= Time.deltaTime;
        if (timeAccu >= 1f) {
            timeAccu -= 1;
            return true;
        }
        return false;
    }

    private void UpdateUnlockTime() {

        // The remaining time comes from FreeBonusInfo rather than from this slot's UlkTime;
        // UlkTime only decides whether any text appears, and zero or less clears the label.
        if (freeCoinState.UlkTime > 0) {
            long remainTime = FreeBonusInfo.GetFreeCoinUnlockRemainTime();
            string remainTimeStr = StringUtil.GetTimeWithColonFormat(remainTime).ToString();
            cdTimeLabel.text = I18NUtil.GetValue("collect_in_Ptime", remainTimeStr);
        }
        else {
            cdTimeLabel.text = string.Empty;
        }
    }

    public void OnClickBtn(GameObject go) {
        if (go == collectBtnGo) {
            NetMgr.Instance().SendMsgHandle.GetFreeBonusRequest(freeCoinState.Id, SucCallBackStatic);
        }
    }

    /// <summary>
    /// Being static, it reads no item state; the response is used only when the main scene manager
    /// exists and the free reward window is in normal display.
    /// </summary>
    public static void SucCallBackStatic(object respObj) {
        if (MainSceneWindowManager.instance != null
            && MainSceneWindowManager.instance.freeRewardWindow.IsInNormalDisplay()) {
            MainSceneWindowManager.instance.freeRewardWindow.DisplayFreeCoinReward((CCGetFreeBonusResponse) respObj);
            MainSceneWindowManager.instance.freeRewardWindow.UpdateInfo();
        }
    }
}
