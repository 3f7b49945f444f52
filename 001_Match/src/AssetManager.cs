using UnityEngine;

//-- Desc : loads assets from the bundles that the patch brought, else from Resources
public class AssetManager : Singleton<AssetManager>
{
	private AssetBundleLoader loader;

	public AssetBundlePatchList patchData { get; private set; }
	public BundleMode mode { get { return loader.mode; } }

	public AssetManager()
	{
		loader = new AssetBundleLoader(this);
		patchData = new AssetBundlePatchList();
	}

	public void Add(string bundleName, AssetBundle bundle) { loader.Add(bundleName, bundle); }
	public bool IsContains(string bundleName) { return loader.IsContains(bundleName); }

	public T LoadAssetRes<T>(RESOURCE_TYPE type, string path, string file) where T : Object { return loader.LoadAssetRes<T>(type, path, file); }
	public T LoadAssetRes<T>(RESOURCE_TYPE type, string path, string subPath, string file) where T : Object { return loader.LoadAssetRes<T>(type, path, subPath, file); }
	public T LoadAsset<T>(string path, string file) where T : Object { return loader.LoadAsset<T>(path, file); }
	public T[] LoadAllAsset<T>(string path) where T : Object { return loader.LoadAllAsset<T>(path); }
	public T ResourceLoad<T>(string path, string name) where T : Object { return loader.ResourceLoad<T>(path, name); }
}
