/*
 * Builds analytics events as (event, sub-event, value) string triples and forwards them to the
 * Platform singleton, doing nothing when Platform.Instance() is null. The constants group event
 * and sub-event names by game area. Each public wrapper picks a pair and turns its arguments into
 * the value string, often joining a level id and a second part with an underscore. Some wrappers
 * first bucket raw times and distances through GetTimeDescIn10Sec, GetMatchTimeDesc or
 * GetYardsDesc. Tutorial logging shares static state: isNewPlayerTutorial gates guided calls, and
 * a map records which once-only values have been sent, cleared by SetNewPlayerTutorial.
 * Matching-time events read MatchingWindow.startMatchTime and log nothing unless it is positive.
 */
using System;
using System.Collections.Generic;

public class FlurryUtil
{
	//------------------------------------------------------------------- Match Result

	public const string match_result_win = "win";
	public const string match_result_lose = "lose";
	public const string match_result_draw = "draw";

	//------------------------------------------------------------------- Tutorial

	private const string event_tutorial = "Tutorial";
	private const string sub_event_tutorial_step = "Step";
	/// <summary>
	/// Step values for Tutorial_Step; swing_begin_pull_ball, swing_pull_ball_center and
	/// putter_begin_pull_ball are also in tutorialStrickLogOnceAry, so a guided call sends each of
	/// them at most once per tutorial session.
	/// </summary>
	public const string tutorial_click_begin = "click_begin";
	public const string tutorial_click_play_one_hole = "click_play_one_hole";
	public const string tutorial_click_strick_ball_to_hole = "click_strick_ball_to_hole";
	public const string tutorial_swing_begin_pull_ball = "swing_begin_pull_ball"; //strick
	public const string tutorial_swing_pull_ball_center = "swing_pull_ball_center"; //strick
	public const string tutorial_swing = "swing";
	public const string tutorial_putter_begin_pull_ball = "putter_begin_pull_ball"; //strick
	public const string tutorial_putter = "putter";
	public const string tutorial_ball_in_hole = "ball_in_hole";
	public const string tutorial_click_to_match = "click_to_match";
	public const string tutorial_pvp_click_begin = "tutorial_pvp_click_begin";
	public const string tutorial_pvp_match_start = "tutorial_pvp_match_start";
	public const string tutorial_pvp_match_end = "tutorial_pvp_match_end";
	public const string tutorial_click_box_to_unlock = "tutorial_click_box_to_unlock";
	public const string tutorial_unlock_box = "tutorial_unlock_box";
	public const string tutorial_open_box = "tutorial_open_box";

	/// <summary>
	/// Names used by the TutorialStatus_* methods; first_swing_fail and first_putter_fail are
	/// once-only values under the same rules as the step values above.
	/// </summary>
	private const string event_tutorial_status = "tutorial_status";
	private const string sub_event_tutorial_data = "tutorial_data";
	public const string tutorial_first_swing_fail = "first_swing_fail"; //strick
	public const string tutorial_total_swing_fail = "total_swing_fail";
	public const string tutorial_first_putter_fail = "first_putter_fail"; //strick
	public const string tutorial_total_putter_fail = "total_putter_fail";
	public const string tutorial_extra_match_begin = "extra_match_begin";
	public const string tutorial_extra_match_end = "extra_match_end";

	/// <summary>
	/// Sub-events whose values come from numbers: a raw round count, a matching-time bucket from
	/// GetMatchTimeDesc and a yards bucket from GetYardsDesc.
	/// </summary>
	private const string sub_event_tutorial_first_match_round = "tutorial_first_match_round";
	private const string sub_event_tutorial_matching_time = "tutorial_matching_time"; //ms
	private const string sub_event_tutorial_extra_match_yards = "tutorial_extra_match_yards";

	//------------------------------------------------------------------- Competition

	public const string event_competition = "competition";
	public const string sub_event_start = "start";
	public const string sub_event_finish = "finish";
	public const string sub_event_level_round = "level_round";
	public const string sub_event_extra_match_start_level = "extra_match_start_level";
	public const string sub_event_extra_match_finish_level = "extra_match_finish_level";
	public const string sub_evt_extra_match_level_yards = "extra_match_level_yards";
	public const string sub_evt_matching_time = "matching_time"; //无论楼层内撮合还是跨楼层撮合
	public const string sub_evt_signup_tnmt = "signup_tnmt";

	//------------------------------------------------------------------- Competition with robot

	public const string event_competion_ai = "competion_ai";
	public const string sub_event_match_robot_or_player = "match";
	public const string sub_event_with_robot_first_match_level_result = "ai_first_match_result";
	public const string sub_event_with_robot_extra_match_level_result = "ai_extra_match_result";

	//------------------------------------------------------------------- Achievement

	public const string event_achievement = "achievement";
	public const string sub_evt_ach_data = "ach_data";
	public const string first_show_ach_window = "first_show_ach_window";
	public const string first_collect_ach_reward = "first_collect_ach_reward";

	//------------------------------------------------------------------- Rank

	public const string event_rank = "rank";
	public const string sub_evt_rank_data = "rank_data";
	public const string first_show_rank_window = "first_show_rank_window";
	public const string first_collect_league_rank_reward = "first_collect_league_rank_reward";
	public const string first_collect_world_rank_reward = "first_collect_world_rank_reward";

	//------------------------------------------------------------------- Club

	public const string event_club = "Club";
	public const string sub_event_buy_club = "buy_club";
	public const string sub_event_upgrade_club = "upgrade_club";

	//------------------------------------------------------------------- Bag

	public const string event_bag = "Bag";
	public const string sub_event_buy_bag = "buy_bag";
	public const string sub_event_open_bag = "open_bag";
	public const string free_time_open_bag = "free_time_open";
	public const string diamond_open_bag = "diamond_open";

	//------------------------------------------------------------------- Ball

	public const string event_ball = "Ball";
	public const string sub_event_buy_ball = "buy_ball";

	//------------------------------------------------------------------- Buy Coin

	public const string event_charge = "Charge";
	public const string sub_event_buy_coin = "buy_coin";
	public const string sub_event_player_lvl_when_buy_coin = "player_lvl_when_buy_coin";

	//------------------------------------------------------------------- Promotion

	public const string event_promotion = "Promotion";
	/// <summary>
	/// Promotion_ShowPrmt sends the fixed value first_click_show_prmt_window under show_prmt; it
	/// does not check whether the window was shown before.
	/// </summary>
	public const string sub_event_show_prmt = "show_prmt";
	public const string first_click_show_prmt_window = "first_click_show_prmt_window";
	public const string sub_event_buy_prmt = "buy_prmt";
	public const string sub_event_click_buy_prmt_btn = "click_buy_prmt_btn";

	//------------------------------------------------------------------- Daily Bonus

	public const string event_free_reward = "free_reward";
	public const string sub_event_daily_bonus = "daily_bonus";
	public const string sub_event_show_free_reward_window = "free_reward_window";
	public const string first_show_free_reward_window = "first_show_free_reward_window";

	/// <summary>
	/// Counts sent by FreeReward_FirstDayCollectCoinCnt and FreeReward_FirstDayViewVideoCnt as
	/// plain decimal strings.
	/// </summary>
	public const string sub_event_collect_coin_count = "collect_coin_count";
	public const string sub_event_view_video_count = "view_video_count";

	//------------------------------------------------------------------- Account

	public const string event_account = "account";
	public const string sub_event_account_data = "account_data";
	public const string link_facebook = "link_facebook";
	public const string link_phone = "link_phone";
	public const string link_email = "link_email";

	//------------------------------------------------------------------- First Data

	public const string event_first = "first";
	public const string sub_event_first_data = "first_data";
	public const string first_loading = "first_loading";
	public const string first_finish_loadoing = "first_finish_loadoing";
	public const string first_pvp = "first_pvp";
	public const string first_pvp_result = "first_pvp_result";
	public const string first_show_signup_tnmt_window = "first_show_signup_tnmt_window";
	public const string sub_event_first_signup_tnmt_player_lvl = "first_signup_tnmt_player_lvl";

	//------------------------------------------------------------------- Play Time

	/// <summary>
	/// 无论游戏有没有退出，还是切换了玩家，第一次打洞、第一次打正式比赛
	/// 第一次滚动赛，第一次一杆畅快我们都记录玩家打洞游戏的时间，点击相应按钮之后，退出暂停界面之后开始计时。
	/// </summary>
	public const string event_play_time = "play_time";
	/// <summary>
	/// Play-time sub-events; the values are seconds rounded up to a multiple of ten by
	/// GetTimeDescIn10Sec, with the two match variants prefixed by a level id.
	/// </summary>
	public const string sub_event_first_play_time = "first_play_time";
	public const string sub_event_normal_match_time = "normal_match_time";
	public const string sub_event_extra_match_time = "extra_match_time";

	/// <summary>
	/// 计算离开／恢复游戏的时间
	/// </summary>
	public const string event_leaving_playing = "leaving_playing";
	public const string sub_event_leaving = "leaving";
	public const string sub_event_restore = "restore";

	//-------------------------------------------------------------------



	private static bool isNewPlayerTutorial = false;
	public static bool isResumeToCheckPlaying = false;
	public static int vsModeId = 0;

	/// <summary>
	/// Holds the once-only values already handled in the current tutorial session; only the
	/// presence of a key is checked, and SetNewPlayerTutorial clears it so a new session can send
	/// them again.
	/// </summary>
	private static IDictionary<string, bool> tutorialStrickLogOnceMap = new Dictionary<string, bool>();
	/// <summary>
	/// Values that guided tutorial calls send at most once per session; IsTutorialStrickLogOnce
	/// checks membership here.
	/// </summary>
	private static string[] tutorialStrickLogOnceAry = new string[]{
		tutorial_swing_begin_pull_ball,
		tutorial_swing_pull_ball_center,
		tutorial_putter_begin_pull_ball,
		tutorial_first_swing_fail,
		tutorial_first_putter_fail
	};


	//------------------------------------------------------------ is in pvp
	public static bool isInPVP = false;

	//------------------------------------------------------------------- log event


	public static void LogEventMap(string eventType, string subEvent, string value)
	{
		// When no Platform instance exists, the event is dropped here and the caller gets no
		// signal.
		if (Platform.Instance() != null)
		{
			Platform.Instance().FlurryLogEventMap(eventType, subEvent, value);
		}
	}

	/// <summary>
	/// Name-only event with no sub-event or value, using the same null guard as LogEventMap.
	/// </summary>
	public static void LogEvent(string value)
	{
		if (Platform.Instance() != null)
		{
			Platform.Instance().FlurryLogEvent(value);
		}
	}

	//------------------------------------------------------------------- tutorial

	public static void SetNewPlayerTutorial(bool value)
	{
		// Clearing on either true or false means any later session starts with no once-only values
		// recorded.
		isNewPlayerTutorial = value;
		tutorialStrickLogOnceMap.Clear();
	}

	/// <summary>
	/// Linear ordinal comparison against the five listed values; a null value matches none and
	/// returns false.
	/// </summary>
	private static bool IsTutorialStrickLogOnce(string value)
	{
		int len = tutorialStrickLogOnceAry.Length;
		for (int i = 0; i < len; ++i)
		{
			if (tutorialStrickLogOnceAry[i].Equals(value))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// With isStrickGuide true (the default), logs only during the new-player tutorial and drops
	/// repeats of once-only values; with false, it logs every call. Example: the first guided
	/// swing_begin_pull_ball adds its key and logs, and a second one returns early.
	/// </summary>
	public static void Tutorial_Step(string value, bool isStrickGuide = true)
	{
		if (isStrickGuide)
		{
			if (!isNewPlayerTutorial)
			{
				return;
			}

			// The key is recorded before LogEventMap runs, so the value counts as sent even when
			// the Platform instance is null and nothing went out.
			if (IsTutorialStrickLogOnce(value))
			{
				if (tutorialStrickLogOnceMap.ContainsKey(value))
				{
					return;
				}
				tutorialStrickLogOnceMap.Add(value, true);
			}
		}
		
		LogEventMap(event_tutorial, sub_event_tutorial_step, value);
	}

	/// <summary>
	/// Same gating as Tutorial_Step, but isStrickGuide has no default here; both methods share one
	/// map, so a once-only value sent through one is suppressed in the other.
	/// </summary>
	public static void TutorialStatus_TutorialData(string value, bool isStrickGuide)
	{
		if (isStrickGuide)
		{
			if (!isNewPlayerTutorial)
			{
				return;
			}

			if(IsTutorialStrickLogOnce(value))
			{
				if (tutorialStrickLogOnceMap.ContainsKey(value))
				{
					return;
				}
				tutorialStrickLogOnceMap.Add(value, true);
			}
		}
		LogEventMap(event_tutorial_status, sub_event_tutorial_data, value);
	}

	public static void TutorialStatus_FirstMatchRound(int roundCnt)
	{
		LogEventMap(event_tutorial_status, sub_event_tutorial_first_match_round, roundCnt.ToString());
	}

	public static void TutorialStatus_ExtraMatchYards(float yards)
	{
		// For example, 0.5 yards is sent as "0.4 - 0.6".
		string yardsDesc = GetYardsDesc(yards);
		LogEventMap(event_tutorial_status, sub_event_tutorial_extra_match_yards, yardsDesc);
	}

	public static void TutorialStatus_MatchTime()
	{
		// A start time of zero or less is treated as "no matching in progress" and nothing is
		// logged. Both times are in milliseconds, so a start of 1,000,000 and a current time of
		// 1,015,000 give 15000, which is logged as "mid".
		if (MatchingWindow.startMatchTime > 0)
		{
			long matchingTime = MyTimeUtil.CurrentTimeMillis() - MatchingWindow.startMatchTime;
			string desc = GetMatchTimeDesc(matchingTime);
			LogEventMap(event_tutorial_status, sub_event_tutorial_matching_time, desc);
		}
	}

	public static void TutorialStatus_MatchTimeError()
	{
		// Sends the literal "wrong" under the same sub-event as the time buckets, so failures
		// appear next to short, mid and long.
		LogEventMap(event_tutorial_status, sub_event_tutorial_matching_time, "wrong");
	}

	//------------------------------------------------------------------- competition

	public static void Competition_Start(int levelId)
	{
		LogEventMap(event_competition, sub_event_start, levelId.ToString());
	}

	public static void Competion_Finish(int levelId)
	{
		LogEventMap(event_competition, sub_event_finish, levelId.ToString());
	}

	public static void Competion_LevelAndRound(int levelId, int round)
	{
		// Level 12, round 3 is sent as "12_3".
		LogEventMap(event_competition, sub_event_level_round, levelId + "_" + round);
	}

	public static void Competion_ExtraMatchStartLevel(int levelId)
	{
		LogEventMap(event_competition, sub_event_extra_match_start_level, levelId.ToString());
	}

	public static void Competion_ExtraMatchFinishLevel(int levelId)
	{
		LogEventMap(event_competition, sub_event_extra_match_finish_level, levelId.ToString());
	}

	public static void Competion_ExtraMatchLevelYards(int levelID, float yards)
	{
		string desc = GetYardsDesc(yards);
		// Level 5 with 3.4 yards is sent as "5_3 - 4".
		LogEventMap(event_competition, sub_evt_extra_match_level_yards, levelID + "_" + desc);
	}

	public static void Competion_MatchTime()
	{
		// Same elapsed-time logic as TutorialStatus_MatchTime, but under the competition event.
		if (MatchingWindow.startMatchTime > 0)
		{
			long matchingTime = MyTimeUtil.CurrentTimeMillis() - MatchingWindow.startMatchTime;
			string desc = GetMatchTimeDesc(matchingTime);
			LogEventMap(event_competition, sub_evt_matching_time, desc);
		}
	}

	public static void Competion_MatchTimeError()
	{
		LogEventMap(event_competition, sub_evt_matching_time, "wrong");
	}

	public static void Competion_SignUpTnmt(int grade)
	{
		LogEventMap(event_competition, sub_evt_signup_tnmt, grade.ToString());
	}

	//------------------------------------------------------------------- competition with robot

	public static void CompetionAI_MatchRobotOrPlayer(bool isRobot)
	{
		string value = string.Empty;
		if (isRobot)
		{
			value = "robot";
		}
		else
		{
			value = "player";
		}

		LogEventMap(event_competion_ai, sub_event_match_robot_or_player, value);
	}

	public static void CompetionAI_WithRobotFirstMatchResult(int levelId, string result)
	{
		// Level 7 with result "win" is sent as "7_win".
		LogEventMap(event_competion_ai, sub_event_with_robot_first_match_level_result, levelId + "_" + result);
	}

	public static void CompetionAI_WithRobotExtraMatchResult(int levelId, string result)
	{
		LogEventMap(event_competion_ai, sub_event_with_robot_extra_match_level_result, levelId + "_" + result);
	}

	//------------------------------------------------------------------- achievement

	public static void Achievement_Data(string value)
	{
		LogEventMap(event_achievement, sub_evt_ach_data, value);
	}

	//------------------------------------------------------------------- rank

	public static void Rank_Data(string value)
	{
		LogEventMap(event_rank, sub_evt_rank_data, value);
	}

	//------------------------------------------------------------------- Club

	public static void Club_BuyClub(int clubId)
	{
		LogEventMap(event_club, sub_event_buy_club, clubId.ToString());
	}

	public static void Club_UpgradeClub(int clubId)
	{
		LogEventMap(event_club, sub_event_upgrade_club, clubId.ToString());
	}

	//------------------------------------------------------------------- Bag

	public static void Bag_BuyBag(int id)
	{
		LogEventMap(event_bag, sub_event_buy_bag, id.ToString());
	}

	public static void Bag_OpenBag(string value)
	{
		LogEventMap(event_bag, sub_event_open_bag, value);
	}

	//------------------------------------------------------------------- ball

	public static void Ball_BuyBall(int ballId)
	{
		LogEventMap(event_ball, sub_event_buy_ball, ballId.ToString());
	}

	//------------------------------------------------------------------- Buy Coin

	public static void Charge_BuyCoin(long num)
	{
		LogEventMap(event_charge, sub_event_buy_coin, num.ToString());
	}

	public static void Charge_PlayerLvlWhenBuyCoin(int leagueLvl)
	{
		LogEventMap(event_charge, sub_event_player_lvl_when_buy_coin, leagueLvl.ToString());
	}

	//------------------------------------------------------------------- Promotion

	public static void Promotion_ShowPrmt()
	{
		LogEventMap(event_promotion, sub_event_show_prmt, first_click_show_prmt_window);
	}

	public static void Promotion_ClickBuyPrmtBtn(int type, int id)
	{
		// Type 2, id 15 is sent as "2_15".
		LogEventMap(event_promotion, sub_event_click_buy_prmt_btn, type + "_" + id);
	}

	//------------------------------------------------------------------- logindebonus

	public static void FreeReward_DailyBonues(int day)
	{
		LogEventMap(event_free_reward, sub_event_daily_bonus, day.ToString());
	}

	public static void FreeReward_FirstShowFreeRewardWindow()
	{
		  LogEventMap(event_free_reward, sub_event_show_free_reward_window, first_show_free_reward_window);
	}

	public static void FreeReward_FirstDayCollectCoinCnt(int count)
	{
		LogEventMap(event_free_reward, sub_event_collect_coin_count, count.ToString());
	}

	public static void FreeReward_FirstDayViewVideoCnt(int count)
	{
		LogEventMap(event_free_reward, sub_event_view_video_count, count.ToString());
	}


	//------------------------------------------------------------------- Account

	public static void Account_Data(string value)
	{
		LogEventMap(event_account, sub_event_account_data, value);
	}

	//------------------------------------------------------------------- 

	public static void First_Data(string value)
	{
		LogEventMap(event_first, sub_event_first_data, value);
	}

	public static void First_SignUpTnmt(int playerLvl)
	{
		LogEventMap(event_first, sub_event_first_signup_tnmt_player_lvl, playerLvl.ToString());
	}

	//------------------------------------------------------------------- Play Time

	public static void PlayTime_FirstPlay(long timeInMillis)
	{
		// For example, 23400 ms becomes "30".
		string desc = GetTimeDescIn10Sec(timeInMillis);
		LogEventMap(event_play_time, sub_event_first_play_time, desc);
	}

	public static void PlayTime_NormalMatchPlayTime(int levelId, long timeInMillis)
	{
		string desc = GetTimeDescIn10Sec(timeInMillis);
		// The level id prefixes the bucket, so level 4 with 23400 ms is "4_30".
		LogEventMap(event_play_time, sub_event_normal_match_time, levelId + "_" + desc);
	}

	public static void PlayTime_ExtraMatchPlayTime(int levelId, long timeInMillis)
	{
		string desc = GetTimeDescIn10Sec(timeInMillis);
		LogEventMap(event_play_time, sub_event_extra_match_time, levelId + "_" + desc);
	}

	public static string GetTimeDescIn10Sec(long timeInMillis)
	{
		// Integer division first truncates to whole seconds, then (sec + 9) / 10 * 10 rounds up to
		// the next multiple of ten: 9999 ms gives 9 s and "10", 11000 ms gives 11 s and "20", and
		// 0 gives "0". Fractions below one second are lost before rounding, so 10999 ms gives
		// "10".
		long sec = timeInMillis / 1000;
		return (((sec + 9)/10) * 10).ToString();
	}

	public static string GetMatchTimeDesc(long matchingTime)
	{
		// Bounds are inclusive and in milliseconds: up to 10 s is "short", up to 20 s is "mid", up
		// to 300 s is "long", and anything longer is "long long". Negative differences fall into
		// "short".
		if (matchingTime <= 10000)
		{
			return "short";
		}
		else if (matchingTime <= 20000)
		{
			return "mid";
		}
		else if (matchingTime <= 300000)
		{
			return "long";
		}
		else 
		{
			return "long long";
		}

	}

	public static string GetYardsDesc(float yards)
	{
		// Values above 50, and NaN (which fails every comparison), end with this ">=50" value;
		// exactly 50 yields "49 - 50".
		string desc = ">=50";

		// Approximately catches values within float tolerance of zero; negative values outside
		// that tolerance pass the next test and are reported as "0 - 0.2".
		if (UnityEngine.Mathf.Approximately(yards, 0))
		{
			desc = "0";
		}
		else if (yards <= 0.2f)
		{
			desc = "0 - 0.2";
		}
		else if (yards <= 0.4f)
		{
			desc = "0.2 - 0.4";
		}
		else if (yards <= 0.6f)
		{
			desc = "0.4 - 0.6";
		}
		else if (yards <= 0.8f)
		{
			desc = "0.6 - 0.8";
		}
		else if (yards <= 1)
		{
			desc = "0.8 - 1";
		}
		else if (yards <= 50)
		{
			// Finds the smallest integer from 2 to 50 that is not below yards. For example, 3.4
			// stops at 4 and gives "3 - 4", while exactly 3 gives "2 - 3". Since yards is in (1,
			// 50] here, some step always matches.
			for (int yd = 2; yd <= 50; ++yd)
			{
				if (yards <= (float)yd)
				{
					desc = (yd-1) + " - " + yd;
					break;
				}
			}
		}
		else 
		{
			desc = ">=50";
		}

		return desc;
	}
}
