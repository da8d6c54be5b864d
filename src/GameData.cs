using UnityEngine;

/// <summary>
/// The saved data, read from PlayerPrefs on first use.
/// </summary>
public class GameData {
	private static GameData instance;

	public SettingData settingData;
	public AchData achData;
	public HonorCupRecordData honorCupRecordData;

	public static GameData Instance() {
		if (instance == null) {
			instance = new GameData();
			instance.Load();
		}
		return instance;
	}

	void Load() {
		settingData = RWData.Load<SettingData>(SettingData.prefsKey);
		achData = RWData.Load<AchData>(AchData.prefsKey);
		honorCupRecordData = RWData.Load<HonorCupRecordData>(HonorCupRecordData.prefsKey);
	}

	public void Save() {
		settingData.Save(SettingData.prefsKey);
		achData.Save(AchData.prefsKey);
		honorCupRecordData.Save(HonorCupRecordData.prefsKey);
		PlayerPrefs.Save();
	}
}
