using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The match logic of the game scene (SceneInitSc adds it to the camera for every play type but
/// the tutorial): slow-motion tuning, the ground height and the putt path.
/// </summary>
public class GameMainLogic : MonoBehaviour
{
	public static GameMainLogic instance;

	public enum PrepareStrickSubState { adjust_landing_point, adjust_swing_golf, adjust_putter_golf }

	public enum AdjustStrickTouchState { none, down, drag }

	public float slowMotionTriggerEnter_HorDisF = 1f;
	public float slowMotionTriggerEnter_VerHeight = 0.5f;
	public float slowMotionTimeScale = 0.2f;
	public float slowMotionEnterTime = 0.8f;
	public float slowMotionEnterTimeScaleChangeTime = 0.5f;
	public float slowMotionCameraArriveEarlyTime = 0.2f;
	public float slowMotionTriggerEnter_Radius = 0.3f;
	public float slowMotionTriggerLeave_ViewportF = 0.4f;
	public float slowMotionHoleTriggerBellowDis = 0.05f;
	public float slowMotionFov = 30f;
	public float slowMotionRunStateMaxTime = 3f;
	public float slowMotionLeave_RestoreCamFovTime = 0.5f;
	public float slowMotionLeave_TransCamRotTime = 1f;

	public GameObject golf;
	public GameObject golf_fake;
	public List<Vector3> pushPathPoints = new List<Vector3>();

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		StrickerOpQueue.SendMsg();
	}

	/// <summary>
	/// Height of the ground under pos; where nothing is hit below, the ground is the green at the
	/// hole's height.
	/// </summary>
	public static float getGroundY(Vector3 pos)
	{
		RaycastHit hit;
		if (Physics.Raycast(new Vector3(pos.x, pos.y + 100f, pos.z), Vector3.down, out hit, 200f, ~0))
		{
			return hit.point.y;
		}
		return SceneInitUtil.golfHole.y;
	}

	/// <summary>
	/// One frame of the putt aim: one more sample of the path for this velocity, then the fake ball
	/// rolls one step.
	/// </summary>
	public void UpdatePushGolfPath(Vector3 velocity)
	{
		GolfPhysicsUtil.calculetaePushGolfPath(golf, golf_fake, velocity, ref pushPathPoints);
		PhysicsUtil.SimulatePush(golf_fake, Time.deltaTime);
	}
}
