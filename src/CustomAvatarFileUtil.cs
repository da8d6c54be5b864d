/*
 * Saves avatar image bytes as PNG files under the app's persistent data folder and loads them back
 * as textures, one file per custom id. Saving creates the folder on demand and, once the folder
 * holds max_save_avatar_num files, deletes one file first. Loading checks a small in-memory cache,
 * then reads and decodes the file. The result goes to the callback synchronously, before
 * LoadLocalAvatar returns.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using AssetUpdate.Util;

/// <summary>
/// 自定义头图本地文件管理
/// </summary>
public class CustomAvatarFileUtil
{
    /// <summary>
    /// 本地最大头图资源缓存数
    /// </summary>
    public static int max_save_avatar_num = 100;

    /// <summary>
    /// Caps how many decoded textures stay in memory. It also sets the starting capacity of the
    /// eviction list.
    /// </summary>
    private const int MaxCacheNum = 15;

    /// <summary>
    /// Keyed by custom id and kept in step with LRLUList, which holds the same entries in insertion
    /// order. Cache hits do not reorder that list, so eviction removes the earliest loaded entry.
    /// </summary>
    private static Dictionary<string, LocalTexFileInfo> localLoadedCache = new Dictionary<string, LocalTexFileInfo>();

    /// <summary>
    /// 最近最少使用列表
    /// </summary>
    private static IList<LocalTexFileInfo> LRLUList = new List<LocalTexFileInfo>(MaxCacheNum);


    /// <summary>
    /// 保存自定义头图资源的具体路径
    /// </summary>
    public static string AvatarDirPath
    {
        get
        {
            // The trailing slash lets GetFilePath append the id directly.
            return Application.persistentDataPath + "/CustomAvatar/";
        }
    }

    /// <summary>
    /// 保存自定义头图图片
    /// </summary>
    /// <param name="customId">自定义头图Id</param>
    /// <param name="bytes">图片数据</param>
    public static void SaveLocalAvatar(string customId, byte[] bytes)
    {

        //如果文件夹不存在则创建
        if (!Directory.Exists(AvatarDirPath))
        {
            try 
            { 
                Directory.CreateDirectory(AvatarDirPath); 
            }
            catch(Exception e)
            {
                Debug.LogError("Create " + AvatarDirPath + " fail " + e.Message);
                // Nothing is saved if the folder cannot be created.
                return;
            }
        }

        // Subfolders are counted too.
        string[] files = Directory.GetFiles(AvatarDirPath, "*.*", SearchOption.AllDirectories);

        //保存满了之后才删
        if (files.Length >= max_save_avatar_num)
        {
            try
            { 
                // Only one file is removed per save, and which one depends on the order GetFiles
                // returns.
                File.Delete(files[0]);
            }
            catch(Exception e)
            {
                Debug.LogError("Del " + files[0] + " errr = " + e.Message);
            }
        }

        //文件名字
        string imageName = GetFilePath(customId);

        Debug.LogError("Save Avatar " + imageName);
        //写入本地
        FileUtil.WriteLocalFile(bytes, imageName);
    }
    /// <summary>
    /// 加载指定Avatar数据，结果通过回调返回；找不到或者解析失败时errorOccurred为true。
    /// </summary>
    /// <param name="customId">Custom identifier.</param>
    /// <param name="callBack">加载结果回调</param>
    public static void LoadLocalAvatar(string customId,ReadLocalTexFileCallBack callBack)
    {
        // A hit returns the cached entry without touching the disk.
        if (localLoadedCache.ContainsKey(customId))
        {
            if (callBack != null)
            {
                callBack(localLoadedCache[customId]);
            }
            return;
        }

        LocalTexFileInfo texFileInfo = new LocalTexFileInfo();

        //文件名字
        string imageName = GetFilePath(customId);
        Texture2D texBeLoaded = null;
        if (File.Exists(imageName))
        {
            try
            {
                byte[] tempByte = File.ReadAllBytes(imageName);
                // LoadImage resizes the texture to the decoded image, so 128x128 is only the
                // starting size.
                texBeLoaded = new Texture2D(128, 128);
                texBeLoaded.LoadImage(tempByte);
                texFileInfo.customId = customId;
                texFileInfo.errorOccurred = false;
                texFileInfo.tex2D = texBeLoaded;

                //满了移除最早的
                if (localLoadedCache.Count >= MaxCacheNum)
                {
                    string customIdTemp = LRLUList[0].customId;
                    LRLUList.RemoveAt(0);
                    localLoadedCache.Remove(customIdTemp);
                }

                LRLUList.Add(texFileInfo);
                localLoadedCache.Add(customId, texFileInfo);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError(e.Message);
                // On failure the callback receives a null id and no texture.
                texFileInfo.customId = null;
                texFileInfo.errorOccurred = true;
                texFileInfo.tex2D = null;
            }
        }
        else
        {
            texFileInfo.customId = null;
            texFileInfo.errorOccurred = true;
            texFileInfo.tex2D = null;
        }

        // Without a callback the texture is still cached.
        if (callBack != null)
        {
            callBack(texFileInfo);
        }
    }

    /// <summary>
    /// Gets the file path.
    /// </summary>
    /// <returns>The file path.</returns>
    /// <param name="customId">Custom identifier.</param>
    public static string GetFilePath(string customId)
    {
        // For example, id "abc" maps to persistentDataPath + "/CustomAvatar/abc.png".
        return AvatarDirPath + customId + ".png";
    }

    public delegate void ReadLocalTexFileCallBack(LocalTexFileInfo texFileInfo);

    /// <summary>
    /// A struct, so the callback receives its own copy of these fields.
    /// </summary>
    public struct LocalTexFileInfo
    {
        public string customId;
        public bool errorOccurred;
        public Texture2D tex2D;
    }
}
