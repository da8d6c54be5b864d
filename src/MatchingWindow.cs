using UnityEngine;

public class MatchingWindow : BaseWindow
{
	public static long startMatchTime;
}
