/*
 * Defines state machine message kinds and a Message struct with int sender and receiver ids, the
 * message kind, a dispatch time as a double, and an untyped extra payload.
 */
using System;

namespace MStateMachine
{

    public enum MessageType
    {
        MSG_SLEEP = 0,
        MSG_WORK,
        MSG_GOHOME,
        MSG_GOHOMEOK,
        MSG_GOOUT,
        MSG_GOOUTOK,
    }


    /// <summary>
    /// 消息类
    /// </summary>
    public struct Message
    {

        //sender  receiver 的类型改为int;
        public int sender;

        public int receiver;

        public MessageType msg;

        public double dispatchTime;

        public Object extraInfo;


    }

}
