using UnityEngine;
using System.Collections;
using DG.Tweening;


/// <summary>
/// Test rotate.
/// </summary>
public class TestRotate : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	}


	IEnumerator RotateByEuler()
	{
		yield return new WaitForSeconds(1);
		
		transform.eulerAngles = new Vector3(0,10,0);
		
		transform.DORotate(new Vector3(0, 350, 0), 5);
	}

	IEnumerator RotateByQuaternion()
	{
		yield return new WaitForSeconds(1);
		
		transform.eulerAngles = new Vector3(0, 10, 0);
		
		// The quaternion tween takes the shortest arc, so 10 to 350 degrees turns 20 degrees
		// through 0.
		transform.DORotateQuaternion(Quaternion.Euler(0, 350, 0), 5);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
