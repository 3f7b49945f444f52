/*
 * Sorts asset-bundle patch entries into those already cached and those still to download. The
 * entries to download are grouped by PatchPhase in a static dictionary. The static constructor
 * creates one list for each phase value from Essential up to Max. Add checks Unity's cache by URL
 * and hash, and sends uncached entries to the list for their phase. File counts and sizes are
 * summed over the phases selected by a bit mask built from the params.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Manage.Patch;

public class PatchAnalisysManager
{
    public static List<AssetBundlePatchData> cachedResc {get; private set;}
    public static Dictionary<PatchPhase, List<AssetBundlePatchData>> resources { get; private set; }
    /// <summary>
    /// These phase getters return null when their key is absent; Clear and Add use them without a
    /// check.
    /// </summary>
    public static List<AssetBundlePatchData> essentialResc { get { return resources.ContainsKey(PatchPhase.Essential) ? resources[PatchPhase.Essential] : null; } } 
    public static List<AssetBundlePatchData> baseResc { get { return resources.ContainsKey(PatchPhase.Base) ? resources[PatchPhase.Base] : null; } }
    public static List<AssetBundlePatchData> optionalResc { get { return resources.ContainsKey(PatchPhase.Optional) ? resources[PatchPhase.Optional] : null; } }

    /// <summary>
    /// Optional content alone does not make a download valid.
    /// </summary>
    public static bool isValidDownLoad{
        get { return isValidEssentialDownLoad || isValidbaseDownLoad; }
    }
    public static bool isValidEssentialDownLoad {
        get { return essentialResc != null && 0 < essentialResc.Count ? true : false; }
    }

    public static bool isValidbaseDownLoad{
        get { return baseResc != null && 0 < baseResc.Count ? true : false; }
    } 

    public static bool isValidOptionalDownLoad{
        get { return optionalResc != null && 0 < optionalResc.Count ? true : false; }
    } 

    static PatchAnalisysManager()
    {
        resources = new Dictionary<PatchPhase, List<AssetBundlePatchData>>();
        cachedResc = new List<AssetBundlePatchData>();

        // Depends on the phases being consecutive values below Max.
        for (PatchPhase phase = PatchPhase.Essential; phase < PatchPhase.Max; ++phase) {
            resources.Add(phase, new List<AssetBundlePatchData>());
        }
    }

    public static void Clear()
    {
        cachedResc.Clear();
        essentialResc.Clear();
        baseResc.Clear();
        optionalResc.Clear();
    }

    public static void Add(AssetBundlePatchData patchData)
    {
        if (null != patchData) {
            // A bundle already cached under the same URL and hash is only recorded in cachedResc,
            // so it is never downloaded again.
            if (Caching.IsVersionCached(patchData.url, patchData.hash)) {
                cachedResc.Add(patchData);
            }
            else {
                // With no default case, an entry in any other phase is dropped.
                switch(patchData.downLoadPhase){
                    case PatchPhase.Essential:
                        essentialResc.Add(patchData);
                        break;

                    case PatchPhase.Base:
                        baseResc.Add(patchData);
                        break;
                    
                    case PatchPhase.Optional:
                        optionalResc.Add(patchData);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Sets one bit per phase, so a phase whose value is 2 sets bit value 4. A phase listed twice
    /// sets the same bit and is counted only once.
    /// </summary>
    static private int GetFlag(params PatchPhase[] flag) {
        int result = 0;

        foreach (PatchPhase phase in flag) {
            result |= (1 << (int)phase);
        }

        return result;
    }

    /// <summary>
    /// Counts only entries still to download, because cached entries never reach the phase lists.
    /// </summary>
    public static int GetPatchFileCount(params PatchPhase[] flag)
    {
        Bit32Flag flagComponent = new Bit32Flag(GetFlag(flag));
        int fileCount = 0;

        if (flagComponent.isActive) {
            for (PatchPhase phase = PatchPhase.Essential; phase < PatchPhase.Max; ++phase) {
                if (flagComponent.IsActive((int)phase)) {
                    fileCount += resources[phase].Count;
                }
            }
        }

        return fileCount;
    }

    public static UInt64 GetPatchFileSize(params PatchPhase[] flag)
    {
        Bit32Flag flagComponent = new Bit32Flag(GetFlag(flag));
        UInt64 fileSize = 0;

        if (flagComponent.isActive) {
            for (PatchPhase phase = PatchPhase.Essential; phase < PatchPhase.Max; ++phase) {
                if (flagComponent.IsActive((int)phase)) {
                    // Sums the bytes that CachingUtility reports for each selected phase list.
                    fileSize += CachingUtility.GetDownLoadDataSize(resources[phase]);
                }
            }
        }

        return fileSize;
    }
}
