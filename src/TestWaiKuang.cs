/*
 * Each frame casts from tf1 toward tf2, limited to their distance and the outer_bounds layer. It
 * moves tf3 to the hit point, or to the world origin when nothing is hit. isUseSphere picks a
 * sphere cast of radius 0.04 instead of a thin ray, and the segment is drawn with Debug.DrawLine.
 */
using UnityEngine;

/// <summary>
/// Test wai kuang.
/// </summary>
public class TestWaiKuang : MonoBehaviour 
{
	public bool isUseSphere;
	public Transform tf1;
	public Transform tf2;
	public Transform tf3;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (isUseSphere)
		{
			RaycastHit hitInfo;

			float dis = Vector3.Distance(tf1.position, tf2.position);
			
			Vector3 dir = tf2.position - tf1.position;
			
			if(Physics.SphereCast(tf1.position, 0.04f, dir, out hitInfo, dis, 1 << LayerMask.NameToLayer("outer_bounds")))
			{
				Debug.LogError("Hit = " + hitInfo.point.ToString("F3"));
				tf3.position = hitInfo.point;
			}
			else
			{
				tf3.position = Vector3.zero;
			}
		}
		else
		{
			RaycastHit hitInfo;
			
			float dis = Vector3.Distance(tf1.position, tf2.position);
			
			Vector3 dir = tf2.position - tf1.position;
			
			if(Physics.Raycast(tf1.position, dir, out hitInfo, dis, 1 << LayerMask.NameToLayer("outer_bounds")))
			{
				Debug.LogError("Hit = " + hitInfo.point.ToString("F3"));
				tf3.position = hitInfo.point;
			}
			else
			{
				tf3.position = Vector3.zero;
			}

		}
		

		Debug.DrawLine(tf1.position, tf2.position);
	}
}
