// Unity engine stand-in: UnityEngine.Networking.UnityWebRequest and its async operation, real HTTP and file:// (plain replacement; the engine is not rebuilt here).
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.Networking
{
	public class UnityWebRequest : IDisposable
	{
		public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

		readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		Dictionary<string, string> responseHeaders;
		Transfer transfer;
		UnityWebRequestAsyncOperation operation;
		bool finished;

		public string url { get; set; }
		public string method { get; set; }
		public int timeout { get; set; }
		public DownloadHandler downloadHandler { get; set; }
		public UploadHandler uploadHandler { get; set; }
		public long responseCode { get; private set; }
		public string error { get; private set; }
		public Result result { get; private set; }
		public bool isNetworkError { get { return isDone && result == Result.ConnectionError; } }
		public bool isHttpError { get { return isDone && result == Result.ProtocolError; } }
		public ulong downloadedBytes { get { return finished ? (ulong)transfer.body.Length : transfer == null ? 0UL : (ulong)transfer.receivedBytes; } }
		public float downloadProgress { get { return isDone ? 1f : transfer == null ? 0f : transfer.progress; } }

		public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
		public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler) : this(url, method)
		{
			this.downloadHandler = downloadHandler;
			this.uploadHandler = uploadHandler;
		}

		public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, "GET", new DownloadHandlerBuffer(), null); }
		public static UnityWebRequest Head(string uri) { return new UnityWebRequest(uri, "HEAD"); }
		public static UnityWebRequest Put(string uri, byte[] bodyData) { return new UnityWebRequest(uri, "PUT", new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData)); }
		public static UnityWebRequest Put(string uri, string bodyData) { return Put(uri, Encoding.UTF8.GetBytes(bodyData)); }
		public static UnityWebRequest Post(string uri, string postData)
		{
			UploadHandlerRaw upload = new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData ?? "")) { contentType = "application/x-www-form-urlencoded" };
			return new UnityWebRequest(uri, "POST", new DownloadHandlerBuffer(), upload);
		}
		public static UnityWebRequest Post(string uri, WWWForm formData)
		{
			UploadHandlerRaw upload = new UploadHandlerRaw(formData.data) { contentType = formData.headers["Content-Type"] };
			return new UnityWebRequest(uri, "POST", new DownloadHandlerBuffer(), upload);
		}

		public void SetRequestHeader(string name, string value) { requestHeaders[name] = value; }
		public string GetResponseHeader(string name) { return responseHeaders != null && responseHeaders.TryGetValue(name, out string v) ? v : null; }
		public Dictionary<string, string> GetResponseHeaders() { return responseHeaders; }

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			if (operation != null) throw new InvalidOperationException("UnityWebRequest has already been sent; its request cannot be sent again.");
			operation = new UnityWebRequestAsyncOperation(this);
			string cached = (downloadHandler as DownloadHandlerAssetBundle)?.CachedFile();
			if (cached != null) transfer = Transfer.FromFile(cached);
			else
			{
				string type = uploadHandler?.contentType;
				if (type == null && uploadHandler != null && !requestHeaders.ContainsKey("Content-Type")) type = "application/octet-stream";
				transfer = Transfer.Start(url, method, uploadHandler?.data, type, requestHeaders, timeout);
			}
			WebPump.Add(this);
			return operation;
		}

		// Done once the transfer ended and its reply has been handed over on the main thread (the frame's pump, or whoever asks first).
		public bool isDone
		{
			get
			{
				if (!finished && transfer != null && transfer.isDone) Finish();
				return finished;
			}
		}

		void Finish()
		{
			finished = true;
			WebPump.Remove(this);
			responseCode = transfer.code;
			responseHeaders = transfer.headers;
			if (transfer.networkError) { error = transfer.error; result = Result.ConnectionError; }
			else if (responseCode >= 400) { error = "HTTP/1.1 " + responseCode + " " + transfer.reason; result = Result.ProtocolError; }
			else result = Result.Success;
			if (downloadHandler != null && !transfer.networkError)
			{
				string failed = downloadHandler.Receive(transfer.body, result == Result.Success);
				if (failed != null && result == Result.Success) { error = failed; result = Result.DataProcessingError; }
			}
			if (uploadHandler != null) uploadHandler.progress = 1f;
			operation.Complete();
		}

		public void Abort() { if (transfer != null && !finished) transfer.Abort(); }

		public void Dispose()
		{
			Abort();
			WebPump.Remove(this);
			downloadHandler?.Dispose();
			uploadHandler?.Dispose();
		}
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		public UnityWebRequest webRequest { get; }
		internal UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; }
	}
}
