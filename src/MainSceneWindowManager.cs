using UnityEngine;

public class MainSceneWindowManager : BaseWindowManager {
	public static MainSceneWindowManager instance;

	public ConfirmWindow confirmWindow;
	public ConfirmWindowEx confirmWindowEx;
	public ConfirmWindowEx yesNoConfirmWindow;
	public WaitingServerRespWindow waitingServerRespWindow;
	public ReplayInfoWindow replayInfoWindow;
	public RenameReplayWindow renameReplayWindow;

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
