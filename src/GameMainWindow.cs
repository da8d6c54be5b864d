/// <summary>
/// The main menu window.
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

    public void HideToMoreActivityWindow()
    {
        if (IsHideAble())
        {
            BaseHide();
            OnFinishDisappearing();
        }
    }
}
