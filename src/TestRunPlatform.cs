using UnityEngine;


/// <summary>
/// Test run platform.
/// </summary>
public class TestRunPlatform : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// Logs the RuntimePlatform the player reports at startup.
		Debug.LogError(Application.platform);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
