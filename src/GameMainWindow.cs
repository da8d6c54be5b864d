/// <summary>
/// The main window (the shop area writes it; here only the Show the mail list returns to).
/// </summary>
public class GameMainWindow : BaseWindow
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
