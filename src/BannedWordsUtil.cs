/*
 * Keeps the banned-word list in a static cache; until LoadWords runs after DirtyWordCfgData is
 * loaded, HasBannedWord finds nothing.
 */
using System.Collections.Generic;

//敏感词过滤，词表来自DirtyWordCfg
public class BannedWordsUtil
{
	static List<string> words = new List<string>();

	public static void LoadWords()
	{
		// Cleared first so a second load does not add every word twice.
		words.Clear();
		for (int i = 0; i < DirtyWordCfgData.GetDirtyWordNum(); ++i)
		{
			words.Add(DirtyWordCfgData.GetDataByIndex(i).m_DirtyWord.ToLower());
		}
	}

	//不分大小写，含任一敏感词即为true
	public static bool HasBannedWord(string text)
	{
		string lower = text.ToLower();
		for (int i = 0; i < words.Count; ++i)
		{
			if (lower.Contains(words[i]))
			{
				return true;
			}
		}
		return false;
	}
}
