/*
 * Passes a message straight to Unity's Debug.Log.
 */
using UnityEngine;

public class DebuggerUtil {
	public static void Log(string msg) {
		Debug.Log(msg);
	}
}
