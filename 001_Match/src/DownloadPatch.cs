/*
 * Downloads the bundles of the phase the downloader names (downloader.patchPhase) that are neither
 * cached nor loaded yet. It first asks to agree to the download size (onDownLoadAgreementPopup with
 * the size as text, onOK starting the download; once agreed, later phases do not ask again), then keeps three requests running, reports the
 * bytes downloaded against the bytes to download each frame, caches and loads each bundle into
 * AssetManager, and calls onFinish once every request has completed. With nothing to download it
 * calls onFinish at once, without asking. A failed bundle is logged and left out: its assets then
 * come from Resources.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class DownloadPatch : AssetBundlePatchState
{
	public Action<Action, string> onDownLoadAgreementPopup;
	public Action<ulong, ulong> onDownLoading;

	private DownloadRequestManager requests;
	private List<AssetBundlePatchData> downList;
	private int currIndex;
	private ulong totalSize;
	private ulong completeSize;
	private bool agreed;

	public DownloadPatch(AssetDownloader downloader, Action onFinish, Action<Action, string> onDownLoadAgreementPopup, Action<ulong, ulong> onDownLoading)
	{
		this.downloader = downloader;
		this.onFinish = onFinish;
		this.onDownLoadAgreementPopup = onDownLoadAgreementPopup;
		this.onDownLoading = onDownLoading;
		requests = new DownloadRequestManager(3, OnComplete);
		downList = new List<AssetBundlePatchData>();
	}

	public override void Enter()
	{
		requests.Initialize();
		currIndex = 0;
		completeSize = 0;
		downList.Clear();

		List<AssetBundlePatchData> phaseList;
		if (PatchAnalisysManager.resources.TryGetValue(downloader.patchPhase, out phaseList))
		{
			foreach (AssetBundlePatchData data in phaseList)
			{
				if (!Singleton<AssetManager>.Inst.IsContains(data.name))
					downList.Add(data);
			}
		}

		if (downList.Count == 0)
		{
			Finish();
			return;
		}

		totalSize = CachingUtility.GetDownLoadDataSize(downList);
		string dataSize = CachingUtility.GetDataSize(totalSize);
		Debug.LogFormat("[PATCH] {0}: {1} bundle(s), {2} to download", downloader.patchPhase, downList.Count, dataSize);

		// the size is agreed to once: the phases after it (the base bundles while the tutorial plays) download on
		if (onDownLoadAgreementPopup != null && !agreed)
			onDownLoadAgreementPopup(OnAgree, dataSize);
		else
			OnAgree();
	}

	public override void Exit()
	{
	}

	private void OnAgree()
	{
		agreed = true;
		downloader.StartCoroutine(DownloadAsset());
	}

	public IEnumerator DownloadAsset()
	{
		OnDownLoading();

		while (requests.completeCount < downList.Count)
		{
			while (currIndex < downList.Count && !requests.isFull)
			{
				requests.Request(downList[currIndex]);
				currIndex++;
			}

			requests.Update();
			requests.PostUpdate();
			OnDownLoading();

			yield return null;
		}

		Finish();
	}

	private void OnDownLoading()
	{
		if (onDownLoading == null)
			return;

		ulong current = completeSize;
		foreach (DownloadRequestManager.RequestObject request in requests.requests)
			current += request.uwr.downloadedBytes;

		onDownLoading(Math.Min(current, totalSize), totalSize);
	}

	public void OnComplete(UnityWebRequest uwr, AssetBundlePatchData patchData)
	{
		completeSize += (ulong)Math.Max(0L, patchData.bytes);

		AssetBundle assetBundle = uwr.error == null ? DownloadHandlerAssetBundle.GetContent(uwr) : null;
		if (assetBundle != null)
		{
			Singleton<AssetManager>.Inst.Add(patchData.name, assetBundle);
			Debug.LogFormat("[PATCH] downloaded {0} ({1})", patchData.name, patchData.hash);
		}
		else
		{
			Debug.LogErrorFormat("[PATCH] download failed {0}: {1}", patchData.url, uwr.error);
		}
	}

	private void Finish()
	{
		if (onFinish != null)
			onFinish();
	}
}
