/*
 * Holds the hit panel's tuning as public static fields with defaults and no behaviour, so any code
 * can read them and a run-time change reaches every reader.
 */
using UnityEngine;

/// <summary>
/// The hit panel of the match; its tuning values are set by GameConfigDebug and ZhiZhenDebug.
/// </summary>
public class HitGolfPanel : MonoBehaviour
{
	public static float zhi_zhen_swing_angle = 30f;
	public static float zhi_zhen_push_angle = 30f;
	public static float zhi_zhen_extra_max_rotation_time_f = 0.5f;
	public static float zhi_zhen_extra_max_v_k = 0.9f;
	public static float lun_pan_shake_f = 0.04f;
	public static float zhi_zhen_shake_f = 0.04f;

	/// <summary>
	/// The defaults rise from min through perfect to max: 0.04 &lt; 0.326 &lt; 0.45, and 110 &lt;
	/// 170 &lt; 205.
	/// </summary>
	public static float maxDragDistance = 0.45f;
	public static float perfectDragDistance = 0.326f;
	public static float minDragDistance = 0.04f;
	public static float minRadius = 110f;
	public static float perfectRadius = 170f;
	public static float maxRadius = 205f;
	public static float shakeRadiu = 175f;
	public static float circle_radiu = 27f;
	public static float pfct_efct_drag_angle_permit_offset = 1.2f;
	public static float pfct_efct_radiu_permit_offset = 4f;
}
