/// <summary>
/// The settings window (the shop area writes it; here only the Show the item history returns to).
/// </summary>
public class SettingWindow : BaseWindow
{
	public void Show()
	{
		if (IsShowAble())
		{
			BaseShow();
			InitBaseWindow();
			OnFinishAppearing();
		}
	}
}
