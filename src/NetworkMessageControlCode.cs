// The codes the waiting overlay is opened with: the request codes.
public class NetworkMessageControlCode
{
	public const int TournamentSignup = (int)MessageCode.cs_sign_up_tournament_req;
}
