using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Loads assets from the downloaded asset bundles. No bundle format is read on this host: a
/// bundle that is there gives the asset from Resources (a blank placeholder when missing).
/// Local (hot-fix) assets come from Resources under their path, grouped by tag; both kinds are
/// kept until unloaded.
/// </summary>
public class SimpleAssetManager : SingletonDontDestoryUnity<SimpleAssetManager>
{
    private Dictionary<string, Dictionary<string, Object>> localAssetDict = new Dictionary<string, Dictionary<string, Object>>();
    private Dictionary<string, Object> abAssetDict = new Dictionary<string, Object>();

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
        Dictionary<string, Object> tagDict;
        if (!localAssetDict.TryGetValue(tag, out tagDict))
        {
            tagDict = new Dictionary<string, Object>();
            localAssetDict.Add(tag, tagDict);
        }
        Object asset;
        if (!tagDict.TryGetValue(path + name, out asset) || asset == null)
        {
            asset = Resources.Load(path + name, type);
            tagDict[path + name] = asset;
        }
        return asset;
    }

    public void UnLoadLocalAsset(string tag, string path, string name)
    {
        Dictionary<string, Object> tagDict;
        if (localAssetDict.TryGetValue(tag, out tagDict))
        {
            tagDict.Remove(path + name);
        }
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
        if (!File.Exists(path))
        {
            return null;
        }
        Object asset;
        if (!abAssetDict.TryGetValue(name, out asset) || asset == null)
        {
            asset = Resources.Load(name, type);
            abAssetDict[name] = asset;
        }
        return asset;
    }

    public GameObject LoadABPfb(string path, string name)
    {
        Object prefab = LoadAB(path, name, typeof(GameObject));
        return prefab == null ? null : (GameObject)Object.Instantiate(prefab);
    }

    public void UnloadABPfb(string name)
    {
        abAssetDict.Remove(name);
    }

    public Material LoadABMaterial(string path, string name)
    {
        return LoadAB(path, name, typeof(Material)) as Material;
    }

    public void UnloadABMaterial(string name, bool unloadAllLoadedObjects)
    {
        abAssetDict.Remove(name);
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
