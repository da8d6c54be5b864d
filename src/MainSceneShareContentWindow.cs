using UnityEngine;

/// <summary>
/// The bar shared by the main-scene screens: the open screen's title and a back button that goes
/// back on that screen.
/// </summary>
public class MainSceneShareContentWindow : MonoBehaviour
{
	public UILabel titleLabel;
	public GameObject backBtnGo;
	private BaseWindow curWindow;

	void Start()
	{
		UIEventListener.Get(backBtnGo).onClick = OnClickBtn;
	}

	public void SetInShop(ShopWindow shopWindow)
	{
		curWindow = shopWindow;
	}

	public void ShowLabel(string title)
	{
		NGUITools.SetActive(titleLabel.gameObject, true);
		titleLabel.text = title;
	}

	public void OnClickBtn(GameObject go)
	{
		if (go == backBtnGo && curWindow != null && curWindow.IsInNormalDisplay())
		{
			curWindow.Back();
		}
	}
}
