/*
 * Runs a bounded pool of concurrent asset-bundle downloads. Request starts a UnityWebRequest for a
 * patch entry only while fewer than length requests are in flight. Update refreshes each request's
 * bytes received since the last call. PostUpdate reports finished requests through onComplete,
 * counts completions and network errors, and drops them from the pool. Each frame, callers run
 * Update before PostUpdate; Initialize resets the counters and the list.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.Networking;

public class DownloadRequestManager
{
    /// <summary>
    /// Pairs a patch entry with its web request and tracks the bytes received between two Update
    /// calls.
    /// </summary>
    public class RequestObject
    {
        public readonly AssetBundlePatchData patchData;
        public readonly UnityWebRequest uwr;
        public UInt64 downLoadSize {get; private set;}
        private UInt64 prevDownLoadSize;

        public RequestObject(AssetBundlePatchData patchData, UnityWebRequest uwr){
            this.patchData = patchData;
            this.uwr = uwr;
        }

        public void Update() {
            UInt64 currDownLoadSize = uwr.downloadedBytes;
            // downLoadSize is a delta rather than a total: with 5000 bytes at the previous call
            // and 8000 now, it becomes 3000.
            downLoadSize = currDownLoadSize - prevDownLoadSize;
            prevDownLoadSize = currDownLoadSize;
        }
    }
    public readonly int length;
    public int completeCount {get; private set;}
    public int errorCount {get; private set;}
    public List<RequestObject> requests {get; private set;}
    public bool isFull{
        // A missing list also counts as full, so Request then starts nothing.
        get { return requests == null || length <= requests.Count; }
    }
    
    public Action<UnityWebRequest, AssetBundlePatchData> onComplete;

    public DownloadRequestManager(int length, Action<UnityWebRequest, AssetBundlePatchData> onComplete = null) {
        this.length = length;
        requests = new List<RequestObject>();
        this.onComplete = onComplete;
    }

    public void Initialize(){
        completeCount = 0;
        errorCount = 0;
        requests.Clear();
    }

    public bool Request(AssetBundlePatchData patchData) {
        if (!isFull) {
            // Passing the hash and CRC lets Unity's bundle cache and checksum check apply to the
            // download.
            UnityWebRequest uwr = UnityWebRequestAssetBundle.GetAssetBundle(patchData.url, patchData.hash, patchData.crc);
            uwr.SendWebRequest();
            requests.Add(new RequestObject(patchData, uwr));

            return true;
        }

        return false;
    }

    public void Update() {
        // Walks backwards to match PostUpdate, which removes entries during its walk.
        for (int i = requests.Count - 1; 0 <= i; --i) {
            requests[i].Update();
        }
    }

    public void PostUpdate() {
        // The backward walk lets Remove drop entry i without skipping the entry that would shift
        // into its place.
        for (int i = requests.Count - 1; 0 <= i; --i) {
            if (requests[i].uwr.isDone) {
                // The callback runs while the request is still listed, before the counters change.
                if (onComplete != null) {
                    onComplete(requests[i].uwr, requests[i].patchData);
                }

                ++completeCount;
                
                // A network error is counted in errorCount and also in completeCount.
                if (requests[i].uwr.isNetworkError) {
                    ++errorCount;
                }

                requests.Remove(requests[i]);
            }
        }
    }
}
