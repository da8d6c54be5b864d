using UnityEngine;

/// <summary>
/// The match scene's UI root.
/// </summary>
public class GameSceneUIRootManager : MonoBehaviour {
	public static GameSceneUIRootManager instance;

	public TopTip_AchCompleteUI topTip_AchCompleteUI;
	public TopTip_HonorCup topTip_HonorCup;

	void Awake() {
		instance = this;
	}

	void Update() {
		TopPopTipUI.CheckToDisplayNewTip();
	}
}
