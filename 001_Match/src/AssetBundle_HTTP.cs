/*
 * Runs an HTTP asset patch as a small state machine. The constructor registers one handler per
 * patch phase and gives each one Next as its completion callback. Execute switches the machine
 * into a requested phase. Next either advances from patch-list analysis to cache-list analysis or
 * raises onFinish.
 */
using UnityEngine;
using System.Collections;
using System;

public class AssetBundle_HTTP : IAssetDownProtocol
{
    AssetDownloader downloader;

    TStateManager<PatchState> stateMgr;

    public AssetBundle_HTTP(AssetDownloader loader)
    {
        downloader = loader;
        // Each handler gets Next as its completion callback. Only the download and caching
        // handlers also get the popup, progress and cached-loading relays.
        stateMgr = new TStateManager<PatchState>(null);

        stateMgr.Add(PatchState.AnalisysPatchList, new AnalisysPatchList(loader, Next));
        stateMgr.Add(PatchState.AnalisysCacheList, new AnalisysCacheList(loader, Next));
        stateMgr.Add(PatchState.DownloadPatch, new DownloadPatch(loader, Next, OnDownLoadAgreementPopup, OnDownLoading));
        stateMgr.Add(PatchState.CachingPatch, new CatchingPatch(loader, Next, OnCachedAssetLoading));
    }


    public System.Action onFinish
    {
        get;
        set;
    }

    public System.Action<ulong, ulong> onDownLoading
    {
        get;
        set;
    }

    public System.Action<System.Action,string> onDownLoadAgreementPopup
    {
        get;
        set;
    }
    public System.Action<float> onCachedAssetLoading
    {
        get;
        set;
    }

    /// <summary>
    /// Only three states are handled here. AnalisysCacheList is entered only through Next, and any
    /// other value does nothing.
    /// </summary>
    public void Execute(PatchState state)
    {
        switch (state)
        {
            case PatchState.AnalisysPatchList:
                {
                    stateMgr.ChangeState(PatchState.AnalisysPatchList, false);
                }
                break;

            case PatchState.DownloadPatch:
                {
                    // When PatchAnalisysManager reports nothing valid to download, the download
                    // phase is skipped and onFinish fires at once. DownloadPatch is the only phase
                    // entered with true as ChangeState's second argument.
                    if (PatchAnalisysManager.isValidDownLoad)
                    {
                        stateMgr.ChangeState(PatchState.DownloadPatch, true);
                    }
                    else
                    {
                        OnFinish();
                    }
                }
                break;

            case PatchState.CachingPatch:
                {
                    stateMgr.ChangeState(PatchState.CachingPatch, false);
                }
                break;

        }
    }

    /// <summary>
    /// Yields one frame and does nothing else.
    /// </summary>
    public IEnumerator DownloadAsset()
    {
        yield return null;
    }

    /// <summary>
    /// None moves to AnalisysPatchList, and AnalisysPatchList moves to AnalisysCacheList. A Next
    /// from AnalisysCacheList, DownloadPatch or CachingPatch raises onFinish instead of changing
    /// state.
    /// </summary>
    public void Next()
    {
        switch (stateMgr.currentState)
        {
            case PatchState.None:
                {
                    stateMgr.ChangeState(PatchState.AnalisysPatchList, false);
                }
                break;

            case PatchState.AnalisysPatchList:
                {
                    stateMgr.ChangeState(PatchState.AnalisysCacheList, false);
                }
                break;

            default:
                OnFinish();
                break;
        }
    }

    void OnFinish()
    {
        if (null != onFinish)
            onFinish();
    }

    void OnDownLoading(ulong currentCount, ulong maxCount)
    {
        if (null != onDownLoading)
            onDownLoading(currentCount, maxCount);
    }

    void OnDownLoadAgreementPopup(Action onOK, string dataSize)
    {
        if (null != onDownLoadAgreementPopup)
            onDownLoadAgreementPopup(onOK, dataSize);
    }

    void OnCachedAssetLoading(float percent)
    {
        if (null != onCachedAssetLoading)
            onCachedAssetLoading(percent);
    }
}
