using UnityEngine;

/// <summary>
/// The first-run tutorial of the game scene (SceneInitSc adds it for play type 0): welcome, the
/// hole view, one swing, then putts until one drops.
/// </summary>
public class TutorialStrick : MonoBehaviour
{
	public static TutorialStrick instance;

	public static Vector3 demoBallPos = new Vector3(-7.5f, -1.5f, 84f);
	public static Vector3 demoBallV_dir = new Vector3(10f, 0f, -2f);
	public static float demoBallV_len = 3.4f;

	public TutorialScenePoint scenePoint;
	public GameMainLogic.PrepareStrickSubState prepareStrickSubState;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		GameInWindowManager.instance.tutorialUIContainer.tutorialBeginWindow.Show();
	}

	public void ViewGolfHole()
	{
		transform.position = scenePoint.lookAtHolePos;
		transform.eulerAngles = scenePoint.lookAtHoleRot;
		GameInWindowManager.instance.tutorialUIContainer.tutorialStrickBallToHoleWindow.Show();
	}

	public void PrepareSwing()
	{
		prepareStrickSubState = GameMainLogic.PrepareStrickSubState.adjust_swing_golf;
	}

	/// <summary>
	/// The ball has stopped: after the swing the putt follows; a putt in the hole ends the
	/// tutorial, a missed one offers a retry.
	/// </summary>
	public void OnGolfStopMoved(bool isInHole)
	{
		TutorialUIContainer container = GameInWindowManager.instance.tutorialUIContainer;
		if (prepareStrickSubState == GameMainLogic.PrepareStrickSubState.adjust_swing_golf)
		{
			prepareStrickSubState = GameMainLogic.PrepareStrickSubState.adjust_putter_golf;
		}
		else if (isInHole)
		{
			container.tutorialPutterSucWindow.Show();
		}
		else
		{
			container.tutorialPutterFailWindow.Show();
		}
	}

	public void SwitchToRePutter()
	{
		GameInWindowManager.instance.tutorialUIContainer.tutorialPutterFailWindow.Hide();
		prepareStrickSubState = GameMainLogic.PrepareStrickSubState.adjust_putter_golf;
	}
}
