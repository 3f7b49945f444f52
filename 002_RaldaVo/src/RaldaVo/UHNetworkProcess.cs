/*
 * Pairs a static Request_ method with a Response_ handler for each server call: the request wraps
 * its handler in a UHNetwork delegate and starts the matching send path. Session close has three
 * paths: back up the report when offline, post directly when quitting or off mobile, or hand off
 * to a native service. Its reply handler either clears stored action data and backup files or adds
 * a backup, then quits the app. Stored backups are resent in sequence, with two static counters
 * tracking sends and replies so the queue clears once every reply is back. Image uploads run one
 * queued task at a time; the path and name of the upload in flight sit in static fields that the
 * handlers read before calling ExcuteImageTask to continue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UniRx;
using UnityEngine.Networking;
using UnityEngine;
using MelraRia;

namespace RaldaVo {
	
	public class UHNetworkProcess {

		/// <summary>
		/// Uses the JSON path, which only logs failures, so Response_SessionOpen runs only when a
		/// reply arrives.
		/// </summary>
		public static void Request_SessionOpen(SessionOpenReq req) {
			UHNetwork.UHNetworkDelegate<UHResponse> dele = new UHNetwork.UHNetworkDelegate<UHResponse> (Response_SessionOpen);
			UHNetwork.Get.Request<UHResponse>(req, dele);
		}

		public static SessionOpenRes Response_SessionOpen(UHResponse res) {

			// Rebuilds the reply as a SessionOpenRes by serializing res to JSON and parsing it
			// back. The stored transportMethod is later copied into every SessionCloseReq.
			SessionOpenRes res_sess_Open = UHUtil.ConvertToObject<SessionOpenRes> (UHUtil.GetJsonString(res));
			UHSessionManager.transportMethod = res_sess_Open.transportMethod;

			UHLog.Log( "Res : {0}", UHUtil.GetJsonString(res_sess_Open) );

			// The status is set before CheckResendData runs, and CheckResendData runs before
			// ResponseSessionOpen.
			Constants.SdkStatus = SDK_STATUS.PLAYING;

			UHMainManager.Get.SessionMgr.CheckResendData ();
			UHMainManager.Get.SessionMgr.ResponseSessionOpen ();

			return res_sess_Open;
		}

		public static IEnumerator Request_SessionClose(SessionCloseReq req, string mFile, bool isQuit) {
			
			UHLog.Log ("UHSessionManager : Request_SessionClose 4");  

			UHNetwork.UHNetworkDelegate<UHResponse> dele = new UHNetwork.UHNetworkDelegate<UHResponse> (Response_SessionClose);

			// Offline: the current report is written to the backup file for a later resend instead
			// of being sent, and the Android service is stopped.
			if (Application.internetReachability == NetworkReachability.NotReachable) {

				UHGameDataSO.Get.AddBackupRequest (null);
				UHGameDataSO.Get.MakeBackupFile ();
				UHLog.Log ("[Response_SessionClose] ResendData count = {0}",UHGameDataSO.Get.GetResendData ().Count);

				if (Application.platform == RuntimePlatform.Android) {
					UHAndroidConnector.Get.StopService ();
				}else if (Application.platform == RuntimePlatform.IPhonePlayer){
				}

				if (isQuit) {
					// The flag is set before Application.Quit is called.
					UHSessionManager.allowQuitting = true;
					Application.Quit ();
				}

			} else {

				if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {

					// Quitting needs the direct post: its handler, Response_SessionClose, is what
					// quits the app. Not quitting, the native service takes over and no handler
					// runs.
					if (isQuit) {

						yield return UHMainManager.Get.StartCoroutine (UHNetwork.Get.Request<UHResponse> (req, mFile, dele));

					} else {

						yield return UHMainManager.Get.StartCoroutine (UHNetwork.Get.StartServiceCorutine<UHResponse> (req, mFile, dele));

					}

				} else {

					yield return UHMainManager.Get.StartCoroutine (UHNetwork.Get.Request<UHResponse> (req, mFile, dele));
				}
			}
		}

		/// <summary>
		/// Any status other than "OK", including the FAIL produced after the retries, backs the
		/// report up for a later resend. Whatever the status, the handler ends by quitting the app.
		/// </summary>
		public static SessionCloseRes Response_SessionClose(UHResponse res) {

			SessionCloseRes res_sess_Close = UHUtil.ConvertToObject<SessionCloseRes> (UHUtil.GetJsonString(res));

			UHLog.Log ("[Response_SessionClose] Res : {0}", UHUtil.GetJsonString(res_sess_Close) );

			if (res_sess_Close.status == "OK") {
				
				UHGameDataSO.Get.ClearActionData ();
				UHGameDataSO.Get.RemoveBackupFile (FilePath.RESEND_REQUEST_FILE_PATH);
				UHGameDataSO.Get.RemoveBackupFile (FilePath.CURRENT_REQUEST_FILE_PATH);

			} else {
				
				UHGameDataSO.Get.AddBackupRequest (null);
				UHGameDataSO.Get.MakeBackupFile ();
				UHLog.Log ("[Response_SessionClose] ResendData count = {0}",UHGameDataSO.Get.GetResendData ().Count);

			}

			UHSessionManager.allowQuitting = true;
			Application.Quit();

			return res_sess_Close;
		}

		/// <summary>
		/// ResendData sets the request count to the number of backups, and each resend reply raises
		/// the response count.
		/// </summary>
		private static int resend_ReqCount = 0;
		private static int resend_ResCount = 0;
		private static bool resend_HasFailure = false;

		public static void Request_Resend() {
			// The try covers only building the delegate and starting the coroutine. Exceptions
			// thrown later inside ResendData are not caught here.
			try{
				UHNetwork.UHNetworkDelegate<UHResponse> dele = new UHNetwork.UHNetworkDelegate<UHResponse> (Response_SessionCloseResend);
				UHDataManager.Get.StartCoroutine(ResendData (dele));

			} catch(Exception e){
				UHLog.LogError (e.ToString());
			}
		}

		/// <summary>
		/// Replies are counted whatever their status. With 3 backups, the request count is 3; after
		/// the third reply both counters equal 3, so they reset and the queue is cleared if every
		/// reply was "OK". Session info is saved after every reply.
		/// </summary>
		public static SessionCloseRes Response_SessionCloseResend(UHResponse res) {
			resend_ResCount++;
			if (res == null || res.status != "OK") {
				resend_HasFailure = true;
			}

			if (resend_ReqCount == resend_ResCount) {
				resend_ReqCount = 0;
				resend_ResCount = 0;
				if (!resend_HasFailure) {
					UHGameDataSO.Get.ClearQueue ();
				}
				resend_HasFailure = false;
			}

			UHMainManager.Get.SessionMgr.SaveFileSessionInfo ();

			return null;
		}

		private static IEnumerator ResendData(UHNetwork.UHNetworkDelegate<UHResponse> dele) {
			
			// Copies the list so that changes to the stored resend data during the sends do not
			// disturb the loop.
			List<SessionCloseReqBackup> list = new List<SessionCloseReqBackup>(UHGameDataSO.Get.GetResendData ());
			resend_ReqCount = list.Count;

			foreach (SessionCloseReqBackup data in list) {

				data.request.SessionStatus = Constants.SESSION_STATUS_TYPE_RESEND;
				// RequestType is NonSerialized in UHRequest, so a restored backup does not carry
				// it, and MakeURL needs it to choose the close URL.
				data.request.RequestType = REQEST_TYPE.SESSION_CLOSE;

				// Each resend is awaited before the next starts, so the requests go out one after
				// another.
				yield return UHMainManager.Get.StartCoroutine ( UHNetwork.Get.RequestCorutine<UHResponse> (data.request, data.afString, dele) );
			}

			yield return null;
		}




		// ------ Crash Resend ------

		public static void Request_Resend_IOSCrash(SessionCloseReqBackup data) {

			// Sends one stored report. The handler then deletes the action-flow backup and calls
			// deleteFile, whatever the reply status.
			UHNetwork.UHNetworkDelegate<UHResponse> dele = new UHNetwork.UHNetworkDelegate<UHResponse> (Response_ResendIOSCrash);
			UHDataManager.Get.StartCoroutine(ResendIOSCrash (data, dele));
		}

		private static IEnumerator ResendIOSCrash(SessionCloseReqBackup data, UHNetwork.UHNetworkDelegate<UHResponse> dele) {

			UHLog.Log ("[Resend] ResendIOSCrash start");
			yield return UHMainManager.Get.StartCoroutine ( UHNetwork.Get.RequestCorutine<UHResponse> (data.request, data.afString, dele) );
		}

		public static SessionCloseRes Response_ResendIOSCrash(UHResponse res) {

			UHLog.Log("IOS Native Crash data send complete.");
			UHGameDataSO.Get.RemoveBackupFile (FilePath.ACTIONFLOW_FILE_PATH);
			UHMainManager.Get.deleteFile();

			return null;
		}





		/// <summary>
		/// Uses the JSON path. Only an "OK" reply updates the stored list, and other replies are
		/// ignored.
		/// </summary>
		public static void Request_GetScreenshotList(GetScreenshotListReq req) {
			UHNetwork.UHNetworkDelegate<GetScreenshotListRes> dele = new UHNetwork.UHNetworkDelegate<GetScreenshotListRes> (Response_GetScreenshotList);
			UHNetwork.Get.Request<GetScreenshotListRes>(req, dele);
		}

		public static GetScreenshotListRes Response_GetScreenshotList(GetScreenshotListRes res) {
			UHLog.Log("Response_GetScreenshotList : {0}", UHUtil.GetJsonString(res));
			if (res.status == "OK") {
				UHDataManager.Get.SetScreenshotList (res);
			} else {

			}

			return res;
		}

		/// <summary>
		/// The name, with the image extension removed, and the path of the screenshot upload in
		/// flight. The handler reads these, so only one screenshot upload can be tracked at a time.
		/// </summary>
		static string lastSendFileName = "";
		static string lastSendFilePath = "";

		/// <summary>
		/// True while Request_SendObjectImageQueue is processing a task.
		/// </summary>
		public static bool isExcuteImageTaskRunning = false;

		public static IEnumerator Request_SendScreenShot(SendScreenShotReq req, string filePath, string fileName) {

			// For example, if EXT_IMAGE were ".jpg", "shot1.jpg" would be stored as "shot1".
			lastSendFileName = fileName.Replace(FilePath.EXT_IMAGE, "");
			lastSendFilePath = filePath;

			UHNetwork.UHNetworkDelegate<UHResponse> dele = new UHNetwork.UHNetworkDelegate<UHResponse> (Response_SendScreenShot);

			req.RequestType = REQEST_TYPE.SCREENSHOT_UPLOAD;
			yield return UHMainManager.Get.StartCoroutine (UHNetwork.Get.RequestCorutine_ScreenShot<UHResponse> (req, filePath, fileName, dele));
		}

		public static UHResponse Response_SendScreenShot(UHResponse res) {

			// On success it registers the name, notifies UHMainManager and deletes the local file,
			// and any exception from these steps is swallowed. On failure the file stays on disk.
			// Either way ExcuteImageTask is called so the next queued task can start.
			if (res.status == "OK") {

				try {
					UHDataManager.Get.AddScreenShot (lastSendFileName);
					UHMainManager.Get.OnCompleteTakeScreenShot (lastSendFileName);
					DeleteFile (lastSendFilePath);
				} catch (Exception) {
				}
			}
				
			UHLog.Log("Response_SendScreenShot");
			UHMainManager.Get.SessionMgr.ExcuteImageTask();

			return null;
		}

		private static void DeleteFile(string path){
			if(File.Exists(path))
				File.Delete (path);
		}


		public static IEnumerator Request_SendObjectImageQueue(Queue<ReqTask> tasks) {
			
			UHLog.Log ("Request_SendObjectImageQueue : {0}", tasks.Count);
			isExcuteImageTaskRunning = true;

			// Dequeue throws if the queue is empty. Only one task is handled per call.
			ReqTask t = tasks.Dequeue();

			if (t.reqType == REQEST_TYPE.SCREENSHOT_UPLOAD) {

				SendScreenshotReqTask r = t as SendScreenshotReqTask;
				yield return UHMainManager.Get.StartCoroutine (Request_SendScreenShot (r.req, r.filePath, r.fileName));
				
			} else if (t.reqType == REQEST_TYPE.OBJECT_INFO_UPLOAD) {
				
				SendObjectImageReqTask r = t as SendObjectImageReqTask;
				yield return UHMainManager.Get.StartCoroutine ( Request_SendObjectImage (r.req, r.filePath, r.fileName ) );
			}

			// Cleared only after the upload coroutine returns. The handler's ExcuteImageTask call
			// therefore runs while the flag is still true.
			isExcuteImageTaskRunning = false;

			yield return null;
		}

		/// <summary>
		/// The object-image counterparts of the screenshot fields above, read by
		/// Response_SendObjectImage.
		/// </summary>
		static string lastSendObjectFileName = "";
		static string lastSendObjectFilePath = "";
		public static IEnumerator Request_SendObjectImage(SendObjectImageReq req, string filePath, string fileName) {

			UHLog.Log ("Request_SendObjectImage : {0}", fileName);
			lastSendObjectFileName = fileName.Replace(FilePath.EXT_IMAGE, "");
			lastSendObjectFilePath = filePath;

			UHNetwork.UHNetworkDelegate<UHResponse> dele = new UHNetwork.UHNetworkDelegate<UHResponse> (Response_SendObjectImage);

			req.RequestType = REQEST_TYPE.OBJECT_INFO_UPLOAD;
			yield return UHMainManager.Get.StartCoroutine (UHNetwork.Get.RequestCorutine_ScreenShot<UHResponse> (req, filePath, fileName, dele));
		}

		public static UHResponse Response_SendObjectImage(UHResponse res) {

			if (res.status == "OK") {
				UHDataManager.Get.AddScreenShot (lastSendObjectFileName);
			}
			// Unlike screenshots, the local object image is deleted whatever the reply status.
			try{
				DeleteFile (lastSendObjectFilePath);
			}catch(Exception){
			}

			UHLog.Log("Response_SendObjectImage : Complete");
			UHMainManager.Get.SessionMgr.ExcuteImageTask();

			return null;
		}
	}
}
