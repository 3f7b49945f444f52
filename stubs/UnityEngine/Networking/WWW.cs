// Unity engine stand-in: UnityEngine.WWW and WWWForm, real HTTP and file:// (plain replacement; the engine is not rebuilt here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using UnityEngine.Networking;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly Transfer transfer;
		AssetBundle bundle;

		public string url { get; }

		public WWW(string url) { this.url = url; transfer = Transfer.Start(url, "GET", null, null, null, 0); }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
		public WWW(string url, byte[] postData) : this(url, postData, new Dictionary<string, string>()) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			string type = headers != null && headers.TryGetValue("Content-Type", out string t) ? t : "application/x-www-form-urlencoded";
			transfer = Transfer.Start(url, postData == null ? "GET" : "POST", postData, type, headers?.Where(h => !h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)), 0);
		}

		public override bool keepWaiting { get { return !isDone; } }
		public bool isDone { get { return transfer.isDone; } }
		public float progress { get { return transfer.progress; } }
		public int bytesDownloaded { get { return (int)transfer.receivedBytes; } }

		// null while running and on success; the reason, or the HTTP status line, on failure.
		public string error
		{
			get
			{
				if (!isDone) return null;
				if (transfer.networkError) return transfer.error;
				return transfer.code >= 400 ? transfer.code + " " + transfer.reason : null;
			}
		}
		public byte[] bytes { get { return isDone ? transfer.body : new byte[0]; } }
		public string text
		{
			get
			{
				byte[] data = bytes;
				int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
				// The body is always decoded as UTF-8, whatever charset the response's
				// Content-Type names, while Unity decodes by that charset and falls back to UTF-8
				// only when none is given.
				return Encoding.UTF8.GetString(data, skip, data.Length - skip);
			}
		}
		public Dictionary<string, string> responseHeaders { get { return isDone ? transfer.headers : new Dictionary<string, string>(); } }
		public AssetBundle assetBundle
		{
			get
			{
				if (bundle == null && isDone && error == null) bundle = AssetBundle.Open(transfer.body, Caching.BundleName(url), out _);
				return bundle;
			}
		}

		public void Dispose() { if (!transfer.isDone) transfer.Abort(); }
	}

	public class WWWForm
	{
		readonly List<(string name, byte[] value, string fileName, string mimeType)> fields = new List<(string, byte[], string, string)>();
		readonly string boundary = "standin" + Guid.NewGuid().ToString("N");
		bool multipart;

		public void AddField(string fieldName, string value) { fields.Add((fieldName, Encoding.UTF8.GetBytes(value ?? ""), null, null)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName = null, string mimeType = null)
		{
			multipart = true;
			fields.Add((fieldName, contents ?? new byte[0], fileName ?? fieldName + ".dat", mimeType ?? "application/octet-stream"));
		}

		public Dictionary<string, string> headers
		{
			get
			{
				string type = multipart ? "multipart/form-data; boundary=" + boundary : "application/x-www-form-urlencoded";
				return new Dictionary<string, string> { { "Content-Type", type } };
			}
		}

		// url-encoded name=value pairs, or multipart/form-data once binary data has been added.
		public byte[] data
		{
			get
			{
				MemoryStream body = new MemoryStream();
				void Write(string s) { byte[] b = Encoding.UTF8.GetBytes(s); body.Write(b, 0, b.Length); }
				if (!multipart)
				{
					Write(string.Join("&", fields.Select(f => WebUtility.UrlEncode(f.name) + "=" + WebUtility.UrlEncode(Encoding.UTF8.GetString(f.value)))));
					return body.ToArray();
				}
				foreach ((string name, byte[] value, string fileName, string mimeType) f in fields)
				{
					Write("--" + boundary + "\r\n");
					if (f.fileName == null) Write("Content-Type: text/plain; charset=\"utf-8\"\r\nContent-disposition: form-data; name=\"" + f.name + "\"\r\n\r\n");
					else Write("Content-Type: " + f.mimeType + "\r\nContent-disposition: form-data; name=\"" + f.name + "\"; filename=\"" + f.fileName + "\"\r\n\r\n");
					body.Write(f.value, 0, f.value.Length);
					Write("\r\n");
				}
				Write("--" + boundary + "--\r\n");
				return body.ToArray();
			}
		}
	}
}
