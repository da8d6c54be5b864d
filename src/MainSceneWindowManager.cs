using UnityEngine;

public class MainSceneWindowManager : BaseWindowManager {
	public static MainSceneWindowManager instance;

	public ConfirmWindow confirmWindow;
	public ConfirmWindowEx confirmWindowEx;
	public ConfirmWindowEx yesNoConfirmWindow;
	public WaitingServerRespWindow waitingServerRespWindow;
	public GameMainWindow gameMainWindow;
	public ShopWindow shopWindow;
	public TnmtPreViewWindow tnmtPreviewWindow;
	public SelectTournamentLevelsWindow selectTournamentLevelsWindow;
	public TournamentFeeWindow tournamentFeeWindow;
	public TournamentRulesWindow tournamentRulesWindow;
	public TnmtGradeInfoWindow tnmtGradeInfoWindow;
	public TnmtRoundsInfoWindow tnmtRoundsInfoWindow;
	public TournamentInfoWindow tournamentInfoWindow;
	public TnmtPrizesWindow tnmtPrizesWindow;
	public TnmtAllGradePrizesWindow tnmtAllGradePrizesWindow;
	public PlayHoleConfirmWindow playHoleConfirmWindow;
	public PlayerTournamentScoreWindow playerTournamentScoreWindow;
	public TournamentResultWindow tournamentResultWindow;
	public IndividualMatchChooseWindow individualMatchChooseWindow;
	public MatchingWindow matchingWindow;

	protected override void Awake() {
		base.Awake();
		instance = this;
	}

	void Update() {
		// The back key goes to the global windows first, which lie over the scene's.
		if (Input.GetKeyDown(KeyCode.Escape) && !GlobalWindowManager.instance.OnBack()) {
			OnBack();
		}
	}
}
