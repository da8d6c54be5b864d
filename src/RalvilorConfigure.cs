/// <summary>
/// Client message settings.
/// </summary>
public class RalvilorConfigure
{
	public class MsgType
	{
		// The waiting window of a mail claim closes for this code.
		public const int GET_USER_HANDLE_MAIL = (int) MessageCode.cs_handle_mails_req;
	}
}
