using UnityEngine;
using System;

/// <summary>
/// Test system action.
/// </summary>
public class TestSystemAction : MonoBehaviour 
{
	public Action action;

	// Use this for initialization
	void Start () 
	{
		// Assigning replaces the delegate instead of adding to it, so the second call logs only B.
		action = A;

		action();

		action = B;

		action();
	}
	
	// Update is called once per frame
	void Update () 
	{
	


	}


	public void A()
	{
		Debug.LogError("A");
	}

	public void B()
	{
		Debug.LogError("B");
	}
}
