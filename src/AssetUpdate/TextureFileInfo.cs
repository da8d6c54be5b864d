using UnityEngine;

namespace AssetUpdate
{
    /// <summary>
    /// Texture bundles, unpacked under "/Tex/" as MaterialFileInfo lays out materials.
    /// </summary>
    public class TextureFileInfo : CompressedAssetFileInfo
    {
        public static string GetDecompressPath(string name)
        {
            string decompressPath = Application.persistentDataPath + "/Tex/" + name.Replace(".zip", ".assetbundle");
            return UnityUtil.CheckEditorIOSRsPath(decompressPath);
        }
    }
}
