using System.Collections.Generic;
using com.golf.proto;

/// <summary>
/// Opens a reward box and shows the items in it.
/// </summary>
public class OpenBoxWindow : BaseWindow
{
    public void Show(IList<CCRewardItem> ritemsList)
    {
        if (IsShowAble())
        {
            BaseShow();
            InitBaseWindow();
            OnFinishAppearing();
        }
    }
}
