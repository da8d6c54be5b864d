/// <summary>
/// Formats a request's transaction id, message code and content length into one log string.
/// </summary>
public class PrintUtil
{
    public static string GetMsgDesc(RenvoRa.RequestMessage msg)
    {
        return "transactionId=" + msg.transactionId + " msgCode=" + msg.msgCode + " length=" + msg.content.Length;
    }
}
