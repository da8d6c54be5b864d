/*
 * Keeps one socket at a time and lets callbacks and reader threads of an older socket change
 * nothing: background state changes go through SetState, which ignores any socket but the current
 * one. Connect replaces the socket and marks the result unreported. OnConnect, on the callback
 * thread, records success or failure and starts a reader thread. The main thread's OnMessage then
 * reports that result to the BaseNetMgr once. The reader fills m_ReceiveQueue under the queue's
 * own lock, and OnMessage drains it one message per call.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

namespace RenvoRa
{
    /// <summary>
    /// TCP client of a BaseNetMgr. Connecting and reading run on background threads; OnMessage,
    /// called from the main thread, reports the connect result and hands out the frames read.
    /// A frame is laid out as NetMessage.PackWithLength writes it: length, code, content.
    /// </summary>
    public class NetSocketMgr
    {
        /// <summary>
        /// Receives the single connect report made for each Connect.
        /// </summary>
        private BaseNetMgr m_NetMgr;
        /// <summary>
        /// The current socket; Connect and Close swap it under lock(this), and stale callbacks are
        /// compared against it.
        /// </summary>
        private Socket m_Socket;
        private ConnectState m_ConnectState = ConnectState.NONE;
        /// <summary>
        /// True means there is nothing to report; starting true keeps OnMessage silent before the
        /// first Connect.
        /// </summary>
        private bool m_ConnectReported = true;
        /// <summary>
        /// Filled by the reader thread and emptied by OnMessage and Close, each time under a lock
        /// on the queue itself.
        /// </summary>
        private Queue<NetMessage> m_ReceiveQueue = new Queue<NetMessage>();

        /// <summary>
        /// Called after the BaseNetMgr hears the connect result, whether success or failure.
        /// </summary>
        public BaseNetMgr.Delegate_BaseNetMgr delegate_OnConnectFinish;

        public NetSocketMgr(BaseNetMgr netMgr)
        {
            m_NetMgr = netMgr;
        }

        public bool Connected
        {
            get { return m_ConnectState == ConnectState.CONNECTEDSUCESS; }
        }

        public bool Connect(string server, int port, ProtocolType type)
        {
            // Any earlier socket is closed first, which also drops the messages still queued from
            // it.
            Close();
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, type);
            // Set under the lock so a callback from an older socket already sees it replaced.
            lock (this)
            {
                m_Socket = socket;
                m_ConnectState = ConnectState.CONNNECTING;
                m_ConnectReported = false;
            }
            try
            {
                // The socket rides along as the async state, so OnConnect can tell which connect
                // finished.
                socket.BeginConnect(server, port, OnConnect, socket);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("[NetSocketMgr] connect " + server + ":" + port + " " + e.Message);
                // A connect that fails to start is still reported as failed by the next OnMessage,
                // since m_ConnectReported was cleared above.
                SetState(socket, ConnectState.CONNECTEDFAILED);
                return false;
            }
            return true;
        }

        private void OnConnect(IAsyncResult ar)
        {
            Socket socket = (Socket)ar.AsyncState;
            try
            {
                // EndConnect throws when the connect failed, which leads to the failed state.
                socket.EndConnect(ar);
            }
            catch (Exception)
            {
                SetState(socket, ConnectState.CONNECTEDFAILED);
                return;
            }
            SetState(socket, ConnectState.CONNECTEDSUCESS);
            // Reading starts only after a successful connect, on a background thread that does not
            // keep the process alive.
            Thread thread = new Thread(() => Receive(socket));
            thread.IsBackground = true;
            thread.Start();
        }

        // A socket that was closed or replaced in the meantime changes nothing.
        private void SetState(Socket socket, ConnectState state)
        {
            lock (this)
            {
                if (socket == m_Socket)
                {
                    m_ConnectState = state;
                }
            }
        }

        private void Receive(Socket socket)
        {
            // Reused for each frame's four-byte length.
            byte[] head = new byte[4];
            try
            {
                while (ReadFull(socket, head))
                {
                    // The length counts the four-byte code plus the content: a head of 10 gives a
                    // 10-byte body with 6 bytes of content.
                    byte[] body = new byte[NetUtils.byteArrayToInt(head, 0)];
                    if (!ReadFull(socket, body))
                    {
                        break;
                    }
                    // A length under 4 makes this size negative; the exception leaves the loop
                    // through the catch.
                    byte[] content = new byte[body.Length - 4];
                    Array.Copy(body, 4, content, 0, content.Length);
                    lock (m_ReceiveQueue)
                    {
                        m_ReceiveQueue.Enqueue(new NetMessage(NetUtils.byteArrayToInt(body, 0), content));
                    }
                }
            }
            catch (Exception)
            {
            }
            // Any end of reading, a clean close or an error, sets the state to NONE unless this
            // socket is no longer current.
            SetState(socket, ConnectState.NONE);
        }

        private static bool ReadFull(Socket socket, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = socket.Receive(buffer, read, buffer.Length - read, SocketFlags.None);
                // Receive returns 0 when the peer has closed, which counts as the end of the
                // stream.
                if (n <= 0)
                {
                    return false;
                }
                read += n;
            }
            return true;
        }

        public bool Send(NetMessage msg)
        {
            // The field is read once so the send and any state reset use the same socket.
            Socket socket = m_Socket;
            if (!Connected)
            {
                return false;
            }
            try
            {
                socket.Send(msg.PackWithLength());
                return true;
            }
            catch (Exception)
            {
                // A send error marks the connection gone, and the caller gets false.
                SetState(socket, ConnectState.NONE);
                return false;
            }
        }

        public void Close()
        {
            Socket socket;
            lock (this)
            {
                // Swapped out under the lock; the socket is closed only after the locks are
                // released.
                socket = m_Socket;
                m_Socket = null;
                m_ConnectState = ConnectState.NONE;
                // Marked reported, so a connect still in flight on the old socket is never
                // reported.
                m_ConnectReported = true;
            }
            lock (m_ReceiveQueue)
            {
                m_ReceiveQueue.Clear();
            }
            if (socket != null)
            {
                socket.Close();
            }
        }

        /// <summary>
        /// Main thread: reports a finished connect to the BaseNetMgr once, then returns the next
        /// message read, or null.
        /// </summary>
        public NetMessage OnMessage()
        {
            bool report = false;
            bool success = false;
            lock (this)
            {
                // Only a connect that has left CONNNECTING and has not yet been reported triggers
                // the report, once.
                if (!m_ConnectReported && m_ConnectState != ConnectState.CONNNECTING)
                {
                    m_ConnectReported = true;
                    report = true;
                    success = Connected;
                }
            }
            // The BaseNetMgr and the delegate are called outside the lock, on the caller's thread.
            if (report)
            {
                if (success)
                {
                    m_NetMgr.ConnectSuccess();
                }
                else
                {
                    m_NetMgr.ConnectFailed();
                }
                if (delegate_OnConnectFinish != null)
                {
                    delegate_OnConnectFinish();
                }
            }
            lock (m_ReceiveQueue)
            {
                // One message per call, or null when the queue is empty.
                return m_ReceiveQueue.Count > 0 ? m_ReceiveQueue.Dequeue() : null;
            }
        }
    }
}
