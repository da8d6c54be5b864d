/*
 * Runs the connect step. Enter calls t.Connect() and marks the loading screen, and Execute retries
 * the connection on a timer until the public state field becomes SUCCESS, then moves on through
 * connect_to_checkRs. Too many retries or a timeout send the flow back to connectState, the same
 * step.
 */
using UnityEngine;
using com.bbbirder.octohelper;

//主要负责“连接”状态
public class ConnectState : State<NetMgr>
{
    private float m_AllTime = 0;
    private float m_Time = 0;
    /// <summary>
    /// Checks begin m_Least_Time after Enter or a retry, and m_TimeOut caps the total because only
    /// Enter resets m_AllTime.
    /// </summary>
    private float m_Least_Time = 2;
    private float m_TryTimes = 0;
    private int m_MaxTryTimes = 10;
    private float m_TimeOut = 30;

    public _State state = _State.NONE;

    public override void Enter(NetMgr t)
    {
        Debug.LogError("enter connect");
        m_AllTime = 0;
        m_Time = 0;
        m_TryTimes = 0;
        state = _State.RUNNING;
        t.Connect();

        if (LoadingSceneLogic.inst != null)
        {
            LoadingSceneLogic.inst.SetNetSmConnectStep();
        }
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
            // If the link is down and state is FAILED in the same tick, Try runs twice and uses up
            // two retries.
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

    /// <summary>
    /// Here a lost connection counts as one more retry and calls Connect again; it does not change
    /// state.
    /// </summary>
    private void TryConnect(NetMgr t)
    {
        Try(t);
    }

    private void Try(NetMgr t)
    {
        Debug.Log(" *** connect try times=" + m_TryTimes);
        m_TryTimes++;
        // The count is raised before the test, so the 11th call gives up after 10 re-sends.
        if (m_TryTimes > m_MaxTryTimes)
        {
            Failed(t);
        }
        else
        {
            m_Time = 0;
            state = _State.RUNNING;
            t.Connect();
        }
    }

    private void Failed(NetMgr t)
    {
        Debug.Log(" *** connect failed ***");
        End(t);
        t.M_NetSM.ChangeState(NetSM.connectState);
    }

    private void Success(NetMgr t)
    {
        Debug.Log(" *** connect success ***");
        t.M_NetSM.connect_to_checkRs();
    }

    private void TimeOut(NetMgr t)
    {
        Debug.Log(" ***  connect time out  ****");
        End(t);
        t.M_NetSM.ChangeState(NetSM.connectState);
    }
}
