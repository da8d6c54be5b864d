/// <summary>
/// Maps a league id to its badge sprite name and localized badge name through LeagueCfgData; for
/// example, icon id 3 gives badge_3.
/// </summary>
public class BadgeInfoUtil {
    public const int badge_count = 11;
    public BadgeInfoUtil() {

    }

    public static string GetBadgeSpriteName(int level) {
        var leagueCfgData = LeagueCfgData.GetDataById(level);
        int iconId = leagueCfgData.m_IconId;
        return "badge_" + iconId;
    }

    public static string GetBadgeName(int id) {
        LeagueCfgData cfgData = LeagueCfgData.GetDataById(id);
        return I18NUtil.GetValue("badge_name_" + cfgData.m_DesId);
    }
}
