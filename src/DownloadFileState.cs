/*
 * Runs the step that downloads resource files. Enter and each retry clear AssetUpdateManager
 * coroutines and call ResourcesCtr.CheckNewRsInfoCfg, and Execute watches the public state field,
 * the connection and the clock. On SUCCESS it moves on through dlFile_to_cAccount. A dropped link,
 * too many retries or a timeout return it to connectState. Unlike the request states, Enter does
 * not update the loading screen step.
 */
using UnityEngine;
using AssetBundles;
using AssetUpdate;
using com.bbbirder.octohelper;

//下载本地化文件状态
public class DownloadFileState : State<NetMgr>
{
    private float m_AllTime = 0;
    private float m_Time = 0;
    private float m_Least_Time = 2;
    private float m_TryTimes = 0;
    private int m_MaxTryTimes = 10;
    /// <summary>
    /// The m_TimeOut of 360 spans every retry of the download, because only Enter resets m_AllTime.
    /// </summary>
    private float m_TimeOut = 360;

    public _State state = _State.NONE;

    public override void Enter(NetMgr t)
    {
        Debug.LogError("enter dlFile");
        m_AllTime = 0;
        m_Time = 0;
        m_TryTimes = 0;
        state = _State.RUNNING;

        do_DownloadFile(t);
    }

    public override void Execute(NetMgr t)
    {
        if (state == _State.SUCCESS)
        {
            Success(t);
            return;
        }

        m_AllTime += UnityUtil.GetRealDeltaTime();
        m_Time += UnityUtil.GetRealDeltaTime();
        if (m_Time < m_Least_Time)
        {
            return;
        }

        if (m_AllTime < m_TimeOut)
        {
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

    public override void Exit(NetMgr t)
    {
        base.Exit(t);
    }

    public void End(NetMgr t)
    {
        t.M_NetSM.ChangeState(null);
    }

    private void TryConnect(NetMgr t)
    {
        Debug.Log(" *** dlFile TryConnect");
        t.M_NetSM.ChangeState(NetSM.connectState);
    }

    private void Try(NetMgr t)
    {
        Debug.Log(" *** dlFile try times=" + m_TryTimes);
        m_TryTimes++;
        // The count is raised before the test, so the 11th call gives up after 10 re-downloads.
        if (m_TryTimes > m_MaxTryTimes)
        {
            Failed(t);
        }
        else
        {
            m_Time = 0;
            state = _State.RUNNING;
            do_DownloadFile(t);
        }
    }

    private void Failed(NetMgr t)
    {
        Debug.Log(" *** dlFile failed ***");
        End(t);
        t.M_NetSM.ChangeState(NetSM.connectState);
    }

    private void Success(NetMgr t)
    {
        Debug.Log(" *** dlFile success ***");
        t.M_NetSM.dlFile_to_cAccount();
    }

    private void TimeOut(NetMgr t)
    {
        Debug.Log(" ***  dlFile time out  ****");
        End(t);
        t.M_NetSM.ChangeState(NetSM.connectState);
    }


    private void do_DownloadFile(NetMgr t)
    {
        // Try calls this again on every retry, so the coroutine clear runs before each attempt.
        AssetUpdateManager.ClearCoroutine();
        //资源选装时，提示资源有修改的，是最需要下载的入口。
        ResourcesCtr.CheckNewRsInfoCfg();
    }
}
