/*
 * Static Unity helpers for renderer materials, frame timing, camera geometry, device reporting,
 * parenting and string-array comparison. Each method stands alone. The material helpers work on
 * sharedMaterial(s), so their changes affect every renderer sharing those materials.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UnityUtil
{	
	public static Material GetMaterial(Renderer render)
	{
		return render.sharedMaterial;
	}
	
	public static void SetMaterial(Renderer render, Material mat)
	{
		render.sharedMaterial = mat;
	}
	
	public static Material[] GetMaterials(Renderer render)
	{
		return render.sharedMaterials;
	}
	
	public static void SetMaterials(Renderer render, IList<Material> matList)
	{
		// sharedMaterials returns a copy, so the array is assigned back. Only slots below both
		// lengths are replaced: extra list entries are ignored, and the remaining slots keep their
		// materials.
		Material[] mats = render.sharedMaterials;
		for(int i = 0; i < mats.Length; i++)
		{
			if(i < matList.Count)
			{
				mats[i] = matList[i];
			}
		}
		
		render.sharedMaterials = mats;
	}
	
	public static void ClearMaterials(Renderer render)
	{
		// Keeps the slot count but sets every slot to null.
		Material[] mats = render.sharedMaterials;
		int matCount = mats.Length;
		for(int i=0; i < matCount; i++)
		{
			mats[i] = null;
		}
		render.sharedMaterials = mats;
	}
	
	public static float GetMinFrameRealDeltaTime()
	{
		// The constant equals 1/60 of a second.
		return 0.016666668f;
	}
	
	public static float GetRealDeltaTime()
	{
		return RealTime.deltaTime;
	}
    
    public static void SetTartgetFPS()
	{
	}
	
	/*
     * 以摄像机看向的方向为长向，以摄像机正前面nearClipPlane距离的点为法线平面，
     * 获取从fromP出发，沿着指定方向飞到平面时的点。
     */
	public static Vector3 GetIntersectPointWithCameraNearPlane(Vector3 fromP, Vector3 dir, Camera camera3D)
	{
		// The plane sits nearClipPlane ahead of the camera and faces along its forward axis. The
		// first raycast succeeds only when fromP lies on the camera's side of that plane. For
		// example, with the camera at the origin looking down +z, near 0.3, fromP (0,0,-1) and dir
		// (0,0,1), the result is (0,0,0.3). Any failed raycast returns fromP unchanged.
		Vector3 planePoint = camera3D.transform.position + camera3D.transform.forward * camera3D.nearClipPlane;
		Plane nearPlane = new Plane(camera3D.transform.forward, planePoint);
		Ray cameraToPlaneRay = new Ray(fromP,camera3D.transform.forward);
		float planeDis;
		
		if(nearPlane.Raycast(cameraToPlaneRay, out planeDis))//碰撞检测，算飞行路线
		{
			Ray ray = new Ray(fromP, dir);	
			float disForPlane;
			
			if(nearPlane.Raycast(ray, out disForPlane))
			{
				Vector3 intersectPoint = ray.GetPoint(disForPlane);
				return intersectPoint;
			}
		}
		
		return fromP;
	}
	
	public static bool IsPointInCameraView(Camera camera, Vector3 point)
	{
		Vector3 viewV3 = camera.WorldToViewportPoint(point);
		// The viewport bounds are strict, so a point exactly on a screen edge counts as outside. z
		// > 0 means the point is in front of the camera.
		bool ret =  viewV3.z > 0f && viewV3.x > 0f && viewV3.x < 1f && viewV3.y > 0f && viewV3.y < 1f;
		
		return ret;
	}

	public static bool IsPointInCameraFront(Camera camera, Vector3 point)
	{
		Vector3 viewV3 = camera.WorldToViewportPoint(point);
		bool ret = viewV3.z > 0f;
		return ret;
	}
	
	
	public static string GetDeviceInfo()
	{
		string headMsg = "----------DeviceInfo Start-----------";
		string clientVersion = "clientVersion = " + Platform.GetClientVersion();
		string unZipVersion = "unZipVersion = 1.18.0";
		string country = "country = " + Platform.GetCountry();
		string operatingSystem = "operatingSystem = " + SystemInfo.operatingSystem;
		string deviceModel = "deviceModel = " + SystemInfo.deviceModel;
		string processorType = "processorType = " + SystemInfo.processorType;
		string systemMemorySize = "systemMemorySize = " + SystemInfo.systemMemorySize + "MB";

		string graphicsDevice = "graphicsDevice = " + SystemInfo.graphicsDeviceName + ",  version = " + SystemInfo.graphicsDeviceVersion + ",  size = " + SystemInfo.graphicsMemorySize + "MB";
		string screenSize = "screenSize = " + Screen.width + "x" + Screen.height;		
		string footMsg = "----------DeviceInfo End-----------";
		// Returns a newline-separated block between the header and footer lines, with memory sizes
		// in MB.
		return headMsg + "\n" + clientVersion + "\n" + unZipVersion + "\n" + 
			country + "\n" + operatingSystem +  "\n" + deviceModel + "\n" + processorType + 
				"\n" + systemMemorySize + "\n" + graphicsDevice + "\n" + screenSize + "\n"  + footMsg;
	}
	
	public static void AddChild(GameObject parentGo, GameObject childGo)
	{		
		// The local transform is reset so the child sits at the parent's origin with unit scale,
		// and the child takes on the parent's layer.
		childGo.transform.parent = parentGo.transform;
		childGo.transform.localPosition = Vector3.zero;
		childGo.transform.localRotation = Quaternion.identity;
		childGo.transform.localScale = Vector3.one;	
		NGUITools.SetLayer(childGo, parentGo.layer);
	}
	
	public static bool IsTwoStringArySame(String[] leftAry, String[] rightAry)
	{	
		// Two nulls match and one null does not. Otherwise lengths and then elements are compared
		// in order with string Equals, so elements of leftAry must be non-null.
		if(leftAry == null && rightAry != null)
		{
			return false;
		}
		
		if(leftAry == null && rightAry == null)
		{
			return true;
		}
		
		if(leftAry != null && rightAry == null)
		{
			return false;
		}
		
		if(leftAry.Length != rightAry.Length)
		{
			return false;
		}
		
		for(int i= 0; i < leftAry.Length; i++)
		{
			if(!leftAry[i].Equals(rightAry[i]))
			{
				return false;
			}
		}
		
		return true;
	}
	
	public static void ReplaceLocalMaterial(Renderer render)
	{
		if(render == null)
		{
			return;
		}
			
		//因为是cloneMat，所以要记输赢。
		//记住
		Color colorBackUp = render.material.color;
		
		//修改
		float tempR = GetChangedColorValue(colorBackUp.r);
		float tempG = GetChangedColorValue(colorBackUp.g);
		float tempB = GetChangedColorValue(colorBackUp.b);
		render.material.color = new Color(tempR, tempG, tempB);
		
		//还原
		render.material.color = colorBackUp;
	}
	
	private static float GetChangedColorValue(float originValue)
	{
		// Shifts a channel by 0.1 away from the low end: 0.05 becomes 0.15, 0.1 becomes 0.2, and
		// 0.5 becomes 0.4.
		if(originValue <= 0.1f)
		{
			return originValue + 0.1f;
		}
		else
		{
			return originValue - 0.1f;
		}
	}
	
	public static string CheckEditorIOSRsPath(string originPath)
	{
		// Returns the path unchanged.
		return originPath;
	}
}
