using UnityEngine;

/// <summary>
/// Test real time.
/// </summary>
public class TestRealTime : MonoBehaviour 
{
	// Use this for initialization
	void Awake ()
    {
        // The same value is logged in Awake and Start so the time between the two callbacks can be
        // compared.
        Debug.LogError("time1 = " + Time.realtimeSinceStartup);      
	}
	
	// Use this for initialization
	void Start () 
	{
        Debug.LogError("time1 = " + Time.realtimeSinceStartup);      
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
