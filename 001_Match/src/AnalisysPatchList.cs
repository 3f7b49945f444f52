/*
 * Fetches the server config and then the patch list, in that order, from URLs built by the
 * downloader. Each response is handed to the AssetManager singleton as UTF-8 text. Enter runs the
 * work as a coroutine on the downloader. onFinish fires only when both requests succeed. If either
 * request reports an error, the coroutine stops without calling onFinish, so the next step never
 * starts.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using UnityEngine;

public class AnalisysPatchList : AssetBundlePatchState
{
    public AnalisysPatchList(AssetDownloader downloader, Action onFinish)
    {
        this.downloader = downloader;
        this.onFinish = onFinish;
    }

    public override void Enter()
    {
        downloader.StartCoroutine(Analisys());
    }
    public override void Exit()
    {
    }

    public IEnumerator Analisys()
    {
        // WWW completes when yielded, and error stays null on success.
        WWW www = new WWW(downloader.GetURL(false, downloader.serverConfig, string.Empty));
        yield return www;
        if (www.error != null)
        {
            www.Dispose();
            yield break;
        }
        ReadServerConfig(www);
        www.Dispose();
        yield return null;

        // Requested only after the server config has been read, one frame later.
        www = new WWW(downloader.GetURL(false,downloader.patchFile,string.Empty));
        yield return www;
        if (www.error != null)
        {
            www.Dispose();
            yield break;
        }
        ReadPatchList(www);
        www.Dispose();

        if (onFinish != null)
        {
            onFinish();
        }
    }

    public void ReadServerConfig(WWW www)
    {
        // Wraps the response bytes in a stream so AssetManager can read them through a
        // StreamReader. The reader and stream are released once that call returns.
        System.IO.MemoryStream ms = new System.IO.MemoryStream(www.bytes);
        if (ms != null)
        {
            StreamReader sr = new StreamReader(ms, Encoding.UTF8);
            if (sr != null)
            {
                Singleton<AssetManager>.Inst.ReadServerConfig(sr);
            }
            sr.Dispose();
            sr.Close();
        }
        ms.Dispose();
        ms.Close();
    }

    public void ReadPatchList(WWW www)
    {
        System.IO.MemoryStream ms = new System.IO.MemoryStream(www.bytes);
        if (ms != null)
        {
            StreamReader sr = new StreamReader(ms, Encoding.UTF8);
            if (sr != null)
            {
                Singleton<AssetManager>.Inst.ReadPatchList(sr);
            }
            sr.Dispose();
            sr.Close();
        }
        ms.Dispose();
        ms.Close();
    }
}
