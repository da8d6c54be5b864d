/*
 * Holds the ball-physics tuning values as public static fields. SimulatePush moves a putt by hand
 * along the ground, one step per call, by setting the ball's position and velocity directly.
 */
using UnityEngine;

/// <summary>
/// Tuning values of the ball physics (GameConfigDebug overwrites them) and the putt simulation.
/// </summary>
public class PhysicsUtil
{
	public static float branch_reduce_v_f = 0.5f;
	public static float top_bottom_spin_f = 0.004f;
	public static float side_spin_f = 0.004f;
	public static float wind_f = 0.1f;
	public static float club_curvature_f = 0.5f;
	public static float push_golf_init_v_f = 25f;
	public static float stop_velocity_len = 0.3f;
	public static float push_simu_velocity_reduce_f = 0.998f;
	public static float push_simu_friction_factor = 0.5f;
	public static float push_perfect_angle_delta = 1f;
	public static float swing_perfect_angle_delta = 1f;

	public static float reflect_chang_cao_qu = 0.3f;
	public static float reflect_qiu_dao = 0.4f;
	public static float reflect_guo_ling = 0.5f;
	public static float reflect_guo_ling_bian_yuan = 0.4f;
	public static float reflect_qiu_zuo = 0.4f;
	public static float reflect_sha_keng = 0.1f;
	/// <summary>
	/// reflect_shui, reflect_jie_wai_outer_bounds and reflect_hole have no initializer, so they
	/// start at 0.
	/// </summary>
	public static float reflect_shui;
	public static float reflect_jie_wai = 0.1f;
	public static float reflect_jie_wai_outer_bounds;
	public static float reflect_qiu_dong_qiang_bi = 0.1f;
	public static float reflect_hole;
	public static float reflect_qi_gan = 0.2f;
	public static float reflect_shu_gan = 0.5f;

	public static float ball_jump_hole_curV_f = 0.1f;
	public static float ball_jump_hole_intersect_len_f = 1f;
	public static float check_ball_in_hole_radiu_f = 2f;
	public static float check_ball_in_hole_dis_f = 1f;

	public static float hit_golf_tangle_v_f = 1.5f;
	public static float perfect_strick_angle_limit = 1f;
	public static float great_strick_angle_limit = 5f;
	public static float good_strick_angle_limit = 10f;
	public static float normal_strick_angle_limit = 15f;

	public static float guo_ling_friction = 0.6f;
	public static float guo_ling_bian_yuan_friction = 0.6f;
	public static float qiu_dao_friction = 0.6f;
	public static float chang_cao_qu_friction = 0.6f;
	public static float sha_keng_friction = 0.9f;
	public static float jie_wai_friction = 0.9f;

	/// <summary>
	/// One step of the putt simulation: the ball rolls on the ground, slowed by the grass, and
	/// stops below stop_velocity_len.
	/// </summary>
	public static void SimulatePush(GameObject ball, float dt)
	{
		// The ball needs a Rigidbody; without one, rb is null and the next line throws.
		Rigidbody rb = ball.GetComponent<Rigidbody>();
		// The velocity is first scaled by push_simu_velocity_reduce_f, and then friction times dt
		// is taken off the speed. With a speed of 1.0 and dt of 0.02, that gives 0.998 - 0.01 =
		// 0.988, which is kept.
		Vector3 v = rb.velocity * push_simu_velocity_reduce_f;
		float speed = v.magnitude - push_simu_friction_factor * dt;
		// At or below stop_velocity_len the ball stops outright. A speed of 0.31 becomes 0.30938 -
		// 0.01 = 0.29938, so the velocity becomes zero.
		v = speed > stop_velocity_len ? v.normalized * speed : Vector3.zero;
		Vector3 pos = ball.transform.position + v * dt;
		// The height is overwritten with the ground height under the new point, so the vertical
		// part of v never moves the ball, though it stays in the velocity.
		pos.y = GameMainLogic.getGroundY(pos);
		ball.transform.position = pos;
		// The velocity is written back so that the next step starts from it.
		rb.velocity = v;
	}
}
