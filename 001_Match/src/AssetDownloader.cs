using System.Net;
using Manage.Patch;
using UnityEngine;

//-- Desc : the patch server's side of the patch job: builds the URLs from the setting (AppConfig.appConfigData.patchURL),
//--        holds the FTP account, and hosts the coroutines of the patch steps (one object, kept across scenes)
public class AssetDownloader : MonoBehaviour
{
	public const string BUNDLE_FOLDER = "bundles";				//!< bundles lie under <patchURL>/bundles/

	public string serverConfig { get { return "server_config.json"; } }	//!< the game servers' config on the patch server
	public string patchFile { get { return "patch_list.txt"; } }			//!< the patch list on the patch server

	public NetworkCredential account { get; private set; }	//!< FTP account (AppConfig patchUser/patchPassword)
	public PatchPhase patchPhase { get; set; }					//!< the phase the next DownloadPatch downloads

	public string baseURL { get { return AppConfig.appConfigData.patchURL; } }

	void Awake()
	{
		AppConfig.AppConfigData data = AppConfig.appConfigData;
		account = new NetworkCredential(data.patchUser ?? string.Empty, data.patchPassword ?? string.Empty);
		patchPhase = PatchPhase.Essential;
	}

	//-- isBundle: under the bundles folder; folder: an optional sub folder; e.g. GetURL(true, "tbl") = <patchURL>/bundles/tbl
	public string GetURL(bool isBundle, string fileName, string folder = "")
	{
		return MakeURL(baseURL, isBundle, fileName, folder);
	}

	public static string MakeURL(string baseURL, bool isBundle, string fileName, string folder = "")
	{
		string url = (baseURL ?? string.Empty).TrimEnd('/');
		if (isBundle)
			url += "/" + BUNDLE_FOLDER;
		if (!string.IsNullOrEmpty(folder))
			url += "/" + folder.Trim('/');
		return url + "/" + fileName;
	}

	public static AssetDownloader Create()
	{
		GameObject go = new GameObject("AssetDownloader");
		Object.DontDestroyOnLoad(go);
		return go.AddComponent<AssetDownloader>();
	}
}
