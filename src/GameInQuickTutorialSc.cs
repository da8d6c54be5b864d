/*
 * Runs a small in-game button that opens the quick tutorial window. Until settings record that the
 * tutorial has been shown, CheckFlash makes the button blink with a looping fade tween. The tween
 * is stopped by its id on click or destroy. Visibility is tied to the first two ids in
 * VsModeCfgData.idvd_ids.
 */
using System.Linq;
using UnityEngine;
using DG.Tweening;

public class GameInQuickTutorialSc : MonoBehaviour
{
    /// <summary>
    /// A shared tween id, so OnClickGo and OnDestroy can kill the looping sequence without holding
    /// a reference to it.
    /// </summary>
    private string alphaTweenId = "quick_tutorial_tween_2019531";

    void Awake()
    {
        UIEventListener.Get(gameObject).onClick = OnClickGo;
    }

    void Start()
    {
    }

    void OnDestroy()
    {
        DOTween.Kill(alphaTweenId);
    }

    public void CheckFlash() {
        if(!GameData.Instance().settingData.hasShowQuickTutorial) {
            UIWidget wd = GetComponent<UIWidget>();
            Sequence sq = DOTween.Sequence();
            // Fades out over 0.3 s and back in over 0.3 s, giving a 0.6 s blink cycle;
            // SetLoops(-1) repeats it until killed.
            sq.Append(DOTween.ToAlpha(() => wd.color, x => wd.color = x, 0F, 0.3F).SetEase(Ease.Linear));
            sq.Append(DOTween.ToAlpha(() => wd.color, x => wd.color = x, 1F, 0.3F).SetEase(Ease.Linear));
            sq.SetLoops(-1);
            sq.SetId(alphaTweenId);
        }
    }

    public void OnClickGo(GameObject go) {
        DOTween.Kill(alphaTweenId);
        // Killing the tween can stop it mid-fade, so the colour is forced back to opaque white.
        GetComponent<UIWidget>().color = Color.white;
        
        GameInWindowManager.instance.quickTutorialWindow.Show();
    }

    public void UpdateVisibleByVsMode(int vsModeId) {
        if (vsModeId == VsModeCfgData.idvd_ids[0] || vsModeId == VsModeCfgData.idvd_ids[1]) {
            SetVisible(true);
        }
        else {
            SetVisible(false);
        }
    }

    public void SetVisible(bool isVisible) {
        NGUITools.SetActive(this.gameObject, isVisible);
    }

    void Update()
    {
    }
}
