using UnityEngine;

/// <summary>
/// The main scene's root; its flags ask the main scene to show a tournament prompt when it opens.
/// </summary>
public class MainSceneLogic : MonoBehaviour {
	public static bool isCheckTnmtResultSucPrmt;
	public static bool isCheckTnmtQualifyFailPrmt;
}
