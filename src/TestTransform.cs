using UnityEngine;

/// <summary>
/// Test transform.
/// </summary>
public class TestTransform : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Q))
		{
			// childCount counts direct children only.
			Debug.LogError(this.transform.childCount);


		}
	}
}
