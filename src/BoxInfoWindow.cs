using UnityEngine;

/// <summary>
/// The contents of a box.
/// </summary>
public class BoxInfoWindow : BaseWindow
{
    public void Show(int boxType, BaseBoxData boxData)
    {
        if (IsShowAble())
        {
            BaseShow();
            InitBaseWindow();
            OnFinishAppearing();
        }
    }
}
