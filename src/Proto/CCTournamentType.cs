namespace com.golf.proto
{
    // Compared with CCTournamentState.Type (an int): 0 is the qualifying tournament players sign up for.
    public static class CCTournamentType
    {
        public const int NORMAL_TOURNAMENT = 0;
    }
}
