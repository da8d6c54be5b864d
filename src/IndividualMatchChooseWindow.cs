/// <summary>
/// The match mode choice.
/// </summary>
public class IndividualMatchChooseWindow : BaseWindow
{
    public void HideToMatchingWindow()
    {
        if (IsHideAble())
        {
            BaseHide();
            OnFinishDisappearing();
        }
    }
}
