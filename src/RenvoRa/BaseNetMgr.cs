/*
 * Connects through a NetSocketMgr and delivers received messages to callbacks. Each Update drains
 * every queued message from the socket manager. Each message goes to every registered callback
 * whose Accept returns true for its msgCode, and then to the single callback set by
 * SetMsgCallback. Connection-finish notification is a delegate passed on to the socket manager.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace RenvoRa
{
    public class BaseNetMgr
    {
        protected NetSocketMgr m_NetSocketMgr;

        protected List<INetMessageCallback> m_MsgCallbacks;

        protected INetMessageCallback m_MsgCallback;

        public BaseNetMgr()
        {          
            // The socket manager gets a reference back to this object, which lets it reach
            // ConnectSuccess and ConnectFailed.
            m_NetSocketMgr = new NetSocketMgr(this);
            m_MsgCallbacks = new List<INetMessageCallback>();
        }

        public bool Connect(string server, int port, ProtocolType type)
        {
            return m_NetSocketMgr.Connect(server, port, type);
        }

        public void Close()
        {
            m_NetSocketMgr.Close();
        }

       public virtual  void ConnectSuccess()
       {

       }
       public virtual void ConnectFailed()
       {

       }
        public virtual void Update()
        {                     
            HandleMessage();
        }

        /// <summary>
        /// Closes the socket and drops both the list of callbacks and the single callback.
        /// </summary>
        public void Dispose()
        {
            Close();
            m_MsgCallbacks.Clear();
            m_MsgCallback=null;
        }

        private void HandleMessage()
        {
            NetMessage msg = null;

            // Loops until OnMessage returns null, so one Update delivers every message queued so
            // far.
            while ((msg = m_NetSocketMgr.OnMessage()) != null)
            {
                for (int i = 0; i < m_MsgCallbacks.Count; i++)
                {
                    //检测感兴趣的消息
                    if (m_MsgCallbacks[i].Accept(msg.msgCode))
                    {
                        m_MsgCallbacks[i].HandleMessage(msg);
                    }
                }
                // The single callback gets a message after the list, and gets it even when a
                // listed callback also accepted it.
                if(m_MsgCallback != null && m_MsgCallback.Accept(msg.msgCode))
                {
                    m_MsgCallback.HandleMessage(msg);
                }
            }
        }

        /// <summary>
        /// netmgr会回调接收的消息及其他逻辑
        /// </summary>
        /// <param name="callback"></param>
        public INetMessageCallback RegisterMsgCallBack(INetMessageCallback callback)
        {
            // Registering the same callback twice has no effect, so a callback never receives the
            // same message twice from the list.
            if (m_MsgCallbacks.Contains(callback))
                return callback;

            m_MsgCallbacks.Add(callback);
            return callback;
        }

        public void UnRegisterMsgCallBack(INetMessageCallback callback)
        {
            m_MsgCallbacks.Remove(callback);
        }

        public INetMessageCallback SetMsgCallback(INetMessageCallback callback)
        {
            m_MsgCallback = callback;
            return callback;
        }

        public bool _IsConnected()
        {
            return m_NetSocketMgr.Connected;
        }

        public delegate void Delegate_BaseNetMgr();
        public void SetConnectFinish(Delegate_BaseNetMgr onConnectFinish)
        {
            // Overwrites any delegate set earlier; only the last one given is kept.
            m_NetSocketMgr.delegate_OnConnectFinish = onConnectFinish;
        }
    }
}
