/*
 * Contract for a network message handler: accept by message code, handle a message, or time out.
 */
using RenvoRa;

/// <summary>
/// 网络消息响应器
/// </summary>
public interface INetMessageCallback
{
    bool Accept(int msgCode);
    void HandleMessage(NetMessage responseMsg);
    void OnTimeOut(WaittingResponseMessage msg);
}
