/*
 * Scene names for loading, main and game play, kept as writable statics.
 */
using UnityEngine;

public class SceneNameUtil {
	public SceneNameUtil () {
	}

	public static string loading_scene = "LoadingScene";
	public static string main_scene = "MainScene";
	public static string game_scene = "3DGolf_XCJ_qiuLing_01";
}
