/*
 * Holds scene references to the main scene's windows and exposes itself through the static
 * instance, so windows open one another through it instead of keeping references of their own. A
 * window going back, for example, calls ToGameMainWindow through instance. Each frame the manager
 * passes on the back key and lets the top tip check for a new tip.
 */
using UnityEngine;

public class MainSceneWindowManager : BaseWindowManager {
	/// <summary>
	/// Set in Awake; it stays null until this object wakes, and a later manager would overwrite it.
	/// </summary>
	public static MainSceneWindowManager instance;

	public ConfirmWindow confirmWindow;
	public ConfirmWindowEx confirmWindowEx;
	/// <summary>
	/// confirmWindowEx and yesNoConfirmWindow share a type but are two separate scene objects.
	/// </summary>
	public ConfirmWindowEx yesNoConfirmWindow;
	/// <summary>
	/// Shown with a request code, as MoreActivityWindow does with cs_get_seven_hole_reward_req.
	/// </summary>
	public WaitingServerRespWindow waitingServerRespWindow;
	public ReplayInfoWindow replayInfoWindow;
	public RenameReplayWindow renameReplayWindow;
	public BindAccountMenuWindow bindAccountMenuWindow;
	public InputEmailWindow inputEmailWindow;
	public InputPhoneNumberWindow inputPhoneNumberWindow;
	public InputIdtyCodeWindow inputIdtyCodeWindow;
	public AccountUsedWindow accountUsedWindow;
	public RecoverAccountMenuWindow recoverAccountMenuWindow;
	public RecoverAccountWindow recoverAccountWindow;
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
	public MatchingWindow matchingWindow;
	/// <summary>
	/// The window that ToGameMainWindow shows; MainSceneLogic opens the scene on it.
	/// </summary>
	public GameMainWindow gameMainWindow;
	/// <summary>
	/// The shared title bar; its back button acts on the window given through SetInShop.
	/// </summary>
	public MainSceneShareContentWindow mainSceneShareContentWindow;
	public ShopWindow shopWindow;
	public ShopDailyItemWindow shopDailyItemWindow;
	public ShopDiamondInfoWindow shopDiamondInfoWindow;
	public ShopCoinInfoWindow shopCoinInfoWindow;
	public ClubBuyInfoWindow clubBuyInfoWindow;
	public BoxInfoWindow boxInfoWindow;
	public BuyGolfWindow buyGolfWindow;
	public RewardWindow rewardWindow;
	public OpenBoxWindow openBoxWindow;
	public DailyRewardWindow dailyRewardWindow;
	public FreeRewardWindow freeRewardWindow;
	public SinglePrmtWidnow singlePrmtWindow;
	public MoreActivityWindow moreActivityWindow;
	public ChangeUserNameWindow changeUserNameWindow;
	public SettingWindow settingWindow;
	public RateWindow rateWindow;
	public MailListWindow mailListWindow;
	public MailContentWindow mailContentWindow;
	public PlayerItemsRecordWindow playerItemRecordWindow;
	public ContactUsWindow contactUsWindow;

	public UserInfoWindow userInfoWindow;
	public HistoryHonorCupWindow historyHonorCupWindow;
	public DecorateWindow decorateWindow;
	public LeagueRankInfoWindow leagueRankInfoWindow;
	public SevenHoleDetailWindow sevenHoleDetailWindow;
	public SevenHoleRewardWindow sevenHoleRewardWindow;
	public ClubDescWindow clubDescWindow;
	public EquipedDescWindow equipedDescWindow;
	public SceneAttrFirstTipWindow sceneAttrFirstTipWindow;
	public SceneAttrUpgradeTipWindow sceneAttrUpgradeTipWindow;
	public TouchPassThroughHelper touchPassThroughHelper;
	public TopTip_AchCompleteUI topTip_AchCompleteUI;
	public TopTip_HonorCup topTip_HonorCup;

	/// <summary>
	/// Leads to matchingWindow, passing the chosen mode's id.
	/// </summary>
	public IndividualMatchChooseWindow individualMatchChooseWindow;

	protected override void Awake() {
		base.Awake();
		instance = this;
	}

	public void ToGameMainWindow() {
		// Windows store this in expectedRunnable before hiding, to return to the main window.
		gameMainWindow.Show();
	}

	void Update() {
		// The back key goes to the global windows first, which lie over the scene's.
		if (Input.GetKeyDown(KeyCode.Escape) && !GlobalWindowManager.instance.OnBack()) {
			OnBack();
		}
		// Runs every frame, whether or not the back key was pressed.
		TopPopTipUI.CheckToDisplayNewTip();
	}
}
