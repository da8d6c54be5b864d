// Stand-in for NGUI's UIScrollBar (a progress bar that a scroll view would drive).
public class UIScrollBar : UIProgressBar
{
}
