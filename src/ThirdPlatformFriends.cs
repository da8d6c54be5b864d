/*
 * Holds a list of third-party platform users that LitJson maps to and from JSON under the key
 * datas. PraseFromJsonStr parses such text; the other static methods build or parse sample data
 * and print the results through Debug.LogError.
 */
using System.Collections.Generic;
using UnityEngine;

public class ThirdPlatformFriends {
    public List<ThirdPlatformUserItem> datas;

    public ThirdPlatformFriends() {
        // Starts with an empty list so items can be added right away.
        datas = new List<ThirdPlatformUserItem>();
    }

    /// <summary>
    /// Returns the mapper's result; nothing here catches a parse failure.
    /// </summary>
    public static ThirdPlatformFriends PraseFromJsonStr(string jsonStr) {
        ThirdPlatformFriends data = LitJson.JsonMapper.ToObject<ThirdPlatformFriends>(jsonStr);
        return data;
    }

    public static void ToJsons() {
        ThirdPlatformFriends data = new ThirdPlatformFriends();
        ThirdPlatformUserItem dataItem = new ThirdPlatformUserItem("11", "TestUser", string.Empty);
        data.datas.Add(dataItem);

        string str = LitJson.JsonMapper.ToJson(data);
        Debug.LogError(" str=" + str);
    }

    public static void GetItems() {
        string str = "{\"datas\":[{\"name\":\"TestUser\",\"id\":\"100000000000001\"}]}";
        ThirdPlatformFriends data = LitJson.JsonMapper.ToObject<ThirdPlatformFriends>(str);
        for (int i = 0; i < data.datas.Count; i++) {
            Debug.LogError(" i=" + i + " id=" + data.datas[i].id + " name=" + data.datas[i].name);
        }
    }

    /// <summary>
    /// Unlike GetItems, parses caller-supplied text.
    /// </summary>
    public static void Test(string jsonStr) {
        ThirdPlatformFriends data = LitJson.JsonMapper.ToObject<ThirdPlatformFriends>(jsonStr);
        for (int i = 0; i < data.datas.Count; i++) {
            Debug.LogError(" i=" + i + " id=" + data.datas[i].id + " name=" + data.datas[i].name);
        }
    }
}
