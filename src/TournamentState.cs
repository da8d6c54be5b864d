// CCTournamentState.State values.
public class TournamentState
{
	/// <summary>
	/// A const needs a compile-time value, so TnmtState.play_over is constant too.
	/// </summary>
	public const int OVER = TnmtState.play_over;
}
