/*
 * Prepares the persistent-data cache, then refills PatchAnalisysManager with every entry of the
 * loaded patch list, synchronously inside Enter. onFinish runs even when no patch list is loaded,
 * in which case the cache and the manager are left untouched.
 */
using System;

public class AnalisysCacheList : AssetBundlePatchState
{
    public AnalisysCacheList(AssetDownloader downloader, Action onFinish)
    {
        this.downloader = downloader;
        this.onFinish = onFinish;
    }

    public override void Enter()
    {
        Analisys();
        if (onFinish != null)
        {
            onFinish();
        }
    }

    public override void Exit()
    {
    }

    public void Analisys()
    {
        if (Singleton<AssetManager>.Inst.patchData == null || Singleton<AssetManager>.Inst.patchData.patchList == null)
        {
            return;
        }

        CachingUtility.ReadyCache();
        // Cleared first so that entries from an earlier run are not added twice.
        PatchAnalisysManager.Clear();

        foreach (AssetBundlePatchData data in Singleton<AssetManager>.Inst.patchData.patchList)
        {
            PatchAnalisysManager.Add(data);
        }
    }
}
