using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Pool3D.VALVIVIO.Util;
using RenvoRa;
using UnityEngine;

/// <summary>
/// The game's connection to its server: the startup flow (NetSM), the requests waiting for their
/// answers, the heartbeat and the net quality. A MonoUpdater runs it once a frame.
/// </summary>
public class NetMgr : BaseNetMgr
{
    public const int INVALID_MESSAGE_INDEX = -1;

    // The server ids GameConfigDebug picks; on this host every id resolves to the server setting.
    public static int golf3d_b_s1 = 1;
    public static int golf3d_c_s1 = 2;
    public static int golf3d_b_t1 = 3;
    public static int golf3d_c_t1 = 4;

    private static string serverHost;
    private static int serverPort;
    private static NetMgr instance;

    public SendMsgHandle SendMsgHandle;
    public NetQualityMgrByHeartbeat netQualityMgrByHeartbeat;
    private NetQualityMgr m_NetQualityMgr;
    private NetSM m_NetSM;
    private List<WaittingResponseMessage> m_WaittingMsgs = new List<WaittingResponseMessage>();
    private long m_TransactionId;

    static NetMgr()
    {
        SetToServer(false, 0);
    }

    public static NetMgr Instance()
    {
        // The manager lives as long as its updater, so a new engine run starts a new one.
        if (instance == null || !MonoUpdater.Exists)
        {
            if (instance != null)
            {
                instance.Dispose();
            }
            instance = new NetMgr();
            new GameObject("NetMgr").AddComponent<MonoUpdater>().OnUpdate += instance.Update;
        }
        return instance;
    }

    public NetMgr()
    {
        SendMsgHandle = new SendMsgHandle(this);
        m_NetSM = new NetSM(this);
        RegisterMsgCallBack(new RecMsgHandle(this));
    }

    public NetSM M_NetSM
    {
        get { return m_NetSM; }
    }

    /// <summary>
    /// The address is the setting GAME_SERVER_HOST / GAME_SERVER_PORT, by default this machine.
    /// </summary>
    public static void SetToServer(bool isTestServer, int serverId)
    {
        string host = Environment.GetEnvironmentVariable("GAME_SERVER_HOST");
        string port = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
        serverHost = string.IsNullOrEmpty(host) ? "127.0.0.1" : host;
        serverPort = string.IsNullOrEmpty(port) ? 9400 : int.Parse(port);
        Debug.Log("[NetMgr] server " + (isTestServer ? serverId : 0) + " is " + serverHost + ":" + serverPort);
    }

    /// <summary>
    /// Starts the flow at the connect state. A saved account skips account creation; on a reload
    /// the check and download done before are skipped too (NetSM skips a stage whose state is 0).
    /// </summary>
    public void StartNetSM()
    {
        NetSM.cAccountState.state = string.IsNullOrEmpty(GameData.Instance().playerData.account.id) ? _State.NONE : _State.SUCCESS;
        m_NetSM.Reset();
        m_NetSM.ChangeState(NetSM.connectState);
    }

    public void Connect()
    {
        Connect(serverHost, serverPort, ProtocolType.Tcp);
    }

    public override void ConnectSuccess()
    {
        NetSM.connectState.state = _State.SUCCESS;
    }

    public override void ConnectFailed()
    {
        NetSM.connectState.state = _State.FAILED;
    }

    public bool IsConnected_WithoutLogin()
    {
        return _IsConnected();
    }

    public void CheckRs()
    {
        SendMsgHandle.CheckResourceRequest();
    }

    public void CreateAccount()
    {
        SendMsgHandle.CreateAccountRequest();
    }

    public void Login()
    {
        SendMsgHandle.LoginRequest(GameData.Instance().playerData.account);
    }

    /// <summary>
    /// The login answer has set the heartbeat up; from here it and the ping run.
    /// </summary>
    public void LoginSucess()
    {
        m_NetQualityMgr = new NetQualityMgr(serverHost);
        LoadingSceneLogic.LoadToMainScene();
    }

    public void HeartbeatRequest()
    {
        SendMsgHandle.HeartbeatRequest(TimeUtil.CurrentTimeMills());
    }

    public WaittingResponseMessage Request(int msgCode, byte[] content, long transactionId)
    {
        if (transactionId == INVALID_MESSAGE_INDEX)
        {
            transactionId = ++m_TransactionId;
        }
        return Request(new RequestMessage(transactionId, msgCode, content));
    }

    public WaittingResponseMessage Request(RequestMessage msg)
    {
        WaittingResponseMessage waitting = new WaittingResponseMessage(msg, Time.realtimeSinceStartup);
        m_WaittingMsgs.Add(waitting);
        m_NetSocketMgr.Send(msg);
        return waitting;
    }

    /// <summary>
    /// Takes the oldest request that this response answers off the waiting list; null if none.
    /// </summary>
    public WaittingResponseMessage TakeWaittingMessage(int responseCode)
    {
        for (int i = 0; i < m_WaittingMsgs.Count; i++)
        {
            if (m_WaittingMsgs[i].requestMessage.msgCode + 1000 == responseCode)
            {
                WaittingResponseMessage waitting = m_WaittingMsgs[i];
                m_WaittingMsgs.RemoveAt(i);
                return waitting;
            }
        }
        return null;
    }

    public override void Update()
    {
        base.Update();
        m_NetSM.Update();
        CheckTimeOut();
        if (netQualityMgrByHeartbeat != null)
        {
            netQualityMgrByHeartbeat.Update();
        }
        if (m_NetQualityMgr != null)
        {
            m_NetQualityMgr.Update();
        }
    }

    // A request with no answer by its time reaches OnTimeOut of the handlers of its response code.
    private void CheckTimeOut()
    {
        float now = Time.realtimeSinceStartup;
        for (int i = 0; i < m_WaittingMsgs.Count; )
        {
            WaittingResponseMessage waitting = m_WaittingMsgs[i];
            if (waitting.timeOutTime > now)
            {
                i++;
                continue;
            }
            m_WaittingMsgs.RemoveAt(i);
            int responseCode = waitting.requestMessage.msgCode + 1000;
            for (int j = 0; j < m_MsgCallbacks.Count; j++)
            {
                if (m_MsgCallbacks[j].Accept(responseCode))
                {
                    m_MsgCallbacks[j].OnTimeOut(waitting);
                }
            }
            if (m_MsgCallback != null && m_MsgCallback.Accept(responseCode))
            {
                m_MsgCallback.OnTimeOut(waitting);
            }
        }
    }
}
