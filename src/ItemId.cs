/// <summary>
/// Integer codes for items: currencies, card and box qualities, buffs, club types, club traits and
/// the rename card. Numbering restarts at 0 in each group, so the same number means different
/// things and only the context tells them apart.
/// </summary>
public class ItemId
{
	public const int crcy_coin = 0;		// 游戏币
	public const int crcy_gem = 1;		// 绿x
	public const int crcy_cup = 2;		// 奖杯
	
	public const int card_quality_normal = 0; 
	public const int card_quality_rare = 1;
	public const int card_quality_epic = 2;
	
	public const int buff_box_club_card_add_pcnt = 0;
	public const int buff_free_coin_add_pcnt = 1;

	public const int box_quality_standard = 0;
	public const int box_quality_premium = 1;
	public const int box_quality_fantastic = 2;
	public const int box_quality_champion = 3;

	// 球杆种类类型
	public const int club_type_driver 		= 0; 	// 1号杆
	public const int club_type_wood 		= 1; 	// 木杆
	public const int club_type_long_iron 	= 2; 	// 长铁
	public const int club_type_shot_iron	= 3; 	// 短铁
	public const int club_type_wedge		= 4; 	// 挖起杆
	public const int club_type_rough		= 5; 	// 高击球杆
	public const int club_type_sand_wedge 	= 6; 	// 沙坑杆
	public const int club_type_putter 		= 7; 	// 果岭推杆

	// 球杆特性种类类型
	public const int club_ex_type_normal 	= 0; 	// 普通
	public const int club_ex_type_lucky 	= 1; 	// 幸运

	/// <summary>
	/// Matched against resp.ItemId when a change-item response arrives.
	/// </summary>
	public const int change_item_name 		= 0; 	// 改名卡
}
