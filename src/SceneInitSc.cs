/*
 * Sets up a loaded scene: Awake spawns the main camera prefab from Resources and attaches either
 * tutorial or main game logic to it. In the editor, Start then reassigns each scene material's
 * shader by looking it up again by name.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 场景初始化
/// </summary>
public class SceneInitSc : MonoBehaviour {

    private void Awake()
    {

        GameObject mainCameraGo = Instantiate(Resources.Load("_ScenePrefab/Main Camera")) as GameObject;

        // A play type of 0 selects the tutorial component; any other value gets the main game
        // logic.
        if(LoadingSceneLogic.scenePlayType == 0)
        {
            mainCameraGo.AddComponent<TutorialStrick>();
        }
        else
        {
            mainCameraGo.AddComponent<GameMainLogic>();
        }
      

    }

	private void Start ()
    {

        // Runs only in the Windows or macOS editor, so player builds skip the rebinding.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            ReBindShaders();
        }
    }
    

    private void ReBindShaders()
    {
        List<Material> curMatList = new List<Material>(6);
        List<string> curShaderNameList = new List<string>(6);

        // Requires an object named root_chang_jing in the scene.
        GameObject  scene =  GameObject.Find("root_chang_jing");

        MeshRenderer[] curMeshRenderer = scene.GetComponentsInChildren<MeshRenderer>();
        int m = curMeshRenderer.Length;
        for (int i = 0; i < m; i++)
        {
            // Reading materials gives per-renderer material instances, so the shader changes below
            // apply to those instances.
            int iMatCount = curMeshRenderer[i].materials.Length;
            for (int j = 0; j < iMatCount; j++)
            {
                Material curMat = curMeshRenderer[i].materials[j];
                curMatList.Add(curMat);
                curShaderNameList.Add(curMat.shader.name);
            }

        }

        SkinnedMeshRenderer[] curSkinMesh = scene.GetComponentsInChildren<SkinnedMeshRenderer>();
        m = curSkinMesh.Length;
        for (int i = 0; i < m; i++)
        {
            int iMatCount = curSkinMesh[i].materials.Length;
            for (int j = 0; j < iMatCount; j++)
            {
                Material curMat = curSkinMesh[i].materials[j];
                curMatList.Add(curMat);
                curShaderNameList.Add(curMat.shader.name);
            }
        }

        // The skybox is included only when one is set.
        if (RenderSettings.skybox != null)
        {
            curMatList.Add(RenderSettings.skybox);
            curShaderNameList.Add(RenderSettings.skybox.shader.name);
        }

        // The two lists stay index-aligned, so each material gets the shader found under its own
        // recorded name.
        for (int i = 0; i < curMatList.Count; i++)
        {
            curMatList[i].shader = Shader.Find(curShaderNameList[i]);
        }
    }
    private void Update ()
    {

    }
}
