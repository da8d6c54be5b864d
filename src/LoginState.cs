/*
 * Runs the login step. Enter calls t.Login() and marks the loading screen. Execute re-sends when
 * state is FAILED and falls back to connectState on a lost link or a timeout. On SUCCESS it clears
 * the state machine and calls t.LoginSucess().
 */
using UnityEngine;
using com.bbbirder.octohelper;
//登录状态
public class LoginState : State<NetMgr>
{
    private float m_AllTime = 0;
    private float m_Time = 0;
    private float m_Least_Time = 2;
    private float m_TryTimes = 0;
    private int m_MaxTryTimes = 10;
    /// <summary>
    /// With m_Least_Time 2 and m_TimeOut 10, retries can come at about 2, 4, 6 and 8 after Enter,
    /// and the check at about 10 times out. At most 4 retries fit, so elapsed time alone never
    /// reaches the m_MaxTryTimes cap of 10.
    /// </summary>
    private float m_TimeOut = 10;

    public _State state = _State.NONE;

    public override void Enter(NetMgr t)
    {
        Debug.LogError("enter login");
        m_AllTime = 0;
        m_Time = 0;
        m_TryTimes = 0;
        state = _State.RUNNING;
        t.Login();

        if (LoadingSceneLogic.inst != null)
        {
            LoadingSceneLogic.inst.SetNetSmLoginStep();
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
        Debug.Log(" *** login TryConnect");
        t.M_NetSM.ChangeState(NetSM.connectState);
    }

    private void Try(NetMgr t)
    {
        Debug.Log(" *** login try times=" + m_TryTimes);
        m_TryTimes++;
        if (m_TryTimes > m_MaxTryTimes)
        {
            Failed(t);
        }
        else
        {
            m_Time = 0;
            state = _State.RUNNING;
            t.Login();
        }
    }

    private void Failed(NetMgr t)
    {
        Debug.Log(" *** login failed ***");
        End(t);
        t.M_NetSM.ChangeState(NetSM.connectState);
    }

    private void Success(NetMgr t)
    {
        // Success calls End before LoginSucess, so no network state stays active after login; the
        // other states hand off to a next step instead.
        End(t);
        Debug.Log(" *** login success ***");
        t.LoginSucess();
    }

    private void TimeOut(NetMgr t)
    {
        Debug.Log(" ***  login time out  ****");
        End(t);
        t.M_NetSM.ChangeState(NetSM.connectState);
    }
}
