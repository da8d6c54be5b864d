/*
 * Registers PrintAAAA in a static dictionary under key 1 on Start, then logs how null checks
 * behave on this component. Unity's overloaded == reports a destroyed object as null, while
 * ReferenceEquals is true only for a real null reference.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TestAction : MonoBehaviour {

    public static Dictionary<int, Action> dict = new Dictionary<int, Action>();
    private int a = 555;
	// Use this for initialization
	void Start () 
    {
        // Dictionary.Add throws ArgumentException if key 1 is already present, as after a second
        // instance's Start.
        dict.Add(1, PrintAAAA);
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    private void PrintAAAA()
    {
        Debug.LogError("AAAAAAAAA");
        a = 10;
        Debug.LogError("position = " + a);
        if (this == null)
        {
            Debug.LogError("3333333333");
        }
        else
        {
            Debug.LogError("4444444444");
        }

        // This is false for any instance a method runs on, even a destroyed one.
        if (ReferenceEquals(this, null))
        {
            Debug.LogError("5555555");
        }
        else
        {
            Debug.LogError("6666666");
        }
    }

    private void OnDestroy()
    {
        Debug.LogError("OnDestroy");
        if (this == null)
        {
            Debug.LogError("11111111");
        }
        else
        {
            Debug.LogError("2222222222");
        }
    }
}
