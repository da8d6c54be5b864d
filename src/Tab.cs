/*
 * Shows one of two child objects for the selected and unselected looks and tracks whether the tab
 * takes touches. Both select states restore touchability; only SetTouchDisableState clears it,
 * while keeping the unselected look.
 */
using UnityEngine;

/// <summary>
/// A tab button: selected, unselected, or shown unselected and not touchable.
/// </summary>
public class Tab : MonoBehaviour {
	public UILabel tabLabel;
	public GameObject selectedGo;
	public GameObject unSelectedGo;

	private bool isTouchable = true;

	public void SetTabText(string text) {
		tabLabel.text = text;
	}

	public void SetSelectedState() {
		isTouchable = true;
		NGUITools.SetActive(selectedGo, true);
		NGUITools.SetActive(unSelectedGo, false);
	}

	public void SetUnSelectedState() {
		isTouchable = true;
		NGUITools.SetActive(selectedGo, false);
		NGUITools.SetActive(unSelectedGo, true);
	}

	public void SetTouchDisableState() {
		isTouchable = false;
		NGUITools.SetActive(selectedGo, false);
		NGUITools.SetActive(unSelectedGo, true);
	}

	public bool IsTouchable() {
		return isTouchable;
	}
}
