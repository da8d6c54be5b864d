using UnityEngine;

/// <summary>
/// One row of the phone window's country list; a click picks that country's dialling code.
/// </summary>
public class PhoneRegionItemSc : MonoBehaviour {
	public UILabel desLabel;

	IDDCfgData iddCfgData;

	void Awake() {
		UIEventListener.Get(gameObject).onClick = OnClickItem;
	}

	public void UpdateInfo(int index) {
		iddCfgData = IDDCfgData.GetDataByIndex(index);
		desLabel.text = iddCfgData.desInDisplay;
	}

	void OnClickItem(GameObject go) {
		MainSceneWindowManager.instance.inputPhoneNumberWindow.OnClickRegionItem(iddCfgData);
	}
}
