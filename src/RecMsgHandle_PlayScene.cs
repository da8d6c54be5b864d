/*
 * A network message callback that accepts every message code but acts on none of them.
 */
using RenvoRa;
using UnityEngine;

public class RecMsgHandle_PlayScene : INetMessageCallback
{
	NetMgr m_NetMgr = null;
	
	public RecMsgHandle_PlayScene(NetMgr netMgr)
	{
		this.m_NetMgr = netMgr;
	}
	
	public bool Accept(int msgCode)
	{
		// Returns true whatever the code is.
		return true;
	}
	
	public void HandleMessage(NetMessage responseMsg)
	{
		
	}
	
	public void OnTimeOut(WaittingResponseMessage msg)
	{
		
	}
}
