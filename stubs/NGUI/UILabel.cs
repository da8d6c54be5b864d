// Stand-in for NGUI's UILabel: keeps its text; printedSize is an estimate from text length and fontSize.
using System.Text.RegularExpressions;
using UnityEngine;

public class UILabel : UIWidget
{
	static readonly Regex encoding = new Regex(@"\[([0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[bius]|/?sub|/?sup)\]");

	public int fontSize = 16;
	[SerializeField] string mText = "";
	[SerializeField] NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;

	public string text { get { return mText; } set { mText = value ?? ""; } }
	public NGUIText.Alignment alignment { get { return mAlignment; } set { mAlignment = value; } }

	// Half an em per character, one em per line, colour and style tags removed.
	public Vector2 printedSize
	{
		get
		{
			string[] lines = encoding.Replace(mText, "").Split('\n');
			int longest = 0;
			foreach (string l in lines) longest = Mathf.Max(longest, l.Length);
			return mText.Length == 0 ? Vector2.zero : new Vector2(longest * fontSize * 0.5f, lines.Length * fontSize);
		}
	}
}
