/*
 * Holds a game version and the list of patch entries, with linear lookups by position, name, crc
 * or hash. Each lookup returns the first match or null.
 */
using System.Collections.Generic;

public class AssetBundlePatchList
{
    public string gameVersion;
    public List<AssetBundlePatchData> patchList;

    public AssetBundlePatchList()
    {
        gameVersion = string.Empty;
        patchList = new List<AssetBundlePatchData>();
    }

    public int patchListCount
    {
        get
        {
            // Reads as 0 if patchList has been set to null.
            return patchList == null ? 0 : patchList.Count;
        }
    }

    public AssetBundlePatchData Get(int index)
    {
        // An index at or past the end gives null instead of throwing.
        return index < patchList.Count ? patchList[index] : null;
    }

    public AssetBundlePatchData Get2Name(string name)
    {
        foreach (AssetBundlePatchData entry in patchList)
        {
            // Exact, case-sensitive match, so callers pass names in the same case as the list.
            if (entry.name.Equals(name))
            {
                return entry;
            }
        }
        return null;
    }

    public AssetBundlePatchData Get2CRC(string crc)
    {
        foreach (AssetBundlePatchData entry in patchList)
        {
            if (entry.crc.Equals(crc))
            {
                return entry;
            }
        }
        return null;
    }

    public AssetBundlePatchData Get2Hash(string hash)
    {
        foreach (AssetBundlePatchData entry in patchList)
        {
            if (entry.hash.Equals(hash))
            {
                return entry;
            }
        }
        return null;
    }
}
