/// <summary>
/// Builds localized achievement name and description keys from an id, and decides whether a server
/// achievement state is worth showing by comparing its progress with the locally stored previous
/// progress.
/// </summary>
public class AchInfoUtil {
    public AchInfoUtil() {

    }

    public static string GetAchName(int descId) {
        // For id 12 the key is ach_name_12, and the description key is ach_des_12.
        var key = string.Concat("ach_name_", descId);
        return I18NUtil.GetValue(key);
    }

    public static string GetAchDesc(int descId) {
        var key = string.Concat("ach_des_", descId);
        return I18NUtil.GetValue(key);
    }

    public static bool IsToDisplay(com.golf.proto.CCAchState achState) {
        if (achState.Completed) {
            return true;
        }
        long lastProgress = GameData.Instance().achData.GetAchPrgrs(achState.Id);
        var achCfgData = AchCfgData.GetDataById(achState.Id);
        var rate = achState.Progress * 1f / achCfgData.m_Target;
        var lastRate = lastProgress * 1f / achCfgData.m_Target;
        // Moving away from zero progress for the first time is shown, whatever the rate.
        if (lastProgress == 0 && achState.Progress != lastProgress) {
            return true;
        }
        // With target 10, last progress 4 and now 5, lastRate 0.4 and rate 0.5 cross the half
        // mark, so the update is shown.
        if (lastRate < 0.5f && rate >= 0.5f) {//1/2
            return true;
        }
        if (lastRate < 0.75f && rate >= 0.75f) {//3/4
            return true;
        }
        return false;
    }
}
