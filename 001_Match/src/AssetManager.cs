using System;
using System.Globalization;
using System.IO;
using Manage.Patch;
using UnityEngine;

//-- Desc : loads assets from the bundles that the patch brought, else from Resources; runs the patch job
public class AssetManager : Singleton<AssetManager>
{
	private AssetBundleLoader loader;
	private AssetDownloader downloader;
	private IAssetDownProtocol protocol;

	public AssetBundlePatchList patchData { get; private set; }
	public BundleMode mode { get { return loader.mode; } }

	public bool isDownloading { get; private set; }								//!< a patch step is running
	public bool existOptionalPatch													//!< optional bundles still to download
	{
		get
		{
			if (null == PatchAnalisysManager.optionalResc)
				return false;

			foreach (AssetBundlePatchData data in PatchAnalisysManager.optionalResc)
			{
				if (!IsContains(data.name))
					return true;
			}
			return false;
		}
	}

	public Action<ulong, ulong> onDownLoading;									//!< bytes downloaded, bytes to download
	public Action<float> onCachedAssetLoading;									//!< 0..1 of the cached bundles loaded
	public Action<Action, string> onDownLoadAgreementPopup;						//!< ask to agree to the size; none set: agreed at once
	public Action delComplete;													//!< ends the running patch step (the transports call it)

	public AssetManager()
	{
		loader = new AssetBundleLoader(this);
		patchData = new AssetBundlePatchList();
	}

	public void Add(string bundleName, AssetBundle bundle) { loader.Add(bundleName, bundle); }
	public bool IsContains(string bundleName) { return loader.IsContains(bundleName); }

	public T LoadAssetRes<T>(RESOURCE_TYPE type, string path, string file) where T : UnityEngine.Object { return loader.LoadAssetRes<T>(type, path, file); }
	public T LoadAssetRes<T>(RESOURCE_TYPE type, string path, string subPath, string file) where T : UnityEngine.Object { return loader.LoadAssetRes<T>(type, path, subPath, file); }
	public T LoadAsset<T>(string path, string file) where T : UnityEngine.Object { return loader.LoadAsset<T>(path, file); }
	public T[] LoadAllAsset<T>(string path) where T : UnityEngine.Object { return loader.LoadAllAsset<T>(path); }
	public T ResourceLoad<T>(string path, string name) where T : UnityEngine.Object { return loader.ResourceLoad<T>(path, name); }

	#region Patch
	//-- runs one step of the patch job on the transport of the setting (AppConfig patchProtocol); onComplete when it ends.
	//-- Outside patch mode nothing is fetched and onComplete runs at once.
	public void ExecutePatch(PatchState state, Action onComplete, PatchPhase phase = PatchPhase.Essential)
	{
		if (mode != BundleMode.patch)
		{
			//-- without patching the game servers come from the local Resources/server_config.json
			if (PatchState.AnalisysPatchList == state)
				Config.LoadServerConfig();

			isDownloading = false;
			if (null != onComplete)
				onComplete();
			return;
		}

		ReadyDownloader();

		downloader.patchPhase = phase;
		isDownloading = true;
		delComplete = () =>
		{
			isDownloading = false;
			if (null != onComplete)
				onComplete();
		};

		Debug.LogFormat("[PATCH] {0} {1}", state, state == PatchState.DownloadPatch ? phase.ToString() : string.Empty);
		protocol.Execute(state);
	}

	private void ReadyDownloader()
	{
		if (null == downloader)
			downloader = AssetDownloader.Create();

		if (null != protocol)
			return;

		if (string.Equals(AppConfig.appConfigData.patchProtocol, "FTP", StringComparison.OrdinalIgnoreCase))
			protocol = new AssetBundle_FTP(downloader);
		else
			protocol = new AssetBundle_HTTP(downloader);

		// forwarded at call time, so the callbacks set after ExecutePatch are the ones called
		protocol.onFinish = () => { if (null != delComplete) delComplete(); };
		protocol.onDownLoading = (current, max) => { if (null != onDownLoading) onDownLoading(current, max); };
		protocol.onCachedAssetLoading = (percent) => { if (null != onCachedAssetLoading) onCachedAssetLoading(percent); };
		protocol.onDownLoadAgreementPopup = (onOK, dataSize) =>
		{
			if (null != onDownLoadAgreementPopup)
			{
				onDownLoadAgreementPopup(onOK, dataSize);
			}
			else if (null != onOK)
			{
				Debug.LogFormat("[PATCH] download {0}: agreed", dataSize);
				onOK();
			}
		};
	}

	/*
	 * The files on the patch server (base URL: AppConfig.appConfigData.patchURL, setting Resources/patch_config):
	 *
	 * <base>/server_config.json (AssetDownloader.serverConfig) — the game servers' config, the same JSON as
	 *   Resources/server_config.json, read by Config.LoadServerConfig: in patch mode the game servers come from here.
	 *     { "selectedConfig": "LOCAL", "serverList": [ { "type": "LOCAL", "serverAddress": "127.0.0.1", "serverPort": "17001" } ] }
	 *
	 * <base>/patch_list.txt (AssetDownloader.patchFile) — UTF-8 text, one item a line, fields separated by tabs
	 *   or spaces; empty lines and lines starting with # or // are skipped:
	 *     version <gameVersion>
	 *     <name> <fileName> <hash> <crc> <bytes> <phase>
	 *   name: the bundle's name, lower case, the folder path with '_' for '/' (AssetBundleLoader looks it up so);
	 *   fileName: the file under <base>/bundles/ (AssetDownloader.GetURL(true, fileName)); the cache keeps it under
	 *     that file name, so name and fileName are best the same;
	 *   hash: 32 hex digits (Hash128), a new hash downloads the bundle again; crc: decimal uint, 0 = not checked;
	 *   bytes: the file's size, summed for the size question; phase: Essential, Base or Optional (PatchPhase).
	 *   e.g.
	 *     version 1.0.0
	 *     tbl tbl 5d41402abc4b2a76b9719d911017c592 0 2048 Essential
	 */
	public void ReadServerConfig(StreamReader sr)
	{
		string json = sr.ReadToEnd();
		if (string.IsNullOrEmpty(json))
		{
			Debug.LogError("[PATCH] empty server config");
			return;
		}

		Config.LoadServerConfig(json);
	}

	public void ReadPatchList(StreamReader sr)
	{
		AssetBundlePatchList list = new AssetBundlePatchList();
		string baseURL = null != downloader ? downloader.baseURL : AppConfig.appConfigData.patchURL;

		string line;
		int lineNo = 0;
		while (null != (line = sr.ReadLine()))
		{
			lineNo++;
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#") || line.StartsWith("//"))
				continue;

			string[] fields = line.Split(new char[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (fields[0].Equals("version", StringComparison.OrdinalIgnoreCase))
			{
				list.gameVersion = 1 < fields.Length ? fields[1] : string.Empty;
				continue;
			}

			AssetBundlePatchData data = ParsePatchData(fields, baseURL);
			if (null == data)
			{
				Debug.LogErrorFormat("[PATCH] patch list line {0} skipped: {1}", lineNo, line);
				continue;
			}
			list.patchList.Add(data);
		}

		patchData = list;
		Debug.LogFormat("[PATCH] patch list {0}: {1} bundle(s)", list.gameVersion, list.patchListCount);
	}

	private static AssetBundlePatchData ParsePatchData(string[] fields, string baseURL)
	{
		uint crc;
		long bytes;
		PatchPhase phase;

		if (fields.Length < 6
			|| !uint.TryParse(fields[3], NumberStyles.None, CultureInfo.InvariantCulture, out crc)
			|| !long.TryParse(fields[4], NumberStyles.None, CultureInfo.InvariantCulture, out bytes)
			|| !Enum.TryParse(fields[5], true, out phase) || phase == PatchPhase.Max || !Enum.IsDefined(typeof(PatchPhase), phase))
			return null;

		AssetBundlePatchData data = new AssetBundlePatchData();
		data.name = fields[0];
		data.fileName = fields[1];
		data.url = AssetDownloader.MakeURL(baseURL, true, fields[1]);
		data.hash = Hash128.Parse(fields[2]);
		data.crc = crc;
		data.bytes = bytes;
		data.downLoadPhase = phase;
		return data;
	}
	#endregion
}
