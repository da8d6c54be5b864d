/// <summary>
/// Matchmaking (issue 9 writes the window); FlurryUtil reads when matching began.
/// </summary>
public class MatchingWindow : BaseWindow
{
	public static long startMatchTime;
}
