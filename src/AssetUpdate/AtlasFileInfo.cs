/*
 * Works out where atlas bundles go locally: the unpacked bundle file under persistentDataPath and
 * a relative hot-fix folder per parent folder.
 */
using UnityEngine;

namespace AssetUpdate
{
    /// <summary>
    /// Atlas bundles, unpacked under "/Atlas/" as MaterialFileInfo lays out materials.
    /// </summary>
    public class AtlasFileInfo : CompressedAssetFileInfo
    {
        public static string GetDecompressPath(string name)
        {
            // Example: "ui_main.zip" becomes persistentDataPath + "/Atlas/ui_main.assetbundle"
            // before CheckEditorIOSRsPath adjusts it.
            string decompressPath = Application.persistentDataPath + "/Atlas/" + name.Replace(".zip", ".assetbundle");
            return UnityUtil.CheckEditorIOSRsPath(decompressPath);
        }

        public static string GetLocalRsHotFixPath(string parentFolderName)
        {
            // A relative folder ending in a slash, such as "HotFix/Atlas/ui/".
            string localLocalPath = "HotFix/Atlas/" + parentFolderName + "/";
            return UnityUtil.CheckEditorIOSRsPath(localLocalPath);
        }
    }
}
