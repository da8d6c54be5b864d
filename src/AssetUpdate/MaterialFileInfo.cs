/*
 * Gives a compressed material asset its two on-device locations: the downloaded zip kept in
 * Mat_Zip and the unpacked asset bundle in Mat, each built from Name on first read and cached. The
 * static helpers build the same paths from a bare name, so code without an instance resolves
 * identical files.
 */
using UnityEngine;
namespace AssetUpdate
{
    public class MaterialFileInfo : CompressedAssetFileInfo
    {
        public MaterialFileInfo()
            : base()
        {
        }

        public override string LocalPath
        {
            get
            {
                if (string.IsNullOrEmpty(localPath))
                {
                    localPath = Application.persistentDataPath + "/Mat_Zip/" + Name;
                    localPath = UnityUtil.CheckEditorIOSRsPath(localPath);
                }
                return localPath;
            }
        }
        /// <summary>
        /// The zip name maps to a bundle name, e.g. "stone.zip" becomes
        /// ".../Mat/stone.assetbundle"; every ".zip" in Name is replaced, not just the ending.
        /// </summary>
        public override string DecompressPath
        {
            get
            {
                if (string.IsNullOrEmpty(decompressPath))
                {
                    decompressPath = Application.persistentDataPath + "/Mat/" + Name.Replace(".zip", ".assetbundle");
                    decompressPath = UnityUtil.CheckEditorIOSRsPath(decompressPath);
                }
                return decompressPath;
            }
        }

        public static string GetDecompressPath(string name)
        {
            string decompressPath = Application.persistentDataPath + "/Mat/" + name.Replace(".zip", ".assetbundle");
            decompressPath = UnityUtil.CheckEditorIOSRsPath(decompressPath);
            return decompressPath;
        }

        public static string GetLocalZipPath(string name)
        {
            string localLocalPath = Application.persistentDataPath + "/Mat_Zip/" + name;
            localLocalPath = UnityUtil.CheckEditorIOSRsPath(localLocalPath);
            return localLocalPath;
        }

        /// <summary>
        /// Unlike the other helpers this returns a relative path ending in "/", not one under
        /// persistentDataPath.
        /// </summary>
        public static string GetLocalRsHotFixPath(string parentFolderName)
        {
            string localLocalPath = "HotFix/Mat/" + parentFolderName + "/";
            localLocalPath = UnityUtil.CheckEditorIOSRsPath(localLocalPath);
            return localLocalPath;
        }
    }
}
