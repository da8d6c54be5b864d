/*
 * Makes the loading scene's window manager reachable through instance. The back key goes to the
 * global windows first and reaches this manager only when they don't handle it.
 */
using UnityEngine;

public class LoadingSceneWindowManager : BaseWindowManager {
	public static LoadingSceneWindowManager instance;

	public VersionUpgradeImgWindow versionUpgradeImgWindow;
	public VersionUpgradeTextWindow versionUpgradeTextWindow;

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
