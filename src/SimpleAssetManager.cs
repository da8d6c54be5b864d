using System.IO;
using UnityEngine;

/// <summary>
/// Loads assets from the downloaded asset bundles. No bundle format is read on this host: a
/// bundle that is there gives the asset from Resources (a blank placeholder when missing).
/// </summary>
public class SimpleAssetManager : SingletonDontDestoryUnity<SimpleAssetManager>
{
    // null when the bundle was never downloaded.
    public Texture2D LoadABTexture2D(string abPath, string assetName)
    {
        if (!File.Exists(abPath))
        {
            return null;
        }
        return Resources.Load<Texture2D>(assetName);
    }

    // An asset shipped with the game; the tag names the group it is kept with.
    public Object GetLocalAsset(string tag, string path, string name)
    {
        return Resources.Load(path + name);
    }
}
