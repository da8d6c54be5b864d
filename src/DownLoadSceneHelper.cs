/*
 * CheckToDlScene builds the file list, records the mode id and the byte totals, and then runs
 * DownloadCo. DownloadCo fetches the files in order, writes each one to its local path and adds
 * its size to the progress count. The static fields serve as progress state for the getters.
 * downloadingVsModeId is -1 when idle, so a second request while one runs is ignored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using AssetUpdate;

/// <summary>
/// Downloads a match mode's scene files as the download stage fetches files: each scene the
/// resource list (RsInfoCfg.txt) names and the data folder does not hold yet. One at a time.
/// </summary>
public class DownLoadSceneHelper
{
	private static int downloadingVsModeId = -1;
	private static long alreadyDlSize;
	private static long totalSizeToBeDl;

	public static bool IsDownloadingScene()
	{
		return downloadingVsModeId != -1;
	}

	public static int GetDownloadingVsModeId()
	{
		return downloadingVsModeId;
	}

	public static long GetAlreadyDlSzie()
	{
		return alreadyDlSize;
	}

	public static long GetTotalSizeToBeDl()
	{
		return totalSizeToBeDl;
	}

	public static long GetScenesNeedDownloadSize(IList<int> sceneIdList)
	{
		return SizeOf(GetScenesToDownload(sceneIdList));
	}

	private static long SizeOf(List<ConfigFileInfo> files)
	{
		long size = 0;
		foreach (ConfigFileInfo file in files)
		{
			size += file.Size;
		}
		return size;
	}

	public static void CheckToDlScene(VsModeCfgData vsModeCfgData, IList<int> sceneIdList, Action dlOverCallBack)
	{
		if (IsDownloadingScene())
		{
			return;
		}
		List<ConfigFileInfo> files = GetScenesToDownload(sceneIdList);
		downloadingVsModeId = vsModeCfgData.m_Id;
		alreadyDlSize = 0;
		totalSizeToBeDl = SizeOf(files);
		AssetUpdateManager.Run(DownloadCo(files, dlOverCallBack));
	}

	private static List<ConfigFileInfo> GetScenesToDownload(IList<int> sceneIdList)
	{
		List<ConfigFileInfo> files = new List<ConfigFileInfo>();
		RsInfoCfgFileInfo rsInfo = new RsInfoCfgFileInfo();
		rsInfo.Name = ResourcesCtr.rs_info_cfg_name;
		Dictionary<string, ConfigFileInfo> listed = new Dictionary<string, ConfigFileInfo>();
		// Each line of the local resource list is parsed; for a repeated name, the first entry
		// wins.
		foreach (string line in AssetUpdate.Util.FileUtil.ReadLocalFile(rsInfo.LocalPath).Split('\n'))
		{
			ConfigFileInfo file = ResourcesCtr.ParseRsLine(line);
			if (file != null && !listed.ContainsKey(file.Name))
			{
				listed[file.Name] = file;
			}
		}
		for (int i = 0; i < sceneIdList.Count; i++)
		{
			ConfigFileInfo file;
			// A scene is queued only if the list names its file, the file is not already queued
			// and it is not on disk yet. Two ids that share a scene add one file.
			if (listed.TryGetValue(LevelCfgData.GetDataById(sceneIdList[i]).m_ScenesName, out file)
				&& !files.Contains(file) && !File.Exists(file.LocalPath))
			{
				files.Add(file);
			}
		}
		return files;
	}

	// A failed file ends the download; the next tap asks again.
	private static IEnumerator DownloadCo(List<ConfigFileInfo> files, Action dlOverCallBack)
	{
		foreach (ConfigFileInfo file in files)
		{
			yield return ResourcesCtr.Download(file);
			// A null downloaded buffer means the fetch failed. The loop stops, but the flag is
			// still reset and the callback still runs, with alreadyDlSize short of the total.
			if (ResourcesCtr.downloaded == null)
			{
				break;
			}
			AssetUpdate.Util.FileUtil.WriteLocalFile(ResourcesCtr.downloaded, file.LocalPath);
			alreadyDlSize += file.Size;
		}
		downloadingVsModeId = -1;
		if (dlOverCallBack != null)
		{
			dlOverCallBack();
		}
	}
}
