/// <summary>
/// Holds one third-party platform user's id, name and token, with a parameterless constructor for
/// JSON mapping and PraseFromJsonStr to read one JSON object.
/// </summary>
public class ThirdPlatformUserItem {
    public string id;
    public string name;
    public string token;

    public ThirdPlatformUserItem() {
    }

    public ThirdPlatformUserItem(string id, string name, string token) {
        this.id = id;
        this.name = name;
        this.token = token;
    }

    public static ThirdPlatformUserItem PraseFromJsonStr(string jsonStr) {
        ThirdPlatformUserItem data = LitJson.JsonMapper.ToObject<ThirdPlatformUserItem>(jsonStr);
        return data;
    }
}
