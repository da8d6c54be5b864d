/*
 * Drives the resource-version check step of the NetMgr state machine. Enter sends t.CheckRs() and
 * marks the loading screen, and Execute runs each tick to wait, retry or fall back to the connect
 * state. Outside code moves the check forward through the SetIn_ methods and the public state
 * field. Once state is SUCCESS, the next Execute hands off through checkRs_to_dlFile. Time is
 * counted only while subState is requesting or dl_upgrade_rs, so the upgrade tip can play without
 * running into the m_TimeOut limit.
 */
using UnityEngine;
using com.bbbirder.octohelper;

//资源版本检测状态
public class CheckRsState : State<NetMgr>
{
    /// <summary>
    /// m_AllTime counts total time since Enter and no retry resets it. m_Time counts time since
    /// Enter or the last retry and gates the checks.
    /// </summary>
    private float m_AllTime = 0;
    private float m_Time = 0;
    private float m_Least_Time = 1;
    private float m_TryTimes = 0;
    private int m_MaxTryTimes = 10;
    private float m_TimeOut = 30;

    public _State state = _State.NONE;

    //在 请求的状态里，有两个子状态，一个是检查客户端版本，一个是下载播放动画中网络不通了
    public enum SubState
    {
        none = 0,   //没有子状态
        requesting,      //正在请求
        dl_upgrade_rs,   //正在下载更新资源，当在下载过程中网络断开了
        upgrade_tip,     //在播放客户端升级提示动画
        finish,
    }

    public SubState subState = SubState.none;

    public override void Enter(NetMgr t)
    {
        Debug.LogError("enter check rs");
        m_AllTime = 0;
        m_Time = 0;
        m_TryTimes = 0;
        state = _State.RUNNING;

        // The sub-state starts at requesting so that Execute counts time; SetIn_DlUpgradeRs only
        // accepts a move from requesting.
        subState = SubState.requesting;
        t.CheckRs();

        if (LoadingSceneLogic.inst != null)
        {
            LoadingSceneLogic.inst.SetNetSmCheckRsAndVersionStep();
        }
    }


    public override void Execute(NetMgr t)
    {
        if (state == _State.SUCCESS)
        {
            Success(t);
            return;
        }

        // In upgrade_tip and finish no time is counted and no check runs, so those sub-states can
        // last any length; only the SUCCESS test above still applies.
        if (subState == SubState.requesting || subState == SubState.dl_upgrade_rs)
        {
            m_AllTime += UnityUtil.GetRealDeltaTime();
            m_Time += UnityUtil.GetRealDeltaTime();
            // Only Try resets m_Time, so once m_Least_Time has passed, the checks below run every
            // tick until a retry.
            if (m_Time < m_Least_Time)
            {
                return;
            }

            if (m_AllTime < m_TimeOut)
            {
                // A lost connection leaves this state for connectState. FAILED is not assigned
                // anywhere in this class; it arrives through the public state field.
                if (!t.IsConnected_WithoutLogin())
                {
                    TryConnect(t);
                }

                if (state == _State.FAILED)
                {
                    Try(t);
                }
            }
            else
            {
                TimeOut(t);
            }
        }
    }

    public override void Exit(NetMgr t)
    {
        base.Exit(t);

        // Each upgrade window is hidden only if it is shown, so leaving the state in any sub-state
        // closes the upgrade tip.
        if (LoadingSceneWindowManager.instance != null)
        {
            if (LoadingSceneWindowManager.instance.versionUpgradeImgWindow.IsInNormalDisplay())
            {
                LoadingSceneWindowManager.instance.versionUpgradeImgWindow.JustHide();
            }
            if (LoadingSceneWindowManager.instance.versionUpgradeTextWindow.IsInNormalDisplay())
            {
                LoadingSceneWindowManager.instance.versionUpgradeTextWindow.JustHide();
            }
        }
    }

    public void End(NetMgr t)
    {
        t.M_NetSM.ChangeState(null);
    }

    private void TryConnect(NetMgr t)
    {
        Debug.Log(" *** checkrs TryConnect");
        t.M_NetSM.ChangeState(NetSM.connectState);
    }

    private void Try(NetMgr t)
    {
        Debug.Log(" *** checkrs try times=" + m_TryTimes);
        m_TryTimes++;
        // m_TryTimes is raised before the test, so with m_MaxTryTimes 10 the counts 1 to 10 each
        // re-send, and the 11th call gives up.
        if (m_TryTimes > m_MaxTryTimes)
        {
            Failed(t);
        }
        else
        {
            m_Time = 0;
            state = _State.RUNNING;

            subState = SubState.requesting;
            t.CheckRs();
        }
    }

    private void Failed(NetMgr t)
    {
        Debug.Log(" *** checkrs failed ***");
        // End clears the current state before connectState is set, in both Failed and TimeOut.
        End(t);
        t.M_NetSM.ChangeState(NetSM.connectState);
    }

    private void Success(NetMgr t)
    {
        Debug.Log(" *** checkrs success ***");
        t.M_NetSM.checkRs_to_dlFile();
    }

    private void TimeOut(NetMgr t)
    {
        Debug.Log(" ***  checkrs time out  ****");
        End(t);
        t.M_NetSM.ChangeState(NetSM.connectState);
    }

    public void SetIn_DlUpgradeRs()
    {
        // The sub-state only moves forward, from requesting to dl_upgrade_rs to upgrade_tip; a
        // call in any other sub-state is ignored.
        if (subState == SubState.requesting)
        {
            this.subState = SubState.dl_upgrade_rs;
        }
    }

    public void SetIn_UpgradeTip()
    {
        if (subState == SubState.dl_upgrade_rs)
        {
            this.subState = SubState.upgrade_tip;
        }
    }

    public void SetIn_Finish()
    {
        Debug.LogError(" Handle_CheckResource... success");
        // SUCCESS is written through the static NetSM.checkRsState, not through this, so the next
        // Execute of that instance is the one that calls Success.
        NetSM.checkRsState.state = _State.SUCCESS;
        this.subState = SubState.finish;
    }

    /// <summary>
    /// Returns true only while a request is running and a resource download is in progress.
    /// </summary>
    public bool IsRunningAndDlUpgradeRs()
    {
        if (state == _State.RUNNING && subState == SubState.dl_upgrade_rs)
        {
            return true;
        }

        return false;
    }

}
