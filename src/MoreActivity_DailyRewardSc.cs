/*
 * Daily-reward entry in the more-activity list. It fills its title and description from
 * localization, shows a red-point badge with the number of active daily rewards, and opens the
 * daily reward window when clicked.
 */
using UnityEngine;
using com.golf.proto;

public class MoreActivity_DailyRewardSc : MonoBehaviour {

    public UILabel dailyRewardTitleLabel;
    public UILabel dailyRewardDescLabel;
    public UISprite dailyRewardRedPointSprite;
    public UILabel dailyRewardRedPointLabel;

    void Awake () 
	{
        // The click listener is attached to this component's own object.
        UIEventListener.Get(gameObject).onClick = OnClickBtnGo;
	}
	
	void Start () 
    {
	    
	}

    public void InitDefaultTexts()
    {
        dailyRewardTitleLabel.text = I18NUtil.GetValue("more_activity_wd_daily_reward_title");
        dailyRewardDescLabel.text = I18NUtil.GetValue("more_activity_wd_daily_reward_desc");
    }

    public void UpdateDdailyRewardRedPoint()
    {
        int num = FreeBonusInfo.GetActiveDailyRewardsNum();
        if (num > 0)
        {
            NGUITools.SetActive(dailyRewardRedPointSprite.gameObject, true);
            NGUITools.SetActive(dailyRewardRedPointLabel.gameObject, true);
            // Counts of 100 or more show the badge with an empty label (150 gives a bare red
            // point), counts 1 to 99 show the digits, and 0 or less hides both.
            if (num >= 100)
            {
                dailyRewardRedPointLabel.text = string.Empty;
            }
            else
            {
                dailyRewardRedPointLabel.text = num.ToString();
            }
        }
        else
        {
            NGUITools.SetActive(dailyRewardRedPointSprite.gameObject, false);
            NGUITools.SetActive(dailyRewardRedPointLabel.gameObject, false);
        }
    }

    void Update()
    {
        
    }

    public void OnClickBtnGo(GameObject go)
    {
        // Reacts only to clicks on this entry's own object.
        if (go == gameObject)
        {
            MainSceneWindowManager.instance.dailyRewardWindow.Show();
        }
    }
}
