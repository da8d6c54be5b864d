/*
 * Holds inspector-tunable physics, hit-panel, club and tutorial values on a persistent singleton
 * component and pushes them into static fields of PhysicsUtil, HitGolfPanel, MainLogicHelp,
 * GolfLogic and TutorialStrick. In Awake, the four test flags choose the server passed to
 * NetMgr.SetToServer, and no flag set means the non-test call. SetPhysics copies every tuning
 * value. Update calls it each frame only while isDebugPhysics is on, so inspector edits apply
 * live; otherwise the target statics keep whatever values they already had. Update also rewrites
 * the static clubAccurateF every frame.
 */
using UnityEngine;

public class GameConfigDebug : SingletonDontDestoryUnity<GameConfigDebug>
{
	/// <summary>
	/// Read once in Awake; if several are true, the first in this order wins, and later changes
	/// have no effect.
	/// </summary>
	public bool golf3d_b_s1 = false;   //for test
	public bool golf3d_c_s1 = false;   //for test
	public bool golf3d_b_t1 = false;   //for test
	public bool golf3d_c_t1 = false;   //for test

	//-------------------------------------------------- isDebugPhysics
	public bool isDebugPhysics = false;

	/// <summary>
	/// These three have no initializer, so they stay 0 unless set in the inspector, and SetPhysics
	/// copies them as 0.
	/// </summary>
	public float reflect_shui;
	public float reflect_jie_wai_outer_bounds;
	public float reflect_hole;

	public float branch_reduce_v_f = 0.5f;
	public float top_bottom_spin_f = 0.004f;
	public float side_spin_f = 0.004f;
	public float wind_f = 0.1f;
	public float club_curvature_f = 0.5f;
	public float push_golf_init_v_f = 25f;
	public float stop_velocity_len = 0.3f;
	public float push_simu_velocity_reduce_f = 0.998f;
	public float push_simu_friction_factor = 0.5f;
	public float push_perfect_angle_delta = 1f;
	public float swing_perfect_angle_delta = 1f;
	public float reflect_chang_cao_qu = 0.3f;
	public float reflect_qiu_dao = 0.4f;
	public float reflect_guo_ling = 0.5f;
	public float reflect_guo_ling_bian_yuan = 0.4f;
	public float reflect_fa_qiu_tai_di_mian = 0.4f;
	public float reflect_qiu_zuo = 0.4f;
	public float reflect_sha_keng = 0.1f;
	public float reflect_jie_wai = 0.1f;
	public float reflect_qiu_dong_qiang_bi = 0.1f;
	public float reflect_qi_gan = 0.2f;
	public float reflect_shu_gan = 0.5f;

	public float ball_jump_hole_curV_f = 0.1f;
	public float ball_jump_hole_intersect_len_f = 1f;
	public float check_ball_in_hole_radiu_f = 2f;
	public float check_ball_in_hole_dis_f = 1f;

	public float hit_golf_tangle_v_f = 1.5f;
	/// <summary>
	/// Copied unchanged to PhysicsUtil; the defaults rise from perfect (1) to normal (15).
	/// </summary>
	public float perfect_strick_angle_limit = 1f;
	public float great_strick_angle_limit = 5f;
	public float good_strick_angle_limit = 10f;
	public float normal_strick_angle_limit = 15f;

	public float guo_ling_friction = 0.6f;
	public float guo_ling_bian_yuan_friction = 0.6f;
	public float qiu_dao_friction = 0.6f;
	public float chang_cao_qu_friction = 0.6f;
	public float sha_keng_friction = 0.9f;
	public float jie_wai_friction = 0.9f;

	//------------------------------------------------ guide
	public Vector3 demoBallPos = new Vector3(-7.5f, -1.5f, 84f);
	public Vector3 demoBallV_dir = new Vector3(10f, 0f, -2f);
	public float demoBallV_len = 3.4f;

	//------------------------------------------------ hit golf
	public float zhi_zhen_swing_angle = 30f;
	public float zhi_zhen_push_angle = 30f;
	public float zhi_zhen_extra_max_rotation_time_f = 0.5f;
	public float lun_pan_shake_f = 0.04f;
	public float zhi_zhen_shake_f = 0.04f;

	/// <summary>
	/// The defaults keep min below perfect below max for both drag distance and radius.
	/// </summary>
	public float maxDragDistance = 0.45f;
	public float perfectDragDistance = 0.326f;
	public float minDragDistance = 0.04f;
	public float minRadius = 110f;
	public float perfectRadius = 170f;
	public float maxRadius = 205f;
	public float shakeRadiu = 175f;
	public float circle_radiu = 27f;
	public float pfct_efct_drag_angle_permit_offset = 1.2f;
	public float pfct_efct_radiu_permit_offset = 4f;

	public float club_min_accuracy_landPoint_f = 2f;
	public float club_max_accuracy_landPoint_f = 0.5f;
	public float club_min_accuracy_zhizhen_time_f = 0.5f;
	public float club_max_accuracy_zhizhen_time_f = 1f;

	public float qiu_dao_v_init_dec = 0.995f;
	public float qiu_dao_v_dec_f = 0.001f;
	public float chang_cao_qu_v_init_dec = 0.99f;
	public float chang_cao_qu_v_dec_f = 0.001f;
	public float sha_keng_v_dec_f = 0.8f;
	public float guo_ling_bian_yuan_v_dec_f = 0.995f;

	//vs model
	public float vsModeClubAccurateF = 1f;


	//-------------------------------------------------- get data form golf logic
	public static float clubAccurateF = 1f;

	protected override void Awake()
	{
		base.Awake();

		//set server to test
		if (golf3d_b_s1)
		{
			NetMgr.SetToServer(true, NetMgr.golf3d_b_s1);
		}
		else if (golf3d_c_s1)
		{
			NetMgr.SetToServer(true, NetMgr.golf3d_c_s1);
		}
		else if (golf3d_b_t1)
		{
			NetMgr.SetToServer(true, NetMgr.golf3d_b_t1);
		}
		else if (golf3d_c_t1)
		{
			NetMgr.SetToServer(true, NetMgr.golf3d_c_t1);
		}
		else
		{
			// No test flag set: the first argument is false and the server index is 0.
			NetMgr.SetToServer(false, 0);
		}
	}

	/// <summary>
	/// One-way copy into the target classes' statics; the values matter only after this has run. In
	/// this file it is called only from Update under isDebugPhysics.
	/// </summary>
	public void SetPhysics()
	{
		//golf logic
		PhysicsUtil.branch_reduce_v_f = branch_reduce_v_f;
		PhysicsUtil.top_bottom_spin_f = top_bottom_spin_f;
		PhysicsUtil.side_spin_f = side_spin_f;
		PhysicsUtil.wind_f = wind_f;
		PhysicsUtil.club_curvature_f = club_curvature_f;
		PhysicsUtil.push_golf_init_v_f = push_golf_init_v_f;
		PhysicsUtil.stop_velocity_len =stop_velocity_len;
		PhysicsUtil.push_simu_velocity_reduce_f = push_simu_velocity_reduce_f;
		PhysicsUtil.push_simu_friction_factor = push_simu_friction_factor;
		PhysicsUtil.push_perfect_angle_delta = push_perfect_angle_delta;
		PhysicsUtil.swing_perfect_angle_delta = swing_perfect_angle_delta;

		//------------------------------------------------- collider material materialPhysicsInfo

		PhysicsUtil.reflect_chang_cao_qu = reflect_chang_cao_qu;
		PhysicsUtil.reflect_qiu_dao = reflect_qiu_dao;
		PhysicsUtil.reflect_guo_ling = reflect_guo_ling;
		PhysicsUtil.reflect_guo_ling_bian_yuan = reflect_guo_ling_bian_yuan;
		PhysicsUtil.reflect_qiu_zuo = reflect_qiu_zuo;
		PhysicsUtil.reflect_sha_keng = reflect_sha_keng;
		PhysicsUtil.reflect_shui = reflect_shui;
		PhysicsUtil.reflect_jie_wai = reflect_jie_wai;
		PhysicsUtil.reflect_jie_wai_outer_bounds = reflect_jie_wai_outer_bounds;
		PhysicsUtil.reflect_qiu_dong_qiang_bi = reflect_qiu_dong_qiang_bi;
		PhysicsUtil.reflect_hole = reflect_hole;

		PhysicsUtil.reflect_qi_gan = reflect_qi_gan;
		PhysicsUtil.reflect_shu_gan = reflect_shu_gan;


		//---------------------------------------------------check ball in hole

		PhysicsUtil.ball_jump_hole_curV_f = ball_jump_hole_curV_f;
		PhysicsUtil.ball_jump_hole_intersect_len_f = ball_jump_hole_intersect_len_f;
		PhysicsUtil.check_ball_in_hole_radiu_f = check_ball_in_hole_radiu_f;
		PhysicsUtil.check_ball_in_hole_dis_f = check_ball_in_hole_dis_f;



		//---------------------------------------------------

		PhysicsUtil.hit_golf_tangle_v_f = hit_golf_tangle_v_f;

		PhysicsUtil.perfect_strick_angle_limit = perfect_strick_angle_limit;
		PhysicsUtil.great_strick_angle_limit = great_strick_angle_limit;
		PhysicsUtil.good_strick_angle_limit = good_strick_angle_limit;
		PhysicsUtil.normal_strick_angle_limit = normal_strick_angle_limit;

		PhysicsUtil.guo_ling_friction = guo_ling_friction;
		PhysicsUtil.guo_ling_bian_yuan_friction = guo_ling_bian_yuan_friction;
		PhysicsUtil.qiu_dao_friction = qiu_dao_friction;
		PhysicsUtil.chang_cao_qu_friction = chang_cao_qu_friction;
		PhysicsUtil.sha_keng_friction = sha_keng_friction;
		PhysicsUtil.jie_wai_friction = jie_wai_friction;

		// hit golf panel



		HitGolfPanel.zhi_zhen_swing_angle = zhi_zhen_swing_angle;

		HitGolfPanel.zhi_zhen_push_angle = zhi_zhen_push_angle;

		HitGolfPanel.zhi_zhen_extra_max_rotation_time_f = zhi_zhen_extra_max_rotation_time_f;
		HitGolfPanel.lun_pan_shake_f = lun_pan_shake_f;
		HitGolfPanel.zhi_zhen_shake_f = zhi_zhen_shake_f;

		HitGolfPanel.maxDragDistance = maxDragDistance;

		HitGolfPanel.perfectDragDistance = perfectDragDistance;
		HitGolfPanel.minDragDistance = minDragDistance;

		HitGolfPanel.minRadius = minRadius;
		HitGolfPanel.perfectRadius = perfectRadius;
		HitGolfPanel.maxRadius = maxRadius;
		HitGolfPanel.shakeRadiu = shakeRadiu;

		HitGolfPanel.circle_radiu = circle_radiu;

		HitGolfPanel.pfct_efct_drag_angle_permit_offset = pfct_efct_drag_angle_permit_offset;

		HitGolfPanel.pfct_efct_radiu_permit_offset = pfct_efct_radiu_permit_offset;


		//set club stat
		MainLogicHelp.club_min_accuracy_landPoint_f = club_min_accuracy_landPoint_f;
		MainLogicHelp.club_max_accuracy_landPoint_f = club_max_accuracy_landPoint_f;
		MainLogicHelp.club_min_accuracy_zhizhen_time_f = club_min_accuracy_zhizhen_time_f;
		MainLogicHelp.club_max_accuracy_zhizhen_time_f = club_max_accuracy_zhizhen_time_f;


		//------------------------------------sha keng effect velocity deceleration f
		GolfLogic.qiu_dao_v_init_dec = qiu_dao_v_init_dec;
		GolfLogic.qiu_dao_v_dec_f = qiu_dao_v_dec_f;
		GolfLogic.chang_cao_qu_v_init_dec = chang_cao_qu_v_init_dec;
		GolfLogic.chang_cao_qu_v_dec_f = chang_cao_qu_v_dec_f;
		GolfLogic.sha_keng_v_dec_f = sha_keng_v_dec_f;
		GolfLogic.guo_ling_bian_yuan_v_dec_f = guo_ling_bian_yuan_v_dec_f;


		//------------------------------------初心者学习
		TutorialStrick.demoBallPos = demoBallPos;
		TutorialStrick.demoBallV_dir = demoBallV_dir;
		TutorialStrick.demoBallV_len = demoBallV_len;
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Re-copies every frame so inspector tweaks apply at once while debugging.
		if (isDebugPhysics)
		{
			SetPhysics();
		}


		//---------------------------------------- golf logic physics factor

		if (isDebugPhysics)
		{
			// In debug mode the inspector value drives club accuracy; otherwise it is reset to a
			// neutral 1.
			clubAccurateF = vsModeClubAccurateF;
		}
		else
		{
			clubAccurateF = 1f;
		}
	}


}
