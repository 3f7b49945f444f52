/*
 * Builds the gateway URL and JSON body for each request type and sends it to the collection
 * server. It can send a plain JSON POST through UniRx, or a multipart form post run as a coroutine
 * on UHMainManager. Every send path first calls init to refresh the API key, device id and session
 * id from UHDataManager, then MakeURL to choose the host and fill the URL format and JSON string.
 * Post and SetResponse share the singleton's lastUrl, lastForm and resendCount: a network error
 * reposts the failed form up to four more times, and after that the caller gets a FAIL response.
 * Every reply is stored through UHDataManager.SetResponse before the caller's delegate runs.
 * StartServiceCorutine instead hands the data to native Android or iOS code together with a timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;
using MelraRia;

namespace RaldaVo {

	public class UHNetwork {

		#region Attribute

		/// <summary>
		/// Created lazily on first read; assigning null makes the next read create a fresh instance
		/// with empty fields and a zero resend count.
		/// </summary>
		private static UHNetwork instance;
		public static UHNetwork Get {
			get {
				if (instance == null)
					instance = new UHNetwork ();
				return instance;
			}
			set {
				instance = value;
			}
		}

		/// <summary>
		/// Chooses the dev gateway host in MakeURL when true and the live host otherwise.
		/// </summary>
		public bool isDevMode = false;

		/// <summary>
		/// These three are overwritten by init before every send, so URLs always use the values
		/// UHDataManager holds at call time.
		/// </summary>
		private string api_key;
		private string deviceId;
		private string uuid;
		/// <summary>
		/// lastUrl and lastForm hold what the Post whose reply came last sent; SetResponse, called
		/// right after, reposts exactly these on a network error.
		/// </summary>
		private string lastUrl;
		private WWWForm lastForm;
		/// <summary>
		/// Counts the retries of the current failure chain; SetResponse resets it to 0 whenever it
		/// delivers a reply instead of retrying.
		/// </summary>
		private int resendCount = 0;

		/// <summary>
		/// The field names d and f match the multipart form field names used below, and the
		/// properties map readable names onto them.
		/// </summary>
		[System.Serializable]
		public class SessionCloseModel { 
			public string d;
			public string f;
			public string jsonData { get {return d; } set {d = value; } }
			public string gzipData { get {return f; } set {f = value; }}
		}

		public void init(){
			api_key = UHDataManager.Get.configSO.GetApiKey();
			deviceId = UHDataManager.Get.deviceInfo.device_Id;
			uuid = UHDataManager.Get.sessionInfo.session_Id;
		}

		/// <summary>
		/// The handler receives and returns T; SetResponse ignores the returned value.
		/// </summary>
		public delegate T UHNetworkDelegate<T> (T res);
		/// <summary>
		/// Sends the request JSON as the raw POST body. Failures are only logged: no retry happens
		/// and the delegate is not called, so handlers on this path run only when a reply arrives.
		/// </summary>
		public void Request<T>(UHRequest req, UHNetworkDelegate<T> dele){

			init ();

			Dictionary<string, string> headers = new Dictionary<string, string>();
			headers.Add("Content-Type", "application/json");
			headers.Add("Accept-Encoding", "identity");

			string jsonStr = "";
			// MakeURL fills jsonStr through ref; for types without a JSON case, jsonStr stays
			// empty.
			string url = MakeURL(req.RequestType, req, ref jsonStr);

			UHLog.Log ("[REQUEST] Normal");
			UHLog.Log ("[REQUEST]jsonStr = {0}", jsonStr);

			// A received reply goes to SetResponse without the error flag, so it is always parsed
			// as a normal response.
			IDisposable disposable = ObservableWWW.Post(url, Encoding.UTF8.GetBytes(jsonStr), headers).Subscribe(
				result =>{
					SetResponse<T>(result, dele, req.RequestType);
				},
				ex=>{
					Debug.LogError(ex);
				}
			);
		}

		/// <summary>
		/// Multipart form post: field "d" carries the request JSON and field "f" carries the
		/// compressed action string as session.dat.
		/// </summary>
		public IEnumerator Request<T>(UHRequest req, string afString, UHNetworkDelegate<T> dele) {

			init ();

			Dictionary<string, string> headers = new Dictionary<string, string>();
			headers.Add("Content-Type", "multipart/form-data");
			headers.Add("Accept-Encoding", "identity");

			string jsonStr = "";
			string url = MakeURL(req.RequestType, req, ref jsonStr);

			UHLog.Log ("[REQUEST] IEnumerator");
			UHLog.Log ("[REQUEST] afString = {0}",afString);
			UHLog.Log ("[REQUEST] jsonStr = {0}",jsonStr);

			WWWForm form = new WWWForm();
			form.AddField("d", jsonStr);
			// The action string is ASCII-encoded and passed through UHUtil.Compress before it is
			// attached.
			form.AddBinaryData("f", UHUtil.Compress( Encoding.ASCII.GetBytes(afString) ), "session.dat", "JSON-gzip");

			// Waits for the first attempt's Post to finish. Retries that SetResponse starts run as
			// separate coroutines and are not awaited here.
			yield return UHMainManager.Get.StartCoroutine( Post(url, form, dele, req.RequestType ) );
		}

		/// <summary>
		/// Sends nothing from here. On Android it passes the URL, JSON and compressed bytes to the
		/// native connector and starts its timer. On iOS it passes the uncompressed afString. On
		/// other platforms it does nothing, and dele is never called on any platform.
		/// </summary>
		public IEnumerator StartServiceCorutine<T>(UHRequest req, string afString, UHNetworkDelegate<T> dele) {

			init ();

			string jsonStr = "";
			string url = MakeURL(req.RequestType, req, ref jsonStr);

			UHLog.Log ("[SERVICE] URL = {0}",url);
			UHLog.Log ("[SERVICE] jsonStr = {0}",jsonStr);
			UHLog.Log ("[SERVICE] afString = {0}",afString);

			if (Application.platform == RuntimePlatform.Android) {
				
				UHAndroidConnector.Get.SetActionData (url, jsonStr, UHUtil.Compress (Encoding.ASCII.GetBytes (afString)));
				UHAndroidConnector.Get.InitTimer ();

			} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				UHMainManager.Get.setSetDataIOS (url, jsonStr, afString);
				UHMainManager.Get.setTimerIOS ();

			}

			// A single yield makes this a valid coroutine that ends on the next frame.
			yield return null;
		}

		/// <summary>
		/// Builds the same form as the multipart Request overload, without logging. The
		/// session-close resend paths use it.
		/// </summary>
		public IEnumerator RequestCorutine<T>(UHRequest req, string afString, UHNetworkDelegate<T> dele) {

			init ();

			Dictionary<string, string> headers = new Dictionary<string, string>();
			headers.Add("Content-Type", "multipart/form-data");
			headers.Add("Accept-Encoding", "identity");

			string jsonStr = "";
			string url = MakeURL(req.RequestType, req, ref jsonStr);

			WWWForm form = new WWWForm();
			form.AddField("d", jsonStr);
			form.AddBinaryData("f", UHUtil.Compress( Encoding.ASCII.GetBytes(afString) ), "session.dat", "JSON-gzip");

			yield return UHMainManager.Get.StartCoroutine( Post(url, form, dele, req.RequestType ) );
			yield return null;
		}

		/// <summary>
		/// Uploads an image file as multipart "image/jpg". If the file is missing, the coroutine
		/// ends after one frame without calling dele, so the response handler and its follow-up
		/// work never run.
		/// </summary>
		public IEnumerator RequestCorutine_ScreenShot<T>(UHRequest req, string filePath, string fileName, UHNetworkDelegate<T> dele) {

			if (File.Exists (filePath)) {

				init ();

				Dictionary<string, string> headers = new Dictionary<string, string>();
				headers.Add("Content-Type", "multipart/form-data");
				headers.Add("Accept-Encoding", "identity");

				string jsonStr = "";
				string url = MakeURL(req.RequestType, req, ref jsonStr);

				// Reads the whole file into memory before the form is built.
				byte[] bytes = File.ReadAllBytes(filePath);

				WWWForm form = new WWWForm();
				form.AddField("d", jsonStr);
				form.AddBinaryData("f", bytes, fileName, "image/jpg");

				UHLog.Log ("[REQUEST] URL = {0}",url);
				UHLog.Log ("[REQUEST] filePath = {0}",filePath);
				UHLog.Log ("[REQUEST] jsonStr = {0}",jsonStr);
				UHLog.Log ("[REQUEST] bytes = {0}",bytes.Length);

				yield return UHMainManager.Get.StartCoroutine( Post(url, form, dele, req.RequestType ) );

			} else {
				yield return null;
			}
		}

		/// <summary>
		/// Waits before every attempt, including retries: 0.2 s for object image uploads and 1 s
		/// otherwise. Only isNetworkError counts as a failure. An HTTP error status still has its
		/// body parsed as a normal reply.
		/// </summary>
		public IEnumerator Post<T>(string url, WWWForm form, UHNetworkDelegate<T> dele, REQEST_TYPE requestType){
			UHLog.Log ("[POST] Resend count = {0}",resendCount);

			float delay = requestType == REQEST_TYPE.OBJECT_INFO_UPLOAD ? 0.2f : 1.0f;
			yield return new WaitForSeconds (delay);

			UnityWebRequest www = UnityWebRequest.Post(url, form);
			// A buffer handler is needed so that downloadHandler.text holds the reply body.
			www.downloadHandler = new DownloadHandlerBuffer ();
			yield return www.SendWebRequest ();

			lastUrl = url;
			lastForm = form;

			bool isError = false;
			isError = www.isNetworkError;
			if (isError) {
				Debug.LogError (www.error);
				SetResponse<T>(www.error, dele, requestType, isError);
			} else {
				UHLog.Log (www.downloadHandler.text);
				SetResponse<T>(www.downloadHandler.text, dele, requestType);
			}
			www.Dispose ();

			yield return null;
		}

		/// <summary>
		/// Retry trace: the first error sees resendCount 0, raises it to 1 and reposts. Errors seen
		/// at counts 0 to 3 repost, giving five attempts in all. The fifth error sees 4, resets the
		/// count and delivers FAIL.
		/// </summary>
		private void SetResponse<T>(string result, UHNetworkDelegate<T> dele, REQEST_TYPE requestType, bool isError = false){

			if (isError && resendCount < 4) {

				resendCount++;
				// The repost is a new coroutine, so the coroutine that started the chain has
				// already finished.
				UHMainManager.Get.StartCoroutine( Post(lastUrl, lastForm, dele, requestType ) );

			} else {

				// Reset before delivering, so the next request starts with the full set of
				// retries.
				resendCount = 0;

				if (isError) {
					UHResponse res = (UHResponse)Activator.CreateInstance (typeof(T));
					res.status = "FAIL";
					res.serverTime = 0;
					UHDataManager.Get.SetResponse (res);
					// The FAIL object is a plain UHResponse, so the conversion returns it
					// unchanged when T is UHResponse.
					dele ((T)Convert.ChangeType (res, typeof(T)));
				} else {
					UHLog.Log ("[Response] Type = {0}, Result = {1}", requestType, result);

					// Parses the reply text into T. If T does not derive from UHResponse, the "as"
					// cast below stores null.
					T res = UHUtil.ConvertToObject<T> (result.ToString ());

					UHDataManager.Get.SetResponse (res as UHResponse);
					dele (res);
				}
			}
		}

		#endregion


		/// <summary>
		/// Session open and close formats (and the upload by session) take host, api_key, deviceId
		/// and uuid, the referrer tracking host, api_key and deviceId, and the list, download and
		/// upload formats host and api_key. The scroll-view upload and the link types return their
		/// format constant unformatted. The types without a request JSON leave jsonStr unchanged.
		/// If req is not the subclass matching type, the "as" cast gives null and the GetJsonString
		/// call throws. An unknown type returns an empty URL.
		/// </summary>
		public string MakeURL(REQEST_TYPE type, UHRequest req, ref string jsonStr){

			string url="";
			string host = isDevMode ? UHNetCommon.UHGatewayHost_DEV : UHNetCommon.UHGatewayHost_LIVE;

			UHLog.Log ("[MakeURL] REQEST_TYPE = {0}", type);

			switch ( type ) {
			case REQEST_TYPE.SESSION_OPEN:
				SessionOpenReq sess = req as SessionOpenReq;
				url = string.Format(UHNetCommon.URLFormat_Session_Open, host, api_key, deviceId, uuid);
				jsonStr = sess.GetJsonString ();
				return url;
			case REQEST_TYPE.SESSION_CLOSE:
				SessionCloseReq req_sessClose = req as SessionCloseReq;
				url = string.Format(UHNetCommon.URLFormat_Session_Close, host, api_key, deviceId, uuid);
				jsonStr = req_sessClose.GetJsonString ();
				return url;
			case REQEST_TYPE.GET_SCREENSHOT_LIST:
				GetScreenshotListReq req_screenlist = req as GetScreenshotListReq;
				url = string.Format(UHNetCommon.URLFormat_ScreenshotList, host, api_key);
				jsonStr = req_screenlist.GetJsonString ();
				return url;
			case REQEST_TYPE.SCREENSHOT_UPLOAD:
				SendScreenShotReq req_send_ss = req as SendScreenShotReq;
				url = string.Format(UHNetCommon.URLFormat_Screenshot_Upload, host, api_key);
				jsonStr = req_send_ss.GetJsonString ();
				return url;
			case REQEST_TYPE.OBJECT_INFO_UPLOAD:
				SendObjectImageReq req_send_oimg = req as SendObjectImageReq;
				url = string.Format(UHNetCommon.URLFormat_ObjectInfo_Upload, host, api_key);
				jsonStr = req_send_oimg.GetJsonString ();
				return url;
			case REQEST_TYPE.SCREENSHOT_DOWNLOAD:
				url = string.Format(UHNetCommon.URLFormat_Screenshot_Download, host, api_key);
				return url;
			case REQEST_TYPE.APPICON_UPLOAD:
				url = string.Format(UHNetCommon.URLFormat_AppIcon_Upload, host, api_key);
				return url;
			case REQEST_TYPE.SCREENSHOT_UPLOAD_BY_SESSION:
				url = string.Format(UHNetCommon.URLFormat_Screenshot_Upload_bySession, host, api_key, deviceId, uuid);
				return url;
			case REQEST_TYPE.SCREENSHOT_UPLOAD_BY_SCROLLVIEW:
				url = UHNetCommon.URLFormat_Screenshot_Upload_byScrollView;
				return url;
			case REQEST_TYPE.REFERRER_TRACKING:
				url = string.Format(UHNetCommon.URLFormat_Referrer_Tracking, host, api_key, deviceId);
				return url;
			case REQEST_TYPE.LINK_FORWARDING:
				url = UHNetCommon.URLFormat_Link_Forwarding;
				return url;
			case REQEST_TYPE.LINK_PING:
				url = UHNetCommon.URLFormat_Link_Ping;
				return url;
			}
			return "";
		}
	}
}
