using UnityEngine;

/// <summary>
/// The main scene's root: the scene opens on the main window. Its flags ask the main scene to show
/// a tournament prompt when it opens.
/// </summary>
public class MainSceneLogic : MonoBehaviour {
	public static bool isCheckTnmtResultSucPrmt;
	public static bool isCheckTnmtQualifyFailPrmt;

	void Start() {
		MainSceneWindowManager.instance.ToGameMainWindow();
	}
}
