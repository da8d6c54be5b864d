using com.golf.proto;

/// <summary>
/// Local copy of a match player's room data.
/// </summary>
public class CCRoomUserDataLocal
{
	public CCClubSuitInGameState clubSuitInGameState = CCClubSuitInGameState.DefaultInstance;
}
