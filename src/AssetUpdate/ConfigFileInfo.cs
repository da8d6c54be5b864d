/*
 * Holds one downloadable config file's remote URL, size, download priority, update flag, download
 * count and timer, plus a local path in the Cfg folder that subclasses may override; OnOverTime is
 * an empty virtual hook.
 */
using UnityEngine;
using System.IO;
namespace AssetUpdate
{
    public class ConfigFileInfo : FileInfo
    {
        /// <summary>
        /// 本地路径 
        /// </summary>
        protected string localPath;
		public ConfigFileInfo():base()
		{
		}
		public string RemoteUrl 
		{
			get;
            set;
        }

        /// <summary>
        /// 文件大小
        /// </summary>
        public long Size
        {
            get;
            set;
        }
        /// <summary>
        /// 优先下载的等级
        /// </summary>
        public int DlPriority
        {
            get;
            set;
        }
		
		public bool Updated
        {
            get;
            set;
        }
        /// <summary>
        /// 下载资源的次数
        /// </summary>
        public int DownloadTimes
        {
            get;
            set;
        }
        public Pool3D.TimerUtil.Timer OverTimer
        {
            get;
            set;
        }

        public virtual void OnOverTime()
        { }
		
		/// <summary>
		/// Built from Name on first read and cached in localPath, so Name must be set first; a
		/// later Name change does not alter the returned path.
		/// </summary>
		public virtual string LocalPath
		{
			get
			{				
				if(string.IsNullOrEmpty(localPath))
	            {
					localPath = Application.persistentDataPath + "/Cfg/" + Name;
					localPath = UnityUtil.CheckEditorIOSRsPath(localPath);
	            }
	            return localPath;
			}
		}
    }
}
