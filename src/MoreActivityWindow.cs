/// <summary>
/// The activities window; it opens on the tab last asked for.
/// </summary>
public class MoreActivityWindow : BaseWindow
{
    static MoreActivityTipType clickShowType;

    public static void SetClickShowType(MoreActivityTipType tipType)
    {
        clickShowType = tipType;
    }
}
