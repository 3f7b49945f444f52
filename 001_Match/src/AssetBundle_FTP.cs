/*
 * Downloads patch assets over FTP one file at a time. Execute fetches the patch list with the
 * downloader's credentials and hands it to AssetManager. Next then walks that list by index: each
 * step starts a DownloadAsset coroutine on the downloader, and each coroutine calls Next again
 * once its file is written or skipped. Completion is reported through AssetManager.delComplete,
 * both when the list is empty and after the last entry.
 */
using System;
using System.Net;
using System.Collections;
using System.IO;
using UnityEngine;

public class AssetBundle_FTP : IAssetDownProtocol
{
    AssetDownloader downloader;

    /// <summary>
    /// Index into the patch list of the file being downloaded. It starts at -1 so that the first
    /// Next moves it to 0.
    /// </summary>
    int currIndex;

    public AssetBundle_FTP(AssetDownloader loader)
    {
        downloader = loader;
        currIndex = -1;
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

    public System.Action<System.Action, string> onDownLoadAgreementPopup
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
    /// The state argument isn't read. Every call fetches the patch list and, if it has any entries,
    /// continues the download chain from wherever currIndex stands.
    /// </summary>
    public void Execute(PatchState state)
    {
        if (AnalisysPatchList())
        {
            Next();
        }
        else
        {
            Singleton<AssetManager>.Inst.delComplete();
        }
    }

    /// <summary>
    /// Fetches the serverConfig resource and feeds it through the same ReadPatchList parser. Its
    /// result is therefore whether AssetManager's patch list has entries afterwards.
    /// </summary>
    public bool AnalisysServerConfig()
    {
        string ftpURL = downloader.GetURL(false, downloader.serverConfig);

        FtpWebResponse response = GetFTPWebResponse(ftpURL);

        if (response == null)
            return false;

        var stream = response.GetResponseStream();


        if (null != stream)
        {
            StreamReader reader = new StreamReader(stream);
            Singleton<AssetManager>.Inst.ReadPatchList(reader);
            reader.Close();
        }

        return Singleton<AssetManager>.Inst.patchData.patchList.Count > 0;
    }

    public bool AnalisysPatchList()
    {
        string ftpURL = downloader.GetURL(false, downloader.patchFile);

        FtpWebResponse response = GetFTPWebResponse(ftpURL);

        // A null response means the URL didn't produce an FtpWebRequest. Transfer failures come as
        // exceptions from GetResponse instead.
        if (response == null)
            return false;

        var stream = response.GetResponseStream();


        if (null != stream)
        {
            StreamReader reader = new StreamReader(stream);
            Singleton<AssetManager>.Inst.ReadPatchList(reader);
            reader.Close();
        }

        return Singleton<AssetManager>.Inst.patchData.patchList.Count > 0;
    }

    /// <summary>
    /// WebRequest.Create picks the request type from the URL scheme, so a non-ftp URL fails the
    /// cast and returns null. Requests use the downloader's account as credentials.
    /// </summary>
    private FtpWebResponse GetFTPWebResponse(string URL)
    {
        var ftpWebRequest = System.Net.WebRequest.Create(URL) as FtpWebRequest;

        if (ftpWebRequest == null)
            return null;

        ftpWebRequest.Method = WebRequestMethods.Ftp.DownloadFile;
        ftpWebRequest.Credentials = downloader.account;

        return ftpWebRequest.GetResponse() as FtpWebResponse;
    }

    public IEnumerator DownloadAsset()
    {
        AssetBundlePatchData currData = Singleton<AssetManager>.Inst.patchData.Get(currIndex);

        // A file name that resolves outside persistentDataPath is skipped without downloading, but
        // the chain still advances to the next entry.
        string localPath = GetLocalPath(currData.fileName);
        if (localPath == null)
        {
            Next();
            yield break;
        }

        FtpWebResponse respone = GetFTPWebResponse(currData.url);

        Stream ftpStream = respone.GetResponseStream();

        Stream ftpFileStream = null;
        try
        {
            // File.Create truncates any existing file at that path, so a repeated run overwrites
            // earlier downloads.
            ftpFileStream = System.IO.File.Create(localPath);

            byte[] buf = new byte[1024 * 10];
            int read = 0;


            // Yielding once per 10 KB chunk spreads the copy over frames. It also caps throughput
            // at one chunk per frame, for example about 600 KB per second at 60 frames per second.
            yield return null;

            while ((read = ftpStream.Read(buf, 0, buf.Length)) > 0)
            {
                ftpFileStream.Write(buf, 0, read);

                yield return null;
            }
        }
        finally
        {
            // Closes both streams after the copy completes or throws.
            if (ftpFileStream != null)
                ftpFileStream.Close();
            ftpStream.Close();
        }

        // Next is reached only after the copy loop ends normally. An exception in the loop ends
        // this coroutine without advancing.
        Next();
    }



    /// <summary>
    /// Resolves fileName against persistentDataPath and returns null when the result leaves that
    /// folder. With base /data/app, "sub/a.bundle" gives /data/app/sub/a.bundle, while "../x"
    /// resolves to /data/x and is rejected. The prefix keeps a trailing separator so that a sibling
    /// such as /data/app2 fails the StartsWith check.
    /// </summary>
    private static string GetLocalPath(string fileName)
    {
        string basePath = Path.GetFullPath(Application.persistentDataPath);
        string prefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? basePath : basePath + Path.DirectorySeparatorChar;
        string fullPath = Path.GetFullPath(Path.Combine(basePath, fileName));
        if (!fullPath.StartsWith(prefix, StringComparison.Ordinal))
            return null;
        return fullPath;
    }

    public void Next()
    {
        // Incrementing before the bound check means an empty list goes straight to delComplete. A
        // list of 3 starts downloads for indices 0, 1 and 2, then completes when the index reaches
        // 3.
        currIndex = currIndex + 1;

        if (Singleton<AssetManager>.Inst.patchData.patchList.Count > currIndex)
        {
            downloader.StartCoroutine(DownloadAsset());
        }
        else
        {
            Singleton<AssetManager>.Inst.delComplete();
        }
    }

    /// <summary>
    /// Returns true as soon as one check passes. Of the three checks, only Verify_LocalFile can
    /// return true.
    /// </summary>
    bool Verify(string file)
    {
        if (Verify_LocalFile(file))
            return true;
        if (Verify_CRC(file))
            return true;
        if (Verify_Filesize(file))
            return true;

        return false;
    }

    bool Verify_LocalFile(string file)
    {
        // True whenever a file of that name exists under persistentDataPath, whatever its contents
        // or size.
        string path = string.Format("{0}/{1}", Application.persistentDataPath, file);
        if (System.IO.File.Exists(path))
            return true;

        return false;
    }

    bool Verify_CRC(string file)
    {
        return false;
    }

    bool Verify_Filesize(string file)
    {
        return false;
    }

    /// <summary>
    /// Each of these relays calls the matching public callback only when one is assigned, so unset
    /// callbacks are ignored.
    /// </summary>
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
