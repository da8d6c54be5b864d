/*
 * Rates network quality by pinging the server IP on each tick of a repeating timer that Update
 * advances. Check starts a ping and counts ticks while the ping is pending. Once the ping is done,
 * Check counts unreachable results, and it sends a heartbeat request on the first timeout or the
 * first unreachable result. Handle then turns those counts and the last delay into a
 * NetQualityState and, for WORST, a DisConnectReason. ResetTimes lets callers push the counters
 * back to allow more misses.
 */
using UnityEngine;
using TimeMgrTool_time_mgr;

//管网络质量
public class NetQualityMgr
{
    private string m_ServerIP;
    private int m_MaxUnreachableTimes = 2;

    private SimpleTimer m_Timer;
    private Ping m_Ping;
    private bool m_IsPinging;
    private int m_UnreachableTimes;
    private int m_TimeOutTimes;
    private int maxTimeoutTimes = 5;
    /// <summary>
    /// Holds the last ping time, and -1 is read as unreachable. The starting value of 1.0 rates as
    /// BEST until a ping finishes.
    /// </summary>
    private float m_Delay = 1.0f;
    private NetQualityState m_NetQualityState;
    private DisConnectReason m_DisConnectReson;

    public NetQualityMgr(string serverIP)
    {
        m_ServerIP = serverIP;
        m_Timer = new SimpleTimer(5, true);
        m_Timer.Init();
        m_Timer.OnTime += new SimpleTimer.OnTimeDelegate(Check);
        m_Timer.Restart(true);
    }

    public float M_Delay
    {
        get
        {
            return m_Delay;
        }
    }

    public NetQualityState M_NetQualityState
    {
        get
        {
            return m_NetQualityState;
        }
    }

    public DisConnectReason M_DisConnectReson
    {
        get
        {
            return m_DisConnectReson;
        }
    }

    public void Check()
    {
        if (!m_IsPinging)
        {
            // Starting a new ping clears the timeout count; the run of unreachable results goes on
            // until a ping is answered.
            m_Ping = new Ping(m_ServerIP);
            m_IsPinging = true;
            //重置连续超时次数，防止长时间处于Worst状态
            this.m_TimeOutTimes = 0;
        }
        else if (m_Ping.isDone)
        {

            m_Delay = m_Ping.time;
            if (m_Delay == -1)
            {
                m_UnreachableTimes++;
            }
            else
            {
                m_UnreachableTimes = 0;
            }
            m_IsPinging = false;
            //重置连续超时次数，防止长时间处于Worst状态
            this.m_TimeOutTimes = 0;
            //当第一次无法连接时进行心跳检测
            if (m_UnreachableTimes == 1)
            {
                SendHeartCheck();
            }
        }
        else
        {
            // Each tick with the ping still pending counts as a timeout. After more than
            // maxTimeoutTimes, that is 6 pending ticks, the ping is dropped so the next Check
            // starts a new one.
            m_TimeOutTimes++;
            if (m_TimeOutTimes > maxTimeoutTimes)
            {
                m_IsPinging = false;
            }
            //当连续超时一次时，进行应用层心跳进行主动确认
            if (m_TimeOutTimes == 1)
            {
                SendHeartCheck();
            }
        }

        Handle();
    }

    private void SendHeartCheck()
    {
        NetMgr.Instance().HeartbeatRequest();
    }

    private int resetCount;
    //双倍的超时
    public void ResetTimes()
    {
        // Calls alternate. Even calls set both counters to -8, and odd calls zero them and drop
        // the ping. From -8, a pending ping needs 14 ticks instead of 6 to pass maxTimeoutTimes,
        // and it takes 11 unreachable results instead of 3 to pass m_MaxUnreachableTimes. Starting
        // a new ping still sets the timeout count back to 0.
        if (resetCount % 2 == 0)
        {
            this.m_TimeOutTimes = -8;
            m_UnreachableTimes = -8;
        }
        else
        {
            this.m_TimeOutTimes = 0;
            m_UnreachableTimes = 0;
            m_IsPinging = false;
        }
        resetCount++;
        Debug.Log(" reset times");
    }

    public void Update()
    {
        m_Timer.Update();
    }

    private void Handle()
    {
        // The tests run in this order, so timeout counts outrank the delay: one timeout still
        // reads GOOD, and two to five read BAD. Only when the timeout count is 0 or below is
        // m_Delay used; for example, 450 gives GOOD, 250 gives BEST and 1200 gives BAD.
        // m_DisConnectReson is set only on WORST and is never cleared.
        if (m_TimeOutTimes > maxTimeoutTimes)
        {
            m_NetQualityState = NetQualityState.WORST;
            m_DisConnectReson = DisConnectReason.BAD_NET;
            return;
        }
        else if (m_TimeOutTimes == 1)
        {
            m_NetQualityState = NetQualityState.GOOD;
            return;
        }
        else if (m_TimeOutTimes > 1)
        {
            m_NetQualityState = NetQualityState.BAD;
            return;
        }
        else if (m_Delay == -1)
        {
            if (m_UnreachableTimes > m_MaxUnreachableTimes)
            {
                m_NetQualityState = NetQualityState.WORST;
                m_DisConnectReson = DisConnectReason.SERVER_UNREACHABLE;
            }
            else
            {
                m_NetQualityState = NetQualityState.BAD;
            }
        }
        else if (m_Delay > 1000)
        {
            m_NetQualityState = NetQualityState.BAD;
        }
        else if (m_Delay > 300)
        {
            m_NetQualityState = NetQualityState.GOOD;
        }
        else
        {
            m_NetQualityState = NetQualityState.BEST;
        }
    }

    public int GetQualityStateId()
    {
        // WORST is reported as 1, and every other state as its enum value.
        if (m_NetQualityState == NetQualityState.WORST)
        {
            return 1;
        }
        return (int)m_NetQualityState;
    }
}
