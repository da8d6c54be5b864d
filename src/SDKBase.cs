/*
 * Acts as a platform SDK interface built as a plain class whose members other than the constructor
 * are all virtual and, in this base form, either do nothing or return a fixed default. Callers can
 * query country, identifiers, feature flags and ad or billing readiness without a null check on
 * the result, while a derived class overrides only what a platform provides.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class SDKBase
{
    public SDKBase()
    {

    }

    public virtual void Init()
    {

    }

    public virtual int GetOsType()
    {
        // Fixed default value; no platform lookup happens here.
        return 2;
    }

    public virtual int GetSDKVersion()
    {
        return 0;
    }

    public virtual string GetCountry()
    {
        return "CN";
    }

    public virtual string GetCountryCodeType()
    {
        // Returns the literal text "nil" instead of null, as GetUUId and GetUUIDType also do.
        return "nil";
    }

    #region Facebook
    public virtual bool CanFacebook()
    {
        // Reports Facebook as unavailable, matching FacebookLink, which never invokes its callback
        // here.
        return false;
    }
    public virtual void FacebookLink(Action<string, string> callBack)
    {

    }
    #endregion

    #region Notify
    public virtual void NotifyMsg(int notifyId, long time, string titleText, string contentText)
    {

    }

    public virtual void CancelAllNotifyMsg()
    {

    }

    #endregion

    #region Rate
    public virtual void Rate()
    {

    }
    #endregion

    #region 版本更新
    public virtual void UpgradeClientVersion()
    {

    }
    #endregion

    #region LogEvent
    public virtual void FlurryLogEvent(string msg)
    {

    }

    public virtual void FlurryLogEventMap(string title, string name, string value)
    {

    }
    #endregion

    #region 广告
    public virtual void ShowUnityAds()
    {

    }

    public virtual bool IsUnityAdsReady()
    {
        // Reports ads as not ready while ShowUnityAds does nothing, so the two agree.
        return false;
    }
    #endregion

    #region 内购支付
    public virtual void CreateBilling(string skuArray)
    {

    }

    public virtual void Billing(string sku)
    {

    }

    public virtual void CheckHasPurchaseNeedCertify()
    {

    }

    public virtual void PurchaseCertifySucess(string sku)
    {

    }

#endregion

    #region 帮助
    public virtual bool ShowHelp()
    {
        return false;
    }
    #endregion

    #region ShowToast
    public virtual void ShowToastShort(string text)
    {

    }
    #endregion

    #region 获取设备号
    public virtual int GetABVersionType()
    {
        return 1;
    }

    public virtual string GetUUId()
    {
        return "nil";
    }
    public virtual string GetUUIDType()
    {
        return "nil";
    }
    #endregion

    #region 清理缓存
    public virtual void ClearCache()
    {

    }
    #endregion

}
