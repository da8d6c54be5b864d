/*
 * Transform and vector helpers that set single components of local rotation or position, or
 * compare vectors within tolerances.
 */
using UnityEngine;

public class VectorUtil {
	public static void changeRotationZ(Transform transform, float z){
		// Rebuilds the rotation from Euler angles, so x and y are kept as eulerAngles reports them
		// (0 to 360 degrees).
		float x = transform.localRotation.eulerAngles.x;
		float y = transform.localRotation.eulerAngles.y;
		transform.localRotation = Quaternion.Euler(x, y, z);
	}
	
	public static void ChangeLocalPosX(Transform tf, float newX)
	{
		// localPosition is a struct copy, so it is modified and then assigned back.
		Vector3 v = tf.localPosition;
		v.x = newX;
		tf.localPosition = v;
	}
	
	public static void ChangeLocalPosY(Transform tf, float newY)
	{
		Vector3 v = tf.localPosition;
		v.y = newY;
		tf.localPosition = v;
	}

    public static bool isSimilar(Vector3 a, Vector3 b)
    {
        // Counts vectors as similar when their lengths differ by at most 0.01 and the angle
        // between them is under 0.1 degrees.
        if (Mathf.Abs(a.magnitude - b.magnitude) > 0.01f)
        {         
            return false;
        }
             
        if (Vector3.Angle(a, b) >= 0.1f)
        {          
            return false;
        }

        return true;
    }

	/// <summary>
	/// 检查两个向量是否相同
	/// </summary>
	/// <param name='vecA'>
	/// Vec a.
	/// </param>
	/// <param name='vecB'>
	/// Vec b.
	/// </param>
	public static bool CheckVectorSame(Vector3 vecA, Vector3 vecB)
	{
		// Compares each component with Mathf.Approximately rather than ==, so tiny float
		// differences are tolerated.
		if (!Mathf.Approximately(vecA.x, vecB.x)) {
			return false;
		}
		if (!Mathf.Approximately(vecA.y, vecB.y)) {
			return false;
		}
		
		if (!Mathf.Approximately(vecA.z, vecB.z)) {
			return false;
		}		
		
		return true;
	}
	
	public static bool CheckVectorSame(Vector2 vecA, Vector2 vecB)
	{
		if (!Mathf.Approximately(vecA.x, vecB.x)) {
			return false;
		}
		if (!Mathf.Approximately(vecA.y, vecB.y)) {
			return false;
		}
		return true;
	}
}
