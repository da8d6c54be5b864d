/// <summary>
/// language.csv keys used by name.
/// </summary>
public class I18NConstDefine {
	/// <summary>
	/// Each value equals its constant's name, so the key written in code is the same text as its
	/// row in language.csv.
	/// </summary>
	public const string tnmt_title = "tnmt_title";
	public const string tnmt_prizes_window_title = "tnmt_prizes_window_title";
	public const string column_title_rank = "column_title_rank";
	public const string column_title_club_card = "column_title_club_card";
	public const string column_title_ball = "column_title_ball";
	public const string column_title_coins = "column_title_coins";
	/// <summary>
	/// The title key and the content key form a pair for one confirm window.
	/// </summary>
	public const string confirm_window_title_downloading_scene_rs = "confirm_window_title_downloading_scene_rs";
	public const string confirm_window_content_downloading_scene_rs = "confirm_window_content_downloading_scene_rs";
}
