/*
 * Runs the account-creation step. Enter calls t.CreateAccount() and marks the loading screen.
 * Execute re-sends when state is FAILED and returns to connectState when the link drops. On
 * SUCCESS it hands off through dlFile_to_cAccount. It waits longer before each check than the
 * connect step, and its total limit is four times the connect step's.
 */
using UnityEngine;
using com.bbbirder.octohelper;

//创号状态，主要发生在不是已经有connection id 之后进来的，第一次没有账号后
public class CreateAccountState : State<NetMgr>
{
    private float m_AllTime = 0;
    private float m_Time = 0;
    /// <summary>
    /// With a wait of 5 and a limit of 120, checks run no earlier than 5 after Enter or a retry,
    /// and m_AllTime, which only Enter resets, ends the step at 120 however many retries remain.
    /// </summary>
    private float m_Least_Time = 5;
    private float m_TryTimes = 0;
    private int m_MaxTryTimes = 10;
    private float m_TimeOut = 120;

    public _State state = _State.NONE;

    public override void Enter(NetMgr t)
    {
        Debug.LogError("enter create account");
        m_AllTime = 0;
        m_Time = 0;
        m_TryTimes = 0;
        state = _State.RUNNING;
        t.CreateAccount();

        if (LoadingSceneLogic.inst != null)
        {
            LoadingSceneLogic.inst.SetNetSmCreateAccountStep();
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
            // A change to connectState happens before the FAILED test, and that test still runs on
            // this instance in the same tick.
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
        Debug.Log(" *** createAccount TryConnect");
        t.M_NetSM.ChangeState(NetSM.connectState);
    }

    private void Try(NetMgr t)
    {
        Debug.Log(" *** createAccount try times=" + m_TryTimes);
        m_TryTimes++;
        // m_TryTimes rises before the test, so the 11th failure gives up after 10 re-sends.
        if (m_TryTimes > m_MaxTryTimes)
        {
            Failed(t);
        }
        else
        {
            m_Time = 0;
            state = _State.RUNNING;
            t.CreateAccount();
        }
    }

    private void Failed(NetMgr t)
    {
        Debug.Log(" *** createAccount failed ***");
        // End clears the current state first, and then the flow starts over from connect.
        End(t);
        t.M_NetSM.ChangeState(NetSM.connectState);
    }

    private void Success(NetMgr t)
    {
        Debug.Log(" *** createAccount success ***");
        t.M_NetSM.dlFile_to_cAccount();
    }

    private void TimeOut(NetMgr t)
    {
        Debug.Log(" ***  createAccount time out  ****");
        End(t);
        t.M_NetSM.ChangeState(NetSM.connectState);
    }
}
