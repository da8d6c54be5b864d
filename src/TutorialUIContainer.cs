using UnityEngine;

/// <summary>
/// Holds the tutorial windows of the game scene.
/// </summary>
public class TutorialUIContainer : MonoBehaviour
{
	public TutorialBeginWindow tutorialBeginWindow;
	public TutorialPlayOneHoleWindow tutorialPlayOneHoleWindow;
	public TutorialStrickBallToHoleWindow tutorialStrickBallToHoleWindow;
	public TutorialPutterFailWindow tutorialPutterFailWindow;
	public TutorialPutterSucWindow tutorialPutterSucWindow;
}
