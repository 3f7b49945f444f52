// Stand-in for UniRx: ObservableWWW.Post, a real HTTP POST (through the engine stand-in's UnityWebRequest) whose reply text is pushed once it arrives.
using System;
using System.Collections.Generic;
using UnityEngine.Networking;
using UnityEngine.StandIn;

namespace UniRx
{
	public static class ObservableWWW
	{
		// Each Subscribe sends the request; the reply is handed over in the frame loop, an error reply (or none) goes to OnError; Dispose aborts.
		public static IObservable<string> Post(string url, byte[] postData, Dictionary<string, string> headers)
		{
			return new AnonymousObservable<string>(observer =>
			{
				UnityWebRequest request = new UnityWebRequest(url, "POST", new DownloadHandlerBuffer(), new UploadHandlerRaw(postData));
				if (headers != null) foreach (KeyValuePair<string, string> h in headers) request.SetRequestHeader(h.Key, h.Value);
				request.SendWebRequest();
				Action poll = null;
				Subscription subscription = new Subscription(() => { Host.onEngineUpdate -= poll; request.Dispose(); });
				poll = () =>
				{
					if (!request.isDone) return;
					Host.onEngineUpdate -= poll;
					string text = request.downloadHandler.text;
					if (request.result != UnityWebRequest.Result.Success) observer.OnError(new Exception(url + ": " + request.error + (string.IsNullOrEmpty(text) ? "" : " " + text)));
					else { observer.OnNext(text); observer.OnCompleted(); }
					subscription.Dispose();
				};
				Host.onEngineUpdate += poll;
				return subscription;
			});
		}
	}
}
