using UnityEngine;

//-- Desc : the app's settings for this platform
public static class AppConfig
{
	public class AppConfigData
	{
		public BundleMode bundleMode = BundleMode.resources;
		public string gameVersion = Application.version;
		public bool useBundleLoadLog = false;
	}

	public static AppConfigData appConfigData { get; private set; } = new AppConfigData();

	public static void Setting()
	{
		// Bundles are patched on the mobile platforms; elsewhere assets come from Resources
		bool mobile = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
		appConfigData.bundleMode = mobile ? BundleMode.patch : BundleMode.resources;
		appConfigData.gameVersion = Application.version;
	}
}
