// The stage types of CCTournamentState.Type, as the result window names them.
public class TournamentType
{
	public const int TYPE_QUALIFY = TnmtState.type_qltn;
	public const int TYPE_KONCKOUT = TnmtState.type_first;
	public const int TYPE_FINALS = TnmtState.type_weekend;
}
