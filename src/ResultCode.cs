/// <summary>
/// Holds integer result codes grouped by numeric range: ok is 0, general err_ codes run 1 to 11,
/// err_player_ codes start at 1001, err_room_ at 2001, err_tnmt_ at 3001, and third-account codes
/// at 4001. local_time_out is int.MaxValue, so it stays clear of every other range. All are const,
/// so their values are copied into the code that reads them, and changing one needs that code
/// rebuilt.
/// </summary>
public class ResultCode
{
	public const int ok = 0;
	public const int err_invalid = 1;
	public const int err_db = 2;
	public const int err_not_own = 3;
	public const int err_can_not_upgrade = 4;
	public const int err_top_limit = 5;
	public const int err_not_enough = 6;
	public const int err_consumed = 7;
	public const int err_not_sell = 8;
	public const int err_not_unlock = 9;
	public const int err_rewarded = 10;
	public const int err_too_length = 11;
	public const int local_time_out = 2147483647;
	public const int err_player_play_running = 1001;
	public const int err_player_pid_nil = 1002;
	public const int err_room_pid_nil = 2001;
	public const int err_room_mgr_pid_nil = 2002;
	public const int err_room_not_self_turn = 2003;
	public const int err_room_not_playing = 2004;
	public const int err_room_self_turn = 2005;
	public const int err_room_not_round_prepare = 2006;
	public const int err_tnmt_bad_type = 3001;
	public const int err_tnmt_bad_time = 3002;
	public const int err_tnmt_not_sign_up = 3003;
	public const int err_third_account = 4001;
	public const int err_third_account_invalid_type = 4002;
	public const int err_third_account_linked_to_another = 4003;
	public const int err_third_account_token_invalid = 4004;
	public const int err_cur_account_has_linked = 4005;
	public const int err_third_account_not_linked = 4006;
}
