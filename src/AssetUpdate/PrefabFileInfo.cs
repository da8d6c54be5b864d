/*
 * Works out where prefab bundles go locally: the unpacked bundle file under persistentDataPath and
 * a relative hot-fix folder per parent folder.
 */
using UnityEngine;

namespace AssetUpdate
{
    /// <summary>
    /// Prefab bundles, unpacked under "/Pfb/" as MaterialFileInfo lays out materials.
    /// </summary>
    public class PrefabFileInfo : CompressedAssetFileInfo
    {
        public static string GetDecompressPath(string name)
        {
            // Example: "hero.zip" becomes persistentDataPath + "/Pfb/hero.assetbundle" before
            // CheckEditorIOSRsPath adjusts it.
            string decompressPath = Application.persistentDataPath + "/Pfb/" + name.Replace(".zip", ".assetbundle");
            return UnityUtil.CheckEditorIOSRsPath(decompressPath);
        }

        public static string GetLocalRsHotFixPath(string parentFolderName)
        {
            // A relative folder ending in a slash, such as "HotFix/Pfb/ui/".
            string localLocalPath = "HotFix/Pfb/" + parentFolderName + "/";
            return UnityUtil.CheckEditorIOSRsPath(localLocalPath);
        }
    }
}
