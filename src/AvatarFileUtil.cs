/*
 * Saves avatar images as PNG files under the app's persistent data folder, named by id, and loads
 * them back into textures through a small in-memory cache. Saving keeps the folder near
 * max_save_avatar_num files by deleting one existing file before writing. Loading hands its result
 * to a callback on the same call, for both cache hits and misses. Successful loads enter the
 * cache, which holds at most MaxCacheNum entries, while failures are returned but not cached. The
 * dictionary and the list hold the same entries and must be changed together.
 */
using AssetUpdate.Util;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class AvatarFileUtil
{
    private const int MaxCacheNum = 15;
    public static int max_save_avatar_num;

    /// <summary>
    /// Sets the file cap and creates both cache collections before any static member is used.
    /// </summary>
    static AvatarFileUtil()
    {
        max_save_avatar_num = 100;
        localLoadedCache = new Dictionary<string, LocalTexFileInfo>();
        LRLUList = new List<LocalTexFileInfo>(MaxCacheNum);
    }

    public static void SaveLocalAvatar(string fbId, byte[] bytes)
    {
        if (!Directory.Exists(AvatarDirPath))
        {
            try
            {
                Directory.CreateDirectory(AvatarDirPath);
            }
            catch (Exception exception)
            {
                Debug.LogError("Create " + AvatarDirPath + " fail " + exception.Message);
                return;
            }
        }
        string[] files = Directory.GetFiles(AvatarDirPath, "*.*", SearchOption.AllDirectories);
        int selfie_active_num = files.Length;
        // At or above the cap, one file is removed so the folder stays near max_save_avatar_num
        // files.
        if (selfie_active_num >= max_save_avatar_num)
        {
            try
            {
                // A failed delete is only logged, and the save still goes ahead.
                File.Delete(files[0]);
            }
            catch (Exception exception2)
            {
                Debug.LogError("Del " + files[0] + " errr = " + exception2.Message);
            }
        }
        string filePath = GetFilePath(fbId);
        Debug.LogError("Save Avatar " + filePath);
        FileUtil.WriteLocalFile(bytes, filePath);
    }

    public static string AvatarDirPath
    {
        get
        {
            return (Application.persistentDataPath + "/Avatar/");
        }
    }

    public static string GetFilePath(string fbId)
    {
        return (AvatarDirPath + fbId + ".png");
    }

    public static void LoadLocalAvatar(string fbId, ReadLocalTexFileCallBack callBack)
    {
        // Cache hits return the stored struct without reading the disk or changing the list order.
        if (localLoadedCache.ContainsKey(fbId))
        {
            if (callBack != null)
            {
                callBack(localLoadedCache[fbId]);
            }
        }
        else
        {
            LocalTexFileInfo obj2 = new LocalTexFileInfo();
            string filePath = GetFilePath(fbId);
            Texture2D tex = null;
            if (File.Exists(filePath))
            {
                try
                {
                    byte[] buffer = File.ReadAllBytes(filePath);
                    // LoadImage replaces the 128x128 size with the image's own dimensions.
                    tex = new Texture2D(128, 128);
                    tex.LoadImage(buffer);
                    obj2.fbId = fbId;
                    obj2.errorOccurred = false;
                    obj2.tex2D = tex;
                    // Removes the earliest-added entry: with 15 cached, a 16th load drops list
                    // item 0 from both collections.
                    if (localLoadedCache.Count >= MaxCacheNum)
                    {
                        string evictedId = LRLUList[0].fbId;
                        LRLUList.RemoveAt(0);
                        localLoadedCache.Remove(evictedId);
                    }
                    LRLUList.Add(obj2);
                    localLoadedCache.Add(fbId, obj2);
                }
                catch (Exception exception)
                {
                    Debug.LogError(exception.Message);
                    // Read or decode failures give an error result that is not cached, so the next
                    // call reads the file again.
                    obj2.fbId = null;
                    obj2.errorOccurred = true;
                    obj2.tex2D = null;
                }
            }
            else
            {
                obj2.fbId = null;
                obj2.errorOccurred = true;
                obj2.tex2D = null;
            }
            if (callBack != null)
            {
                callBack(obj2);
            }
        }
    }

    private static Dictionary<string, LocalTexFileInfo> localLoadedCache;
    /// <summary>
    /// Keeps cached entries in insertion order so the oldest is evicted first.
    /// </summary>
    private static IList<LocalTexFileInfo> LRLUList;
    public delegate void ReadLocalTexFileCallBack(LocalTexFileInfo texFileInfo);

    public struct LocalTexFileInfo
    {
        public string fbId;
        public bool errorOccurred;
        public Texture2D tex2D;
    }
}
