// Stand-in for NGUI's UISpriteData (a sprite's pixel rectangle and borders in its atlas).
public class UISpriteData
{
	public string name = "Sprite";
	public int x;
	public int y;
	public int width;
	public int height;
	public int borderLeft;
	public int borderRight;
	public int borderTop;
	public int borderBottom;
}
