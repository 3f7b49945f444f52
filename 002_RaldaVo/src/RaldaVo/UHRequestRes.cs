/*
 * Defines the data classes for request bodies and server replies. Each request subclass sets
 * RequestType in its constructor, and UHNetwork.MakeURL uses it to choose the URL and the cast.
 * The short public fields hold the data, and the properties only read and write them. When no user
 * info is passed, session open and close fill it from a stored XML file. ReqTask subclasses pair
 * an upload request with its file path and name for the image queue, and all replies carry
 * serverTime and the status string that handlers compare with "OK".
 */
using System;
using UnityEngine;
using UniRx;
using UnityEngine.Networking;

namespace RaldaVo {
	[System.Serializable]
	public class UHRequest {
		/// <summary>
		/// NonSerialized, so serialized copies of a request, such as resend backups, lose it, and
		/// ResendData sets it again.
		/// </summary>
		[System.NonSerialized]
		public REQEST_TYPE RequestType;
	}

	#region Requests

	public class SessionOpenReq : UHRequest {

		public DevieceInfoModel d;
		public AppInfo a;
		public SessionInfo s;
		public TelephoneInfo t;
		public UserInfo u;

		public DevieceInfoModel DeviceInfo { get {return d; } set {d = value; } }
		public AppInfo AppInfo { get {return a; } set {a = value; } }
		public SessionInfo SessionInfo { get {return s; } set {s = value; } }
		public TelephoneInfo TelephoneInfo { get {return t; } set {t = value; } }
		public UserInfo UserInfo { get {return u; } set {u = value; } }

		/// <summary>
		/// The default constructor sets only the type and leaves every data property null.
		/// </summary>
		public SessionOpenReq() {
			RequestType = REQEST_TYPE.SESSION_OPEN;
		}
			
		/// <summary>
		/// Telephone info is set only when passed. When no user info is passed, the constructor
		/// reads the user-info XML and sets UserInfo from it unless the stored userId is empty.
		/// </summary>
		public SessionOpenReq(DevieceInfoModel d, AppInfo a, SessionInfo s, TelephoneInfo t = null, UserInfo u = null) {
			RequestType = REQEST_TYPE.SESSION_OPEN;
			DeviceInfo = d;
			AppInfo = a;
			SessionInfo = s;
			if (t != null)
				TelephoneInfo = t;
			if (u != null)
				UserInfo = u;
			else {
				UserInfoXml xml = new UserInfoXml ();
				// ReadXML fills the instance passed by ref, so the defaults of the new UserInfoXml
				// apply when nothing is read.
				UHUtil.ReadXML<UserInfoXml> (FilePath.USERINFO_FILE_PATH, ref xml);
				if (xml.userId != "") {
					UserInfo info = new UserInfo ();
					info.userId = xml.userId;
					info.userType = xml.userType;
					info.gender = xml.gender;
					info.age = xml.age;
					UserInfo = info;
				}
			}
		}

		public string GetJsonString() {
			return UHUtil.GetJsonString (this);
		}
	}


	[System.Serializable]
	public class SessionCloseReq : UHRequest {

		public int w;
		public DevieceInfoModel d;
		public AppInfo a;
		public SessionInfo s;
		public TelephoneInfo t;
		public UserInfo u;
		public int n;
		public string r;

		public int SessionStatus { get {return w; } set {w = value; } }
		public DevieceInfoModel DeviceInfo { get {return d; } set {d = value; } }
		public AppInfo AppInfo { get {return a; } set {a = value; } }
		public SessionInfo SessionInfo { get {return s; } set {s = value; } }
		public TelephoneInfo TelephoneInfo { get {return t; } set {t = value; } }
		public UserInfo UserInfo { get {return u; } set {u = value; } }
		public int NetworkStatus { get {return n; } set {n = value; } }
		public string transportMethod { get {return r; } set {r = value; } }

		/// <summary>
		/// The constructor reads the network status at construction time and copies the
		/// transportMethod stored by the last session open. Stored user info is used only when the
		/// PlayerPrefs id is non-empty and the XML userId is non-empty; the values come from the
		/// XML.
		/// </summary>
		public SessionCloseReq(int status, DevieceInfoModel d, AppInfo a, SessionInfo s, TelephoneInfo t = null, UserInfo u = null) {
			RequestType = REQEST_TYPE.SESSION_CLOSE;
			SessionStatus = status;
			DeviceInfo = d;
			AppInfo = a;
			SessionInfo = s;
			NetworkStatus = (int)UHUtil.GetNetworkStatus();
			transportMethod = UHSessionManager.transportMethod;
			if (t != null)
				TelephoneInfo = t;
			if (u != null)
				UserInfo = u;
			else {
				string userId = PlayerPrefs.GetString (Constants.JALVAVAN_USERINFO_ID, "");
				if (userId != "") {
					UserInfoXml xml = new UserInfoXml ();
					UHUtil.ReadXML<UserInfoXml> (FilePath.USERINFO_FILE_PATH, ref xml);
					if (xml.userId != "") {
						UserInfo info = new UserInfo ();
						info.userId = xml.userId;
						info.userType = xml.userType;
						info.gender = xml.gender;
						info.age = xml.age;
						UserInfo = info;
					}
				}
			}
		}

		public string GetJsonString() {
			return UHUtil.GetJsonString (this);
		}
	}

	/// <summary>
	/// Pairs a close request with its raw action string so the report can be resent later through
	/// RequestCorutine.
	/// </summary>
	[System.Serializable]
	public class SessionCloseReqBackup {
		public SessionCloseReq request;
		public string afString;

		/// <summary>
		/// Copies references, so both backups then share the same request object.
		/// </summary>
		public void SetData(SessionCloseReqBackup d){
			request = d.request;
			afString = d.afString;
		}
	}

	public class GetScreenshotListReq : UHRequest {

		public DevieceInfoModel d;
		public AppInfo a;

		public DevieceInfoModel DeviceInfo { get {return d; } set {d = value; } }
		public AppInfo AppInfo { get {return a; } set {a = value; } }

		public GetScreenshotListReq(DevieceInfoModel d, AppInfo a) {
			RequestType = REQEST_TYPE.GET_SCREENSHOT_LIST;
			DeviceInfo = d;
			AppInfo = a;
		}

		public string GetJsonString() {
			return UHUtil.GetJsonString (this);
		}
	}

	public class SendScreenShotReq : UHRequest {

		public DevieceInfoModel d;
		public AppInfo a;
		public ScreenInfo s;

		public DevieceInfoModel DeviceInfo { get {return d; } set {d = value; } }
		public AppInfo AppInfo { get {return a; } set {a = value; } }
		public ScreenInfo ScreenInfo { get {return s; } set {s = value; } }

		public SendScreenShotReq(DevieceInfoModel d, AppInfo a, ScreenInfo s) {
			RequestType = REQEST_TYPE.SCREENSHOT_UPLOAD;
			DeviceInfo = d;
			AppInfo = a;
			ScreenInfo = s;
		}

		public string GetJsonString() {
			return UHUtil.GetJsonString (this);
		}
	}

	public class SendObjectImageReq : UHRequest {

		public DevieceInfoModel d;
		public AppInfo a;
		public ScreenInfo s;
		public ObjectInfo o;

		public DevieceInfoModel DeviceInfo { get {return d; } set {d = value; } }
		public AppInfo AppInfo { get {return a; } set {a = value; } }
		public ScreenInfo ScreenInfo { get {return s; } set {s = value; } }
		public ObjectInfo ObjectInfo { get {return o; } set {o = value; } }

		public SendObjectImageReq(DevieceInfoModel d, AppInfo a, ScreenInfo s, ObjectInfo o) {
			RequestType = REQEST_TYPE.OBJECT_INFO_UPLOAD;
			DeviceInfo = d;
			AppInfo = a;
			ScreenInfo = s;
			ObjectInfo = o;
		}

		public string GetJsonString() {
			return UHUtil.GetJsonString (this);
		}
	}
		
	/// <summary>
	/// Holds an object image upload with its file for the image queue. The reqType set here selects
	/// the cast in Request_SendObjectImageQueue.
	/// </summary>
	public class SendObjectImageReqTask : ReqTask {

		public SendObjectImageReq req;
		public string filePath;
		public string fileName;

		public SendObjectImageReqTask(SendObjectImageReq r, string p, string n) {
			reqType = REQEST_TYPE.OBJECT_INFO_UPLOAD;
			req = r;
			filePath = p;
			fileName = n;
		}
	}

	/// <summary>
	/// The screenshot counterpart. Its reqType must stay SCREENSHOT_UPLOAD for the queue's cast to
	/// match.
	/// </summary>
	public class SendScreenshotReqTask : ReqTask {

		public SendScreenShotReq req;
		public string filePath;
		public string fileName;

		public SendScreenshotReqTask(SendScreenShotReq r, string p, string n) {
			reqType = REQEST_TYPE.SCREENSHOT_UPLOAD;
			req = r;
			filePath = p;
			fileName = n;
		}
	}

	/// <summary>
	/// The queue dispatches on reqType alone, so each subclass must set the value that matches its
	/// own type.
	/// </summary>
	public class ReqTask {
		public REQEST_TYPE reqType;
	}

	#endregion



	/// <summary>
	/// Base of every reply. After the network retries run out, SetResponse builds one with status
	/// "FAIL" and serverTime 0.
	/// </summary>
	[System.Serializable]
	public class UHResponse {
		public long serverTime;
		public string status;
	}
		
	[System.Serializable]
	public class SessionOpenRes : UHResponse {
		public long syncTime;
		public string transportConst;
		/// <summary>
		/// Response_SessionOpen copies this into UHSessionManager, and later close requests send
		/// it.
		/// </summary>
		public string transportMethod;
		public string message;
	}

	[System.Serializable]
	public class SessionCloseRes : UHResponse {
		public int q;
	}

	/// <summary>
	/// On an "OK" reply, the whole object is passed to UHDataManager.SetScreenshotList.
	/// </summary>
	[System.Serializable]
	public class GetScreenshotListRes : UHResponse {
		public int method;
		public int take;
		public ScreenInfo[] screenList;
		public ScreenInfo[] screenObjectList;
	}

	[System.Serializable]
	public class SendScreenShotRes : UHResponse {
	}
		
	[System.Serializable]
	public class SendObjectImageRes : UHResponse {
	}

	#region SampleResponse

	public class Coord {
		public double lon { get; set; }
		public double lat { get; set; }
	}

	public class Wind {
		public double speed { get; set; }
		public int deg { get; set; }
	}

	#endregion
}
