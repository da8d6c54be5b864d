/// <summary>
/// Outfit slot item types, as NewSuitPartsCfgData numbers them.
/// </summary>
public enum BasicPartsTypeEnum
{
    HEAD = 500,
    HAIR = 501,
    TOP = 502,
    PANTS = 503,
    SHOES = 504,
    HAT = 505,
    GLASSES = 506,
    SOCKS = 507,
}
