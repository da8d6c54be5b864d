/// <summary>
/// The main menu window.
/// </summary>
public class GameMainWindow : BaseWindow
{
    public void HideToMoreActivityWindow()
    {
        if (IsHideAble())
        {
            BaseHide();
            OnFinishDisappearing();
        }
    }
}
