using UnityEngine;

/// <summary>
/// Window manager that lives through every scene (notices and other windows over any scene).
/// </summary>
public class GlobalWindowManager : BaseWindowManager {
	public static GlobalWindowManager instance;

	public NotifyWindow notifyWindow;
	public NotifySmallWindow notifySmallWindow;

	protected override void Awake() {
		// The loading scene is loaded again on reload; the first manager stays.
		if (instance != null && instance != this) {
			Destroy(gameObject);
			return;
		}
		base.Awake();
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
}
