/// <summary>
/// Gives the client its own name for the server's success result code.
/// </summary>
public class ClientConst
{
	public const int EC_SUCCESS = ResultCode.ok;
}
