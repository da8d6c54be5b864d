// Stand-in for NGUI's NGUIText: only the alignment kinds.
public static class NGUIText
{
	public enum Alignment { Automatic, Left, Center, Right, Justified }
}
