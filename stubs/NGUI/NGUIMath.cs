// Stand-in for NGUI's NGUIMath (math is real).
using UnityEngine;

public static class NGUIMath
{
	// Pixel rect (top-left origin) to 0..1 texture coordinates (bottom-left origin).
	public static Rect ConvertToTexCoords(Rect rect, int width, int height)
	{
		if (width == 0 || height == 0) return rect;
		return new Rect(rect.x / width, 1f - (rect.y + rect.height) / height, rect.width / width, rect.height / height);
	}

	// Frame-rate independent approach of 'to'.
	public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
	{
		return Vector3.Lerp(from, to, 1f - Mathf.Exp(-strength * deltaTime));
	}
}
