using LitJson;
using UnityEngine;

/// <summary>
/// Base of the saved data: public fields are kept as JSON in PlayerPrefs under a key.
/// </summary>
public class RWData {

	public void Save(string key) {
		PlayerPrefs.SetString(key, JsonMapper.ToJson(this));
	}

	// The saved copy under key, or a new T when there is none.
	public static T Load<T>(string key) where T : RWData, new() {
		string json = PlayerPrefs.GetString(key, "");
		if (json.Length == 0) {
			return new T();
		}
		return JsonMapper.ToObject<T>(json);
	}
}
