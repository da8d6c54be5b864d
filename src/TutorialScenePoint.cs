using UnityEngine;

/// <summary>
/// Camera positions and Euler rotations for the tutorial scene, editable in the Inspector; the
/// initializers are only defaults.
/// </summary>
public class TutorialScenePoint : MonoBehaviour
{
    public Vector3 lookAtHolePos = new Vector3(-2.3f, -3.7f, 78.0f);
    public Vector3 lookAtHoleRot = new Vector3(14.0f, -9.5f, -2.0f);

    public Vector3 midPos = new Vector3(-8.1f, 5.5f, -3.0f);
    public Vector3 midRot = new Vector3(12.5f, -3.0f, 1.85f);

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
