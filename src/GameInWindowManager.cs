/*
 * Match-scene window manager exposed through a static instance set in Awake. Escape goes first to
 * the global manager and reaches this manager's own OnBack only when the global one does not
 * handle it.
 */
using UnityEngine;

public class GameInWindowManager : BaseWindowManager {
	public static GameInWindowManager instance;

	public WaitingServerRespWindow waitingServerRespWindow;
	public BlackScreenSwitchWindow blackScreenSwitchWindow;
	public QuickTutorialWindow quickTutorialWindow;
	public TutorialUIContainer tutorialUIContainer;
	public SurrenderConfirmWindow surrenderConfirmWindow;
	public SelectClubSuitInGameWindow selectClubSuitInGameWindow;

	protected override void Awake() {
		base.Awake();
		instance = this;
	}

	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape) && !GlobalWindowManager.instance.OnBack()) {
			OnBack();
		}
	}
}
