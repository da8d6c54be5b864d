namespace KBEngine
{
	// The stage types of CCTournamentState.Type, as TnmtState names them.
	public class TNMT_TYPE
	{
		public const int TNMT_TYPE_Q3 = TnmtState.type_qltn;
		public const int TNMT_TYPE_KNOCKOUT = TnmtState.type_first;
		public const int TNMT_TYPE_WEEK_END = TnmtState.type_weekend;
		public const int TNMT_TYPE_NONE = TnmtState.type_none;
	}
}
