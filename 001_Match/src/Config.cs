/*
 * Holds process-wide settings in static properties: defaults come from the static constructor, and
 * each On* method overwrites one value and logs the old and new values. The data path and the
 * asset bundle directory are tied together, so changing the path also recomputes the directory.
 * The server settings are parsed from JSON, taken either from a bundled resource or from a string
 * the caller passes, and are cached in serverConfig.
 */
using System.IO;
using UnityEngine;

public static class Config
{
    static Config()
    {
        project = ProjectType.NON;

        // The default data path is Unity's persistent data path, and the bundle directory is
        // derived from it; both are replaced only through OnDataPath.
        dataPath = Application.persistentDataPath;
        assetBundleDir = Path.Combine(dataPath, "AssetBundle");

        isSecurity = false;
        isPatchMode = false;
        isWithoutDH = false;

        gameMaxInning = 12;
    }

    // 로컬에서 실행되는 값
    public enum ProjectType
    {
        NON,
        MLB,
        KBO,
        NPB,
        CPBL,
    }

    // ProjectType
    public static ProjectType project { get; private set; }
    public static bool isMLB { get { return (project == ProjectType.MLB); } }
    public static bool isKBO { get { return (project == ProjectType.KBO); } }
    public static bool isNPB { get { return (project == ProjectType.NPB); } }
    public static bool isCPBL { get { return (project == ProjectType.CPBL); } }

    // 로컬에서 실행되는 값 END

    // Launcher에서 셋팅되는 값
    public static string dataPath { get; private set; }
    public static string assetBundleDir { get; private set; }
    public static bool isSecurity { get; private set; }
    public static bool isPatchMode { get; private set; }
    public static bool isWithoutDH { get; private set; }
    public static int gameMaxInning { get; private set; }
	// Launcher에서 셋팅되는 값 END

    public static void OnProjectType(ProjectType type)
    {
        LOG("ProjectType : '{0}' > '{1}'", project, type);
        project = type;
    }

    /// <summary>
    /// Rebuilds assetBundleDir from the new path, so both values stay consistent: for example, path
    /// "/data" gives "/data/AssetBundle".
    /// </summary>
    public static void OnDataPath(string path)
    {
        LOG("DataPath : '{0}' > '{1}'", dataPath, path);
        dataPath = path;
        assetBundleDir = Path.Combine(dataPath, "AssetBundle");
    }

    public static void OnSecurity(bool value)
    {
        LOG("Security : {0} > {1}", isSecurity, value);
        isSecurity = value;
    }

    public static void OnPatchMode(bool value)
    {
        LOG("PatchMode : {0} > {1}", isPatchMode, value);
        isPatchMode = value;
    }

    public static void OnWithoutDH(bool value)
    {
        LOG("WithoutDH : {0} > {1}", isWithoutDH, value);
        isWithoutDH = value;
    }

    public static void OnGameMaxInning(int value)
    {
        LOG("GameMaxInning : {0} > {1}", gameMaxInning, value);
        gameMaxInning = value;
    }

    private static void LOG(string format, params object[] args)
    {
        // The caller's format is inserted as plain text, so its own placeholders such as {0}
        // survive and are filled by LogFormat with args.
        format = string.Format("[CONFIG] {0}", format);
        Debug.LogFormat(format, args);
    }

    public static ServerConfig serverConfig { get; private set; }
    public static ServerConfig LoadServerConfig()
    {
        // Looks up a TextAsset named server_config under a Resources folder. When it is missing,
        // the method logs an error and returns null, and any serverConfig loaded earlier stays
        // unchanged.
        var textAsset = Resources.Load<TextAsset>("server_config");
        if (textAsset == null)
        {
            Debug.LogErrorFormat("[LOCAL RESOURCE] Error : Failed to server_config.json");
            return null;
        }

        serverConfig = JsonLoader.Load<ServerConfig>(textAsset.text);
        return serverConfig;
    }

    /// <summary>
    /// Overload for JSON text supplied by the caller; it replaces the cached serverConfig in the
    /// same way as the resource-based loader.
    /// </summary>
    public static ServerConfig LoadServerConfig(string json)
    {
        serverConfig = JsonLoader.Load<ServerConfig>(json);
        LOG("Server: {0} > {1}", isPatchMode, serverConfig.selectedConfig);
        return serverConfig;
    }



}
