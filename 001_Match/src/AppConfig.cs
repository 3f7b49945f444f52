using System;
using UnityEngine;

//-- Desc : the app's settings for this platform
public static class AppConfig
{
	public class AppConfigData
	{
		public BundleMode bundleMode = BundleMode.resources;
		public string gameVersion = Application.version;
		public bool useBundleLoadLog = false;

		// the patch server (setting Resources/patch_config, see PatchConfigData)
		public string patchURL = string.Empty;			//!< base URL of the patch server (http://… or ftp://…)
		public string patchProtocol = "HTTP";			//!< HTTP or FTP
		public string patchUser = string.Empty;			//!< FTP account
		public string patchPassword = string.Empty;
	}

	//-- Desc : Resources/patch_config.json, e.g.
	//--        { "bundleMode": "patch", "protocol": "HTTP", "url": "http://127.0.0.1:17080/", "user": "", "password": "" }
	//--        a missing key keeps the value the platform gives
	public class PatchConfigData
	{
		public string bundleMode { get; set; }
		public string protocol { get; set; }
		public string url { get; set; }
		public string user { get; set; }
		public string password { get; set; }
	}

	//-- Desc : Resources/launcher_config.json, what the launcher sets before the game starts, e.g. { "project": "KBO" }
	public class LauncherConfigData
	{
		public string project { get; set; }
	}

	public static AppConfigData appConfigData { get; private set; } = new AppConfigData();

	public static void Setting()
	{
		// Bundles are patched on the mobile platforms; elsewhere assets come from Resources
		bool mobile = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
		appConfigData.bundleMode = mobile ? BundleMode.patch : BundleMode.resources;
		appConfigData.gameVersion = Application.version;

		ReadPatchConfig();
		ReadLauncherConfig();
	}

	static void ReadLauncherConfig()
	{
		TextAsset textAsset = Resources.Load<TextAsset>("launcher_config");
		LauncherConfigData data = textAsset == null ? null : JsonLoader.Load<LauncherConfigData>(textAsset.text);
		Config.ProjectType project;
		if (data != null && Enum.TryParse(data.project, true, out project))
			Config.OnProjectType(project);
	}

	static void ReadPatchConfig()
	{
		TextAsset textAsset = Resources.Load<TextAsset>("patch_config");
		if (textAsset == null)
			return;

		PatchConfigData data = JsonLoader.Load<PatchConfigData>(textAsset.text);
		if (data == null)
			return;

		BundleMode mode;
		if (!string.IsNullOrEmpty(data.bundleMode) && Enum.TryParse(data.bundleMode, true, out mode))
			appConfigData.bundleMode = mode;
		if (!string.IsNullOrEmpty(data.protocol))
			appConfigData.patchProtocol = data.protocol;
		if (data.url != null)
			appConfigData.patchURL = data.url;
		if (data.user != null)
			appConfigData.patchUser = data.user;
		if (data.password != null)
			appConfigData.patchPassword = data.password;
	}
}
