/// <summary>
/// Result codes under the names the change-item reply handler uses.
/// </summary>
public class Error
{
	public const int error_timeout = ResultCode.local_time_out;
	public const int unsupported_param = ResultCode.err_invalid;
	public const int change_name_too_lenth = ResultCode.err_too_length;
}
