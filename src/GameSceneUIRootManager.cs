using UnityEngine;

/// <summary>
/// The match scene's UI root.
/// </summary>
public class GameSceneUIRootManager : MonoBehaviour {
	public static GameSceneUIRootManager instance;

	void Awake() {
		instance = this;
	}
}
