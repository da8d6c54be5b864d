/// <summary>
/// Client constants.
/// </summary>
public class ClientConst
{
	public const int EC_SUCCESS = 0;
}
