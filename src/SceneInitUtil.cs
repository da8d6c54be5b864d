using UnityEngine;

/// <summary>
/// Positions of the current hole's scene.
/// </summary>
public class SceneInitUtil
{
	public static Vector3 golfHole;
}
