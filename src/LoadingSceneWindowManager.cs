using UnityEngine;

public class LoadingSceneWindowManager : BaseWindowManager {
	public static LoadingSceneWindowManager instance;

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
