using UnityEngine;

public class MyMathUtils
{
	/// <summary>
	/// True when the point lies below the circle's centre and within its radius horizontally.
	/// </summary>
	public static bool isPointBellowInCircle(Vector3 point, Vector3 center, float radius)
	{
		if (point.y > center.y)
		{
			return false;
		}
		Vector2 d = new Vector2(point.x - center.x, point.z - center.z);
		return d.magnitude <= radius;
	}
}
