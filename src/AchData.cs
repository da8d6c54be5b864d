/*
 * Keeps achievement progress counts in a dictionary keyed by the achievement id as a string, and
 * saves them under a fixed prefs key.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchData : RWData {

	public static readonly string prefsKey = "AchData";

    // key = ach.Id
    // value = ach count
    public Dictionary<string, long> achPrgrsDict = new Dictionary<string, long>();

	public long GetAchPrgrs(int achId) {

        string achIdStr = achId.ToString();

        long prgrs = 0;

        // TryGetValue leaves prgrs at 0 for an id with no entry, so unknown achievements read as
        // zero.
        achPrgrsDict.TryGetValue(achIdStr, out prgrs);

        return prgrs;
    }

    public void UpdateAchPrgrs(int achId, long newPrgrs) {

        string achIdStr = achId.ToString();

        if (achPrgrsDict.ContainsKey(achIdStr)) {
            achPrgrsDict[achIdStr] = newPrgrs;
        }
        else {
            achPrgrsDict.Add(achIdStr, newPrgrs);
        }

    }

    public void SaveWithFlush() {
        Save(prefsKey);
        PlayerPrefs.Save();
    }
}
