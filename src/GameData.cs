/*
 * Lazy singleton holding five save records. Instance loads each one through RWData on the first
 * call. Save writes each one under its own key and then flushes PlayerPrefs.
 */
using UnityEngine;

/// <summary>
/// The saved data, read from PlayerPrefs on first use.
/// </summary>
public class GameData {
	private static GameData instance;

	public PlayerData playerData;
	public SettingData settingData;
	public AchData achData;
	public HonorCupRecordData honorCupRecordData;
	public FirstEventData firstEventData;

	public static GameData Instance() {
		if (instance == null) {
			instance = new GameData();
			instance.Load();
		}
		return instance;
	}

	void Load() {
		playerData = RWData.Load<PlayerData>(PlayerData.prefsKey);
		settingData = RWData.Load<SettingData>(SettingData.prefsKey);
		achData = RWData.Load<AchData>(AchData.prefsKey);
		honorCupRecordData = RWData.Load<HonorCupRecordData>(HonorCupRecordData.prefsKey);
		firstEventData = RWData.Load<FirstEventData>(FirstEventData.prefsKey);
	}

	public void Save() {
		playerData.Save(PlayerData.prefsKey);
		settingData.Save(SettingData.prefsKey);
		achData.Save(AchData.prefsKey);
		honorCupRecordData.Save(HonorCupRecordData.prefsKey);
		firstEventData.Save(FirstEventData.prefsKey);
		// PlayerPrefs.Save writes pending preferences to disk now instead of at a normal quit, so
		// a crash after this point keeps them.
		PlayerPrefs.Save();
	}
}
