using System;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Loads assets from the downloaded asset bundles. No bundle format is read on this host: a
/// bundle that is there gives the asset from Resources (a blank placeholder when missing).
/// Local (hot-fix) assets come from Resources under their path. Resources keeps every asset it
/// loaded, so unloading leaves nothing to release here.
/// </summary>
public class SimpleAssetManager : SingletonDontDestoryUnity<SimpleAssetManager>
{

    public T GetLocalAsset<T>(string tag, string path, string name) where T : Object
    {
        return GetLocalAsset(tag, path, name, typeof(T)) as T;
    }

    public Object GetLocalAsset(string tag, string path, string name)
    {
        return GetLocalAsset(tag, path, name, typeof(Object));
    }

    private Object GetLocalAsset(string tag, string path, string name, Type type)
    {
        return Resources.Load(path + name, type);
    }

    public void UnLoadLocalAsset(string tag, string path, string name)
    {
    }

    // null when the bundle was never downloaded.
    public Texture2D LoadABTexture2D(string abPath, string assetName)
    {
        if (!File.Exists(abPath))
        {
            return null;
        }
        return Resources.Load<Texture2D>(assetName);
    }

    private Object LoadAB(string path, string name, Type type)
    {
        return File.Exists(path) ? Resources.Load(name, type) : null;
    }

    public GameObject LoadABPfb(string path, string name)
    {
        Object prefab = LoadAB(path, name, typeof(GameObject));
        return prefab == null ? null : (GameObject)Object.Instantiate(prefab);
    }

    public void UnloadABPfb(string name)
    {
    }

    public Material LoadABMaterial(string path, string name)
    {
        return LoadAB(path, name, typeof(Material)) as Material;
    }

    public void UnloadABMaterial(string name, bool unloadAllLoadedObjects)
    {
    }

    public RuntimeAnimatorController LoadAB_AnimatorController(string path, string name)
    {
        return LoadAB(path, name, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
    }

    public UIAtlas LoadABAtlas(string path, string name)
    {
        return LoadAB(path, name, typeof(UIAtlas)) as UIAtlas;
    }
}
