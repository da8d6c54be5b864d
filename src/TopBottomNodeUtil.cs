/// <summary>
/// Sizes and anchors a pair of NGUI widgets, one above and one below a point: the top widget pivots
/// on its bottom edge and the bottom widget on its top edge, defaulting to 110 and 100 squares.
/// </summary>
public class TopBottomNodeUtil
{
    //  default size 
    public const int top_node_width = 110;
    public const int top_node_height = 110;
    public const int bottom_node_width = 100;
    public const int bottom_node_height = 100;

    public static void InitTopBottomNode(UIWidget topNodeWd, UIWidget bottomNodeWd)
    {
        topNodeWd.pivot = UIWidget.Pivot.Bottom;
        topNodeWd.width = top_node_width;
        topNodeWd.height = top_node_height;

        bottomNodeWd.pivot = UIWidget.Pivot.Top;
        bottomNodeWd.width = bottom_node_width;
        bottomNodeWd.height = bottom_node_height;
    }

    /// <summary>
    /// Widths keep the defaults; only the heights come from the caller.
    /// </summary>
    public static void InitTopBottomNode(UIWidget topNodeWd, UIWidget bottomNodeWd, int topHeight, int bottomHeight)
    {
        topNodeWd.pivot = UIWidget.Pivot.Bottom;
        topNodeWd.width = top_node_width;
        topNodeWd.height = topHeight;

        bottomNodeWd.pivot = UIWidget.Pivot.Top;
        bottomNodeWd.width = bottom_node_width;
        bottomNodeWd.height = bottomHeight;
    }
}
