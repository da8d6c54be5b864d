using System.Collections;
using System.Reflection;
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
		// LitJson also writes the static fields (prefsKey), which cannot be set back.
		JsonData data = JsonMapper.ToObject(json);
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static)) {
			((IDictionary)data).Remove(field.Name);
		}
		return JsonMapper.ToObject<T>(data.ToJson());
	}
}
