/// <summary>
/// Club accuracy tuning used by the match logic.
/// </summary>
public class MainLogicHelp
{
	public static float club_min_accuracy_landPoint_f = 2f;
	public static float club_max_accuracy_landPoint_f = 0.5f;
	public static float club_min_accuracy_zhizhen_time_f = 0.5f;
	public static float club_max_accuracy_zhizhen_time_f = 1f;
}
