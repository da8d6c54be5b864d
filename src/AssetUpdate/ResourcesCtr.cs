using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

namespace AssetUpdate
{
    /// <summary>
    /// Fetches the resource list (RsInfoCfg.txt, a "name,size,md5" line per file) from the address
    /// the resource check gave, downloads each config file whose line is new into
    /// persistentDataPath/Cfg, then reloads the texts, loads the config tables and ends the download state.
    /// </summary>
    public class ResourcesCtr
    {
        public const string rs_info_cfg_name = "RsInfoCfg.txt";
        private const float download_time_out = 30f;
        private static readonly HttpClient httpClient = new HttpClient();
        public static byte[] downloaded;

        public static string rsUrl;

        public static void CheckNewRsInfoCfg()
        {
            AssetUpdateManager.Run(CheckNewRsInfoCfgCo());
        }

        private static IEnumerator CheckNewRsInfoCfgCo()
        {
            RsInfoCfgFileInfo rsInfo = new RsInfoCfgFileInfo();
            rsInfo.Name = rs_info_cfg_name;
            rsInfo.RemoteUrl = rsUrl + rs_info_cfg_name;
            yield return Download(rsInfo);
            if (downloaded == null)
            {
                NetSM.dlFileState.state = _State.FAILED;
                yield break;
            }
            string newRsInfo = Encoding.UTF8.GetString(downloaded);
            HashSet<string> oldLines = new HashSet<string>(Util.FileUtil.ReadLocalFile(rsInfo.LocalPath).Split('\n'));
            foreach (string line in newRsInfo.Split('\n'))
            {
                ConfigFileInfo file = ParseRsLine(line);
                if (file == null || oldLines.Contains(line) && File.Exists(file.LocalPath))
                {
                    continue;
                }
                yield return Download(file);
                if (downloaded == null)
                {
                    NetSM.dlFileState.state = _State.FAILED;
                    yield break;
                }
                Util.FileUtil.WriteLocalFile(downloaded, file.LocalPath);
                file.Updated = true;
            }
            // Saved last, so an interrupted download is fetched again next time.
            Util.FileUtil.WriteLocalFile(Encoding.UTF8.GetBytes(newRsInfo), rsInfo.LocalPath);
            I18NUtil.Init();
            CfgDataLoader.LoadAll();
            NetSM.dlFileState.state = _State.SUCCESS;
        }

        // Leaves the file's bytes in downloaded, or null when it failed or its OverTimer ran out.
        public static IEnumerator Download(ConfigFileInfo file)
        {
            downloaded = null;
            file.DownloadTimes++;
            file.OverTimer = new Pool3D.TimerUtil.Timer(download_time_out);
            Task<byte[]> task = httpClient.GetByteArrayAsync(file.RemoteUrl);
            while (!task.IsCompleted)
            {
                if (file.OverTimer.IsOver())
                {
                    file.OnOverTime();
                    yield break;
                }
                yield return null;
            }
            if (task.Status == TaskStatus.RanToCompletion)
            {
                downloaded = task.Result;
            }
            else
            {
                Debug.LogError("[ResourcesCtr] " + file.RemoteUrl + ": " + task.Exception.GetBaseException().Message);
            }
        }

        // A "name,size,md5" line of the resource list as the file to fetch; null for a short line.
        public static ConfigFileInfo ParseRsLine(string line)
        {
            string[] fields = line.Split(',');
            if (fields.Length < 3)
            {
                return null;
            }
            ConfigFileInfo file = new ConfigFileInfo();
            file.Name = fields[0];
            file.Size = long.Parse(fields[1]);
            file.RemoteUrl = rsUrl + file.Name;
            return file;
        }
    }
}
