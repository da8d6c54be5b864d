using MStateMachine;

/// <summary>
/// Drives the network layer through connect, resource check, download, account creation and login;
/// each transition skips any stage whose state field is SUCCESS.
/// </summary>
public class NetSM:StateMachine<NetMgr>{
	NetMgr netMgr;
	public NetSM(NetMgr netMgr){
		this.netMgr=netMgr;
		Init();
	}
	//全局需要的状态列表
	public static ConnectState connectState=new ConnectState();
	public static CheckRsState checkRsState = new CheckRsState();
	public static DownloadFileState dlFileState = new DownloadFileState();
	public static CreateAccountState cAccountState = new CreateAccountState();
	public static LoginState loginState = new LoginState();

	public void Init(){
		this.Init(netMgr, null, null, null);
	}

	public void Reset(){
		Init(netMgr, null, null, null);
	}


	/**
	 * 通讯状态转换
	 */	
		public void cAccount_to_login ()
	{
		ChangeState(NetSM.loginState);
	}
	public void dlFile_to_cAccount ()
	{
		// A SUCCESS state means no account is needed, so the flow goes straight to login.
		if (NetSM.cAccountState.state == _State.SUCCESS) {
			cAccount_to_login ();
		} else {
			ChangeState (NetSM.cAccountState);
		}
	}
	public void checkRs_to_dlFile ()
	{
		// A dlFileState.state of SUCCESS skips the download stage and goes on to the account check.
		if (NetSM.dlFileState.state == _State.SUCCESS) {
			dlFile_to_cAccount ();
		} else {
			ChangeState (NetSM.dlFileState);
		}
	}
	public void connect_to_checkRs ()
	{
		// Skipping chains through the later checks, so several stages can be passed over in one
		// call.
		if (NetSM.checkRsState.state == _State.SUCCESS) {
			checkRs_to_dlFile ();
		} else {
			ChangeState (NetSM.checkRsState);
		}
	}

}
