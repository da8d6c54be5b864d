/*
 * Holds one client network message: a transaction id, a message code, and a serialized payload.
 * Pack and PackWithLength turn the code and payload into one byte array for sending.
 * PackWithLength also puts a length header in front. Neither method writes transactionId.
 */
using System;

namespace RenvoRa
{
    /// <summary>
    /// 客户端自定义网络消息格式
    /// </summary>
    public class NetMessage
    {
        /// <summary>
        /// 网络消息事务
        /// </summary>
        public long transactionId ;
        /// <summary>
        /// 消息码，即msgid
        /// </summary>
        public int msgCode;
        /// <summary>
        /// pb消息
        /// </summary>
        public byte[] content;

        public NetMessage()
        {

        }


        public NetMessage(int msgCode, byte[] content)
        {
            this.msgCode = msgCode;
            this.content = content;

        }

        public NetMessage(long transactionId, int msgCode, byte[] content)
        {
            this.transactionId = transactionId;
            this.msgCode = msgCode;
            this.content = content;

        }
        /// <summary>
        /// 打包发送
        /// </summary>
        public virtual byte[] Pack()
        {
            // The layout is the encoded msgCode bytes followed directly by content. content must
            // be non-null.
            byte[] bMsgCode = NetUtils.intToByteArray(msgCode);

            int length = bMsgCode.Length + content.Length;
            byte[] finalContent = new byte[length];

            Array.Copy(bMsgCode, 0, finalContent, 0,bMsgCode.Length);
            Array.Copy(content, 0, finalContent, bMsgCode.Length, content.Length);

           DebuggerUtil.Log("[NetMessage]: pack length=" + length);

            return finalContent;
        }

        public virtual byte[] PackWithLength()
        {
            byte[] bMsgCode = NetUtils.intToByteArray(msgCode);

            int length = bMsgCode.Length + content.Length;
            // The header counts the code and the payload but not itself. For a 4-byte code and
            // 10-byte content, length is 14 and the buffer is 18 bytes.
            byte[] bLength = NetUtils.intToByteArray(length);

            byte[] finalContent = new byte[length + 4];

            // The header takes a fixed 4 bytes, which is why the code is placed at offset 4 and
            // the payload after it.
            Array.Copy(bLength, 0, finalContent, 0, bLength.Length);
            Array.Copy(bMsgCode, 0, finalContent, 4, bMsgCode.Length);
            Array.Copy(content, 0, finalContent, bMsgCode.Length + 4, content.Length);
            
            DebuggerUtil.Log("[NetMessage]: pack length=" + length);
            return finalContent;
        }
    }
}
