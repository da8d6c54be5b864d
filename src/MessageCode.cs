/// <summary>
/// Message codes on the wire. A request N is answered by N + 1000 (WaitingServerRespWindow closes
/// its overlay for either); a code with no request is a server push.
/// </summary>
public enum MessageCode
{
    /// <summary>
    /// Requests come in blocks: account and settings from 1, mail, items and shop from 20,
    /// leaderboard 30, tournament 40, match modes 50, replays 60, in-game play from 100, and the
    /// seven-hole reward at 171.
    /// </summary>
    cs_check_resource_req = 1,
    cs_create_account_req = 2,
    cs_login_req = 3,
    cs_heartbeat_req = 4,
    cs_link_third_account_req = 5,
    cs_restore_account_req = 6,
    cs_get_third_token_req = 7,
    cs_update_setting_req = 8,
    cs_change_item_req = 9,
    cs_support_req = 10,

    cs_get_mails_req = 20,
    cs_handle_mails_req = 21,
    cs_get_item_change_details_req = 22,
    cs_get_free_bonus_req = 23,
    cs_open_box_req = 24,
    cs_buy_item_req = 25,
    cs_get_store_daily_special_req = 26,

    cs_get_leaderboard_req = 30,
    cs_get_history_rank_status_req = 31,

    cs_get_tournament_status_req = 40,
    cs_sign_up_tournament_req = 41,
    cs_get_tournament_room_user_items_req = 42,
    cs_get_tournament_reward_req = 43,

    cs_get_vs_mode_status_req = 50,
    cs_get_vs_mode_room_status_req = 51,

    cs_get_contest_record_req = 60,
    cs_favorite_replay_req = 61,
    cs_unfavorite_replay_req = 62,
    cs_get_replay_data_req = 63,
    cs_change_replay_name_req = 64,

    /// <summary>
    /// Only 105 to 107 of these in-game requests have a matching response code below.
    /// </summary>
    cs_strick_req = 100,
    cs_adjust_landing_point_req = 101,
    cs_adjust_strick_req = 102,
    cs_adjust_ball_req = 103,
    cs_chat_req = 104,
    cs_select_club_suit_in_game_req = 105,
    cs_quit_game_req = 106,
    cs_get_robot_operate_req = 107,

    cs_get_seven_hole_reward_status_req = 171,
    cs_get_seven_hole_reward_req = 172,

    /// <summary>
    /// Each response is its request plus 1000; for example, cs_login_req 3 is answered by
    /// cs_login_resp 1003.
    /// </summary>
    cs_check_resource_resp = 1001,
    cs_create_account_resp = 1002,
    cs_login_resp = 1003,
    cs_heartbeat_resp = 1004,
    cs_link_third_account_resp = 1005,
    cs_restore_account_resp = 1006,
    cs_get_third_token_resp = 1007,
    cs_update_setting_resp = 1008,
    cs_change_item_resp = 1009,
    cs_support_resp = 1010,
    /// <summary>
    /// 1011 has no request at 11, so it comes only as a push.
    /// </summary>
    cs_notice_resp = 1011,

    cs_get_mails_resp = 1020,
    cs_handle_mails_resp = 1021,
    cs_get_item_change_details_resp = 1022,
    cs_get_free_bonus_resp = 1023,
    cs_open_box_resp = 1024,
    cs_buy_item_resp = 1025,
    cs_get_store_daily_special_resp = 1026,

    cs_get_leaderboard_resp = 1030,
    cs_get_history_rank_status_resp = 1031,

    cs_get_tournament_status_resp = 1040,
    cs_sign_up_tournament_resp = 1041,
    cs_get_tournament_room_user_items_resp = 1042,
    cs_get_tournament_reward_resp = 1043,

    cs_get_vs_mode_status_resp = 1050,
    cs_get_vs_mode_room_status_resp = 1051,

    cs_get_contest_record_resp = 1060,
    cs_favorite_replay_resp = 1061,
    cs_unfavorite_replay_resp = 1062,
    cs_get_replay_data_resp = 1063,
    cs_change_replay_name_resp = 1064,

    cs_select_club_suit_in_game_resp = 1105,
    cs_quit_game_resp = 1106,
    cs_get_robot_operate_resp = 1107,
    /// <summary>
    /// 1110 and 1111 have no requests at 110 and 111, so they arrive only as pushes.
    /// </summary>
    cs_pvp_upload_ball_status_resp = 1110,
    cs_pvp_ball_stop_move_resp = 1111,

    cs_get_seven_hole_reward_status_resp = 1171,
    cs_get_seven_hole_reward_resp = 1172,
}
