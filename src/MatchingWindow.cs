/// <summary>
/// The wait for an opponent (issue 9 writes the window); startMatchTime is when it began (0 when none).
/// </summary>
public class MatchingWindow : BaseWindow
{
	public static long startMatchTime;
}
