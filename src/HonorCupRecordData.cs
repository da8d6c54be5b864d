/*
 * Keeps a tip level per honor cup id in a dictionary keyed by the id's decimal string, returns -1
 * for ids never recorded, and writes the data under a fixed key via RWData's Save followed by a
 * PlayerPrefs flush.
 */
using System.Collections.Generic;
using UnityEngine;



/// <summary>
/// 荣耀卡片 提示数据
/// </summary>
public class HonorCupRecordData : RWData
{
    public static readonly string prefsKey = "HonorCupRecordData";

    public Dictionary<string, int> honorCupTipLevelDict = new Dictionary<string, int>();

    public int GetHonorTipLevel(int id)
    {
        string idStr = id.ToString();
        int level = -1;
        // TryGetValue sets level to 0 on a miss, so -1 is reassigned as the "no level" marker.
        if (!honorCupTipLevelDict.TryGetValue(idStr, out level))
            level = -1;
        return level;
    }

    public void UpdateHonorTipLevel(int id, int level)
    {
        string idStr = id.ToString();

        if (honorCupTipLevelDict.ContainsKey(idStr))
            honorCupTipLevelDict[idStr] = level;
        else
            honorCupTipLevelDict.Add(idStr, level);
    }

    public void SaveWithFlush()
    {
        this.Save(prefsKey);
        // Writes pending PlayerPrefs changes to disk right away.
        PlayerPrefs.Save();
    }

}
