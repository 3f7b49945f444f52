/*
 * Keeps a table of loaded asset bundles keyed by bundle name and serves asset requests from it,
 * falling back to Resources when the bundle or the asset inside it is missing. LoadAssetRes builds
 * a folder path from the resource type, path and optional sub folder. LoadAsset turns that folder
 * path into a bundle name by replacing slashes with underscores. LoadAllAsset picks its source by
 * the configured bundle mode. Lookups lower-case the bundle name, but Add stores the name as
 * given, so only bundles added under lower-case names are found.
 */
using System.Collections.Generic;
using UnityEngine;

public class AssetBundleLoader
{
    AssetManager mgr;

    /// <summary>
    /// Bundle name to loaded bundle, filled through Add before any load can hit it.
    /// </summary>
    private Dictionary<string, AssetBundle> hashBundle;

    public AssetBundleLoader(AssetManager _mgr)
    {
        this.mgr = _mgr;
        this.hashBundle = new Dictionary<string, AssetBundle>();
    }

    public BundleMode mode 
    {
        get { return AppConfig.appConfigData.bundleMode; } 
    }

    public void Add(string bundleName, AssetBundle bundle)
    {
        // Duplicate names are ignored, so the first bundle registered under a name stays.
        if (hashBundle.ContainsKey(bundleName) == false)
        {
            hashBundle.Add(bundleName, bundle);
        }
    }

    public bool IsContains(string bundleName)
    {
        return hashBundle.ContainsKey(bundleName);
    }

    /// <summary>
    /// Derives the bundle name from the folder path and the asset name from the last segment of
    /// name; for example, path "UI/Icons" with name "Shop/coin" gives "UI_Icons" and "coin". If
    /// name ends with '/', the last segment is empty, so the whole name is used.
    /// </summary>
    private void VerifyPath(string path, string name, out string newPath, out string newName) {
        string[] split = name.Split('/');
        newName = split[split.Length - 1];
        newPath = path.Replace("/", "_");

        if (newName.Equals(string.Empty))
        {
            newName = name;
        }
    }

    private string GetTypeOfFirstPath(RESOURCE_TYPE type)
    {
        return type.ToString();
    }

    #region Load

    public T LoadAssetRes<T>(RESOURCE_TYPE type, string path, string file) where T : UnityEngine.Object
    {
        return LoadAssetRes<T>(type, path, string.Empty, file);
    }

    public T LoadAssetRes<T>(RESOURCE_TYPE type, string path, string subPath, string file) where T : UnityEngine.Object
    {
        // The enum member's own name is the top folder, so a type named Sprite with path "Icons"
        // and subPath "Big" gives "Sprite/Icons/Big" outside patch mode.
        string first = GetTypeOfFirstPath(type);
        string filePath = string.Empty;

        filePath = string.Format("{0}", first);
        if (!string.IsNullOrEmpty(path))
        {
            filePath = string.Format("{0}/{1}", filePath, path);
        }

        if (mode != BundleMode.patch)
        {
            if (string.IsNullOrEmpty(subPath) == false)
            {
                filePath = string.Format("{0}/{1}", filePath, subPath);
            }
        }
        else
        {
            string bundleName, bundleFile;
            VerifyPath(filePath, file, out bundleName, out bundleFile);

            // In patch mode the sub folder is appended only when the patch list has no bundle for
            // the parent folder. In the example above, a listed "sprite_icons" bundle keeps the
            // path at "Sprite/Icons". Get2Name compares exactly, hence the lower-casing.
            AssetBundlePatchData data = mgr.patchData.Get2Name(bundleName.ToLower());
            if (data == null && string.IsNullOrEmpty(subPath) == false)
            {
                filePath = string.Format("{0}/{1}", filePath, subPath);
            }
        }

        return LoadAsset<T>(filePath, file);
    }

    /// <summary>
    /// 带路径参数加载-单一文件
    /// </summary>
    public T LoadAsset<T>(string path, string file) where T : UnityEngine.Object
    {
        string bundleName, bundleFile;
        VerifyPath(path, file, out bundleName, out bundleFile);

        T rs = default(T);

        AssetBundle ab = null;
        // The key is lower-cased here but not in Add.
        if (hashBundle.TryGetValue(bundleName.ToLower(), out ab))
        {
            rs = ab.LoadAsset<T>(bundleFile);
        }
        else if(AppConfig.appConfigData.useBundleLoadLog)
        {
            Debug.LogWarningFormat("[LoadAsset] AssetBundle Load Failed. Not Found Bundle {0} / {1}", bundleName,bundleFile);
        }

        //resources
        if (null == rs)
        {
            if (AppConfig.appConfigData.useBundleLoadLog)
            {
                Debug.LogWarningFormat("[LoadAsset] AssetBundle Load Failed - {0} / {1}", path, file);
            }

            rs = ResourceLoad<T>(path, file);

            if (null == rs && AppConfig.appConfigData.useBundleLoadLog)
            {
                Debug.LogErrorFormat("[LoadAsset] Load Failed - {0} / {1}", path, file);
            }
        }

        return rs;
    }

    /// <summary>
    /// 带路径参数加载-单一文件（初始化）
    /// </summary>
    public T LoadAssetInstance<T>(string path, string file) where T : UnityEngine.Object
    {
        T asset = LoadAsset<T>(path, file);
        if (null != asset)
        {
            // Returns a new instance of the loaded asset, or null when neither bundle nor
            // Resources had it.
            return GameObject.Instantiate(asset) as T;
        }
        return null;
    }

    /// <summary>
    /// 带路径参数加载-单一文件夹下的所有文件
    /// </summary>
    public T[] LoadAllAsset<T>(string path) where T : UnityEngine.Object
    {
        switch (mode)
        {
            // Editor mode always yields null. Patch mode yields null for an unregistered bundle,
            // without trying Resources.
            case BundleMode.editor: return null; //EditorOnly
            case BundleMode.resources: return ResourceLoadAll<T>(path);
            case BundleMode.patch:
                {
                    string bundleName = path.Replace("/", "_");
                    AssetBundle ab = null;

                    if (hashBundle.TryGetValue(bundleName.ToLower(), out ab))
                    {
                        T[] rs = ab.LoadAllAssets<T>();
                        return rs;
                    }
                }
                break;
        }
        return null;
    }


    public T ResourceLoad<T>(string path, string name) where T : UnityEngine.Object
    {
        // The path is relative to a Resources folder, for example "Sprite/Icons/coin".
        return Resources.Load<T>(string.Format("{0}/{1}", path, name));
    }

    public T[] ResourceLoadAll<T>(string path) where T : UnityEngine.Object
    {
        return Resources.LoadAll<T>(path);
    }
    #endregion
}
