/*
 * Declares download callbacks for begin, progress, finish and error, plus a contract for one asset
 * bundle download: decompress, local and temp paths, a need-download flag, URL, two MD5 values,
 * and hooks to remove old files and finish.
 */
using UnityEngine;

namespace QFramework {
    public delegate void OnDownloadProgress(int download, int totalFileLenght);
    public delegate void OnDownloadFinished(string fileName, int download, int totalFileLenght);
    public delegate void OnDownloadError(string errorMsg);
    public delegate void OnDownloadBegin(int totalLength);

    /// <summary>
    /// 下载ab包
    /// </summary>
    public interface IDownloadTask {
        string DecompressPath
        {
            get;
        }

        string LocalResPath
        {
            get;
        }

        string TmpFilePath
        {
            get;
        }

        bool NeedDownload
        {
            get;
        }

        string Url { get; }
        string Md5 { get; }
        string ABMD5 { get; }
        void DeleteOldResFile();
        void OnDownloadFinish();
    }


}
