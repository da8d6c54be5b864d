/*
 * Holds the player's local flags, counters and timestamps in one RWData object. SaveWithFlush
 * stores them under prefsKey and then writes PlayerPrefs to disk.
 */
using UnityEngine;

/// <summary>
/// Local settings and prompt bookkeeping.
/// </summary>
public class SettingData : RWData {
	public static readonly string prefsKey = "SettingData";

	public bool isNotify_SevenHole = true;
	public bool hasShowQuickTutorial;
	public bool hasEquipDecorate;
	public bool hasRated;
	public bool showRateConditionOneFinished;
	public int totalWinNum;
	public int sameDayMatchCount;
	public long lastShowRateTime;
	public long lastShowTnmtRuleTime;
	public long lastContactUsTime;

	public void UpdateLastContactUsTime() {
		lastContactUsTime = MyTimeUtil.CurrentTimeMillis();
	}

	public void SaveWithFlush() {
		Save(prefsKey);
		// PlayerPrefs.Save writes pending preference changes to disk right after Save(prefsKey).
		PlayerPrefs.Save();
	}
}
