/*
 * Loads every bundle listed in PatchAnalisysManager.cachedResc through a DownloadRequestManager,
 * built with 3 and with OnComplete as its callback. Each frame, the coroutine hands out new
 * requests while the manager is not full, then updates it. It finishes once completeCount reaches
 * the list count. OnComplete registers each successful bundle with AssetManager and reports
 * progress as a fraction.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public class CatchingPatch : AssetBundlePatchState
{
    public Action<float> onCachedAssetLoading;
    private DownloadRequestManager requests;

    /// <summary>
    /// Next position in cachedResc to hand out. It only moves forward and is reset to 0 in Enter.
    /// </summary>
    private int currIndex;

    public CatchingPatch(AssetDownloader downloader, Action onFinish, Action<float> onCachedAssetLoading)
    {
        requests = new DownloadRequestManager(3, OnComplete);
        this.downloader = downloader;
        this.onFinish = onFinish;
        this.onCachedAssetLoading = onCachedAssetLoading;
    }

    private void Initialize()
    {
        currIndex = 0;
    }

    public override void Enter()
    {
        Initialize();
        if (onCachedAssetLoading != null)
        {
            onCachedAssetLoading(0.0f);
        }
        downloader.StartCoroutine(DownloadAsset());
    }

    public override void Exit()
    {
    }

    public IEnumerator DownloadAsset()
    {
        while (true)
        {
            // With an empty list this ends on the first frame and calls onFinish at once.
            if (PatchAnalisysManager.cachedResc.Count <= requests.completeCount)
            {
                if (onFinish != null)
                {
                    onFinish();
                }
                yield break;
            }

            if (!requests.isFull)
            {
                Request();
            }

            requests.Update();
            requests.PostUpdate();

            yield return null;
        }
    }

    private void Request()
    {
        // Skips bundles AssetManager already holds. When the manager refuses an entry, the loop
        // stops with the index unchanged, so the same entry is offered again next frame.
        while(currIndex < PatchAnalisysManager.cachedResc.Count)
        {
            AssetBundlePatchData patchData = PatchAnalisysManager.cachedResc[currIndex];
            if(Singleton<AssetManager>.Inst.IsContains(patchData.name) == true)
            {
                currIndex++;
                continue;
            }

            if(requests.Request(patchData) == true)
            {
                currIndex++;
            }
            else
            {
                break;
            }
        }
    }

    public void OnComplete(UnityWebRequest uwr, AssetBundlePatchData patchData)
    {
        if (uwr.error == null)
        {
            // Updates the last-used time of the cached copy for this url and hash.
            Caching.MarkAsUsed(patchData.url,patchData.hash);

            AssetBundle assetBundle = DownloadHandlerAssetBundle.GetContent(uwr);

            Singleton<AssetManager>.Inst.Add(patchData.name, assetBundle);
        }
        else
        {
            // Failed entries are handed back to PatchAnalisysManager.Add.
            PatchAnalisysManager.Add(patchData);
        }

        if (onCachedAssetLoading != null)
        {
            // The float cast avoids integer division: 3 of 12 complete reports 0.25 instead of 0.
            onCachedAssetLoading(requests.completeCount / (float)PatchAnalisysManager.cachedResc.Count);
        }
    }
}
