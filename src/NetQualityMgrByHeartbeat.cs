/*
 * Rates network quality from application heartbeats rather than pings. One repeating timer sends a
 * heartbeat and stamps the send time, and a second timer, one unit longer, counts a miss each time
 * it fires. A reply through OnReceiveHeartbeat clears the misses and restarts both timers, so the
 * miss timer fires only when no reply has come for m_CheckInterval + 1. Handle maps misses and
 * delay to a NetQualityState, and Update must be called to advance both timers.
 */
using UnityEngine;
using TimeMgrTool_time_mgr;

//管网络质量
public class NetQualityMgrByHeartbeat
{
    private NetMgr m_NetMgr;
    private float m_CheckInterval = 6f;
    private int m_MaxUnreachableTimes = 3;

    private SimpleTimer m_HeartbeatCheckTimer;
    private SimpleTimer m_UnReachableCheckTimer;
    private long m_SendHeartbeatTime;
    private long m_ReceiveHeartbeatTime;
    private int m_UnreachableTimes;
    private float m_Delay = 1.0f;
    private NetQualityState m_NetQualityState;
    private DisConnectReason m_DisConnectReson;

    public NetQualityMgrByHeartbeat(NetMgr netMgr)
    {
        m_NetMgr = netMgr;
        Init();
    }

    public float M_Delay
    {
        get
        {
            // The delay is recomputed on each read as receive time minus send time from
            // TimeUtil.CurrentTimeMills. After a miss the receive time is now, so the delay is the
            // time since the last send.
            m_Delay = m_ReceiveHeartbeatTime - m_SendHeartbeatTime;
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

    void Init()
    {
        InitTimer();
    }

    private void InitTimer()
    {
        m_HeartbeatCheckTimer = new SimpleTimer(m_CheckInterval, true);
        m_HeartbeatCheckTimer.OnTime += new SimpleTimer.OnTimeDelegate(OnHeartbeatCheck);
        m_HeartbeatCheckTimer.Init();
        m_HeartbeatCheckTimer.Restart(false);
        //当检测多次未联通，做出断线判定
        m_UnReachableCheckTimer = new SimpleTimer(m_CheckInterval + 1, true);
        m_UnReachableCheckTimer.OnTime += new SimpleTimer.OnTimeDelegate(OnUnReachableCheck);
        m_UnReachableCheckTimer.Init();
        m_UnReachableCheckTimer.Restart(false);
    }

    private void OnHeartbeatCheck()
    {
        m_NetMgr.HeartbeatRequest();
        m_SendHeartbeatTime = TimeUtil.CurrentTimeMills();
    }

    private void OnUnReachableCheck()
    {
        m_UnreachableTimes++;
        m_ReceiveHeartbeatTime = TimeUtil.CurrentTimeMills();
        Handle();
    }

    public void OnReceiveHeartbeat(long startTime)
    {

        m_UnreachableTimes = 0;
        // The send time comes from the reply's startTime and not from the local stamp, so the
        // delay covers that request's round trip.
        m_SendHeartbeatTime = startTime;
        m_ReceiveHeartbeatTime = TimeUtil.CurrentTimeMills();

        m_HeartbeatCheckTimer.Restart(false);
        m_UnReachableCheckTimer.Restart(false);
        Handle();
    }

    public void ResetCheck()
    {
        m_UnreachableTimes = 0;
        m_SendHeartbeatTime = TimeUtil.CurrentTimeMills();
        m_ReceiveHeartbeatTime = TimeUtil.CurrentTimeMills();

        m_HeartbeatCheckTimer.Restart(false);
        m_UnReachableCheckTimer.Restart(false);

        // The state is set to BAD until the next Handle and is not kept from before the reset.
        m_NetQualityState = NetQualityState.BAD;
    }

    public void ResetByLogin(int m_MaxUnreachableTimes, float m_CheckInterval)
    {
        this.m_MaxUnreachableTimes = m_MaxUnreachableTimes;
        this.m_CheckInterval = m_CheckInterval;
        // New timers with the new interval replace the old ones, and ResetCheck restarts them and
        // clears the counters.
        InitTimer();
        ResetCheck();
    }

    public void Update()
    {
        if (m_HeartbeatCheckTimer != null)
        {
            m_HeartbeatCheckTimer.Update();
        }
        if (m_UnReachableCheckTimer != null)
        {
            m_UnReachableCheckTimer.Update();
        }
    }

    private void Handle()
    {
        // With m_MaxUnreachableTimes 3, one miss reads BAD and two misses fall through to the
        // delay tests. Three or more misses read WORST and set SERVER_UNREACHABLE, which nothing
        // here clears.
        if (m_UnreachableTimes >= m_MaxUnreachableTimes)
        {
            m_NetQualityState = NetQualityState.WORST;
            m_DisConnectReson = DisConnectReason.SERVER_UNREACHABLE;
        }
        else if (m_UnreachableTimes == 1)
        {
            m_NetQualityState = NetQualityState.BAD;
        }
        else if (M_Delay > 1000)
        {
            m_NetQualityState = NetQualityState.BAD;
        }
        else if (M_Delay > 300)
        {
            m_NetQualityState = NetQualityState.GOOD;
        }
        else
        {
            m_NetQualityState = NetQualityState.BEST;
        }
    }
}
