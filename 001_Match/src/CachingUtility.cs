/*
 * Static helpers for the bundle cache kept in Application.persistentDataPath. They make that
 * folder Unity's write cache, total and format download sizes, and delete either the whole folder
 * or one bundle's cached copy.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class CachingUtility
{
    public static string cachingPath
    {
        get { return Application.persistentDataPath; }
    }

    /// <summary>
    /// Creates the folder if needed and reuses the Unity cache already registered for it, or adds
    /// one. It then makes that cache the write target so later bundle downloads are stored there.
    /// Returns false only if the folder still does not exist.
    /// </summary>
    public static bool ReadyCache()
    {
        if (!Directory.Exists(cachingPath))
        {
            Directory.CreateDirectory(cachingPath);
        }

        if (Directory.Exists(cachingPath))
        {
            Cache cache = Caching.GetCacheByPath(cachingPath);
            if (!cache.valid)
            {
                cache = Caching.AddCache(cachingPath);
            }
            Caching.currentCacheForWriting = cache;
            return true;
        }
        return false;
    }

    public static ulong GetDownLoadDataSize(List<AssetBundlePatchData> downList)
    {
        ulong dataSize = 0;
        if (downList != null)
        {
            foreach (AssetBundlePatchData data in downList)
            {
                // Summed as ulong so large lists do not overflow an int total.
                dataSize += (ulong)data.bytes;
            }
        }
        return dataSize;
    }

    public static string GetDataSize(ulong dataSizeByBytes)
    {
        int count = 0;
        double size = (double)dataSizeByBytes;
        // Divides by 1024 while the value is above 1000. For example, 1,500,000 becomes 1464.84,
        // then 1.43, giving "1.43 MB". 1010 bytes shows as "0.99 KB". Values up to 1000 print as
        // plain bytes, and more than three divisions fall back to the raw byte count as well.
        while (size > 1000)
        {
            size /= 1024;
            count++;
        }

        switch (count)
        {
            case 1: // by KB, not condition operator
                return string.Format("{0} KB", size.ToString("n2"));
            case 2:
                return string.Format("{0} MB", size.ToString("n2"));
            case 3:
                return string.Format("{0} GB", size.ToString("n2"));
            default:
                return string.Format("{0}bytes", dataSizeByBytes);
        }
    }

    public static void DeleteAllCache()
    {
        if (Directory.Exists(cachingPath))
        {
            // Recursively removes the entire persistent data folder, including anything else
            // stored there.
            Directory.Delete(cachingPath, true);
        }
    }

    public static void DeleteCache(AssetBundlePatchData data)
    {
        if (data == null)
            return;

        // Each cached bundle version lives in a folder named by bundle name and then hash.
        string dataPath = $"{cachingPath}/{data.name}/{data.hash}";
        if (Directory.Exists(dataPath))
        {
            Directory.Delete(dataPath, true);
        }
    }
}
