/*
 * Config file entry whose local path is built and cached the same way as in the base class, under
 * persistentDataPath's Cfg folder using its own Name.
 */
using UnityEngine;
namespace AssetUpdate
{
	public class RsInfoCfgFileInfo : ConfigFileInfo 
	{
		public RsInfoCfgFileInfo():base()
		{
		}
        
        public override string LocalPath
        {
            get
            {
                if (string.IsNullOrEmpty(localPath))
                {
                    localPath = Application.persistentDataPath + "/Cfg/" + Name;
                    localPath = UnityUtil.CheckEditorIOSRsPath(localPath);
                }
                
                return localPath;
            }
        }
	}
}
