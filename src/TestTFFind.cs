using UnityEngine;

/// <summary>
/// Test tf find.
/// </summary>
public class TestTFFind : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// FindChild looks only at direct children for this name.
		Transform ttt = this.transform.FindChild("brassie_mount_Point60");

		Debug.LogError("name = " + ttt.name);
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
