namespace RenvoRa
{
    /// <summary>
    /// A message the client sends; transactionId numbers the requests of one NetMgr in sending
    /// order.
    /// </summary>
    public class RequestMessage : NetMessage
    {
        public RequestMessage(long transactionId, int msgCode, byte[] content)
            : base(transactionId, msgCode, content)
        {
        }
    }
}
