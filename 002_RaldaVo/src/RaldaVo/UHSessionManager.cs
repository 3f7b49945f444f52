/*
 * Runs one analytics session as a persistent Unity component: on init it waits for native platform
 * data on iOS, builds the device, app, session and telephone descriptors, and sends a session-open
 * and a screenshot-list request built from them. Pausing the app writes a close snapshot and
 * starts the close request; resuming within ten seconds keeps the same session, while a longer gap
 * runs the open sequence again under a fresh session id. Screens register by screen id in a
 * dictionary and a stack, and screenshot and object image uploads share one task queue that a
 * network coroutine drains. Native code reports back through public string callbacks for locale,
 * version, crash and device data. The iOS crash path rebuilds a close request from files saved in
 * an earlier run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MelraRia;

namespace RaldaVo
{
    public class UHSessionManager : MonoBehaviour
    {
        public delegate void RefreshNguiScreenHandler();

        /// <summary>
        /// Status code placed into every session-close request and backup built here.
        /// </summary>
        private int sessionStatus = Constants.SESSION_STATUS_TYPE_DEFAULT;
        /// <summary>
        /// Screen managers keyed by screen id; the first manager added for an id keeps the slot.
        /// </summary>
        private Dictionary<string, UHScreenManager> totalScreenManager = new Dictionary<string, UHScreenManager>();
        /// <summary>
        /// Screen ids in the order their screens were pushed, searched from the top to find the
        /// screen to refresh.
        /// </summary>
        private UHStack<string> totalScreenIds = new UHStack<string>();
        private SessionInfo sessionInfo;
        private DevieceInfoModel deviceInfo;
        private AppInfo appInfo;
        private UserInfo userInfo;
        private TelephoneInfo telephoneInfo;

        private DateTime timerStartTime;

        /// <summary>
        /// Latest close snapshot: the request plus its serialized action flow, rebuilt on each
        /// pause, close or Android crash.
        /// </summary>
        [HideInInspector]
        public SessionCloseReqBackup SessionCloseBak;

        [HideInInspector]
        public static string transportMethod;

        [HideInInspector]
        public int sessionTotalcount = 0;
        /// <summary>
        /// Set by SetIphoneInfo; initCorutine waits on it on iOS before building any request.
        /// </summary>
        [HideInInspector]
        public bool setIosInfo = false;
        /// <summary>
        /// Set by SetIOSCrashString; initCorutine's second wait on iOS ends when it turns true.
        /// </summary>
        [HideInInspector]
        public bool setIosCrash = false;

        /// <summary>
        /// Read by OnApplicationQuit; while false, quitting is cancelled, and Awake resets it to
        /// false.
        /// </summary>
        public static bool allowQuitting = false;

        private bool appPause = false;

        /// <summary>
        /// Shared queue of screenshot and object image uploads, handed whole to the upload
        /// coroutine.
        /// </summary>
        private Queue<ReqTask> objectTaskList = new Queue<ReqTask>();

        /// <summary>
        /// Guards the stored session count so init increments it once; cleared on a long resume so
        /// the next session counts again.
        /// </summary>
        private bool updateSessionCount = false;

        /// <summary>
        /// Read by CheckSessionStatus to pick a resend status when a network is present.
        /// </summary>
        private bool resendFileExsist = false;

        /// <summary>
        /// Set by SetIOSCrashString and read by CheckResendData to choose between crash resend and
        /// saving session info.
        /// </summary>
        private bool hasIosCrash = false;

        private UHScreenManager lastScreenManager;
        public RefreshNguiScreenHandler refreshNguiScreenHandler;

        [HideInInspector]
        public string local_ios;
        [HideInInspector]
        public string ios_versionCode;
        [HideInInspector]
        public string ios_appVersionName;

        /// <summary>
        /// Wall-clock time of the last pause while the SDK was playing, compared on resume to
        /// decide whether the session continues.
        /// </summary>
        private DateTime Time_Pause;

        private void Awake()
        {
            // Keeps this component and its session state alive across scene loads.
            DontDestroyOnLoad(this);
            allowQuitting = false;
        }

        public void init()
        {
            // Session start time is marked before the coroutine so uptime values in session info
            // are measured from this call.
            UHTimeSystem.Instance.SetStartTime();
            StartCoroutine(initCorutine());
        }

        /// <summary>
        /// All branches build the same descriptors in the same order before RequestSessionOpen,
        /// because the open and screenshot requests are made from those fields.
        /// </summary>
        private IEnumerator initCorutine()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                initDeviceInfo();
                initAppInfo();
                initSessionInfo();
                initTelephoneInfo();
                UHDataManager.Get.initGameData();

                UHDataManager.Get.SetSessionStart();

                RequestSessionOpen();
                GetScreenshotList();

                UHAndroidConnector.Get.InitExceptionHandler();
                UHAndroidConnector.Get.StartAndroidService();
                yield return null;
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // iOS must not continue until SetIphoneInfo has filled locale and version strings,
                // since GetLocaleCode and RequestSessionOpen read them.
                while (!setIosInfo)
                {
                    yield return new WaitForEndOfFrame();
                }

                // Loading the crash file is expected to end in SetIOSCrashString, which sets
                // setIosCrash and releases the next wait.
                UHMainManager.Get.loadCrashFile.Invoke();

                while (!setIosCrash)
                {
                    UHLog.Log("UHSessionManager : initCorutine : setIosCrash = {0}", setIosCrash);
                    yield return new WaitForEndOfFrame();
                }

                UHLog.Log("UHSessionManager : initCorutine - IOS");

                initDeviceInfo();
                initAppInfo();
                initSessionInfo();
                initTelephoneInfo();
                UHDataManager.Get.initGameData();

                UHDataManager.Get.SetSessionStart();

                RequestSessionOpen();
                GetScreenshotList();
                yield return null;
            }
            else
            {
                initDeviceInfo();
                initAppInfo();
                initSessionInfo();
                initTelephoneInfo();
                UHDataManager.Get.initGameData();

                UHDataManager.Get.SetSessionStart();
                
                RequestSessionOpen();
                GetScreenshotList();
                yield return null;
            }
        }


        public void SetSessionClose(bool isQuit = false)
        {
            UHLog.Log("UHSessionManager : SetSessionClose");
            SaveCurrentSession();
            StartCoroutine(RequestSessionClose(isQuit));
        }

        /// <summary>
        /// Only acts while the SDK status is PLAYING; in other states even Time_Pause is not
        /// recorded, so a later resume compares against the previous recorded pause.
        /// </summary>
        private void OnApplicationPause(bool pause)
        {
            appPause = pause;
            UHLog.Log("UHSessionManager : OnApplicationPause = {0} / {1}", pause, Constants.SdkStatus);
            if (Constants.SdkStatus != SDK_STATUS.PLAYING) return;
            // On pause the current session is closed and the unsaved action flow is written out,
            // so each pause ends the session on the server side.
            if (appPause)
            {
                Time_Pause = System.DateTime.Now;
                SetSessionClose();
                SaveReminderActions();
            }
            else
            {
                double sec = (System.DateTime.Now - Time_Pause).TotalSeconds;
                UHLog.Log("OnApplicationPause diff Sec = {0}", sec);
                // Resume within ten seconds continues the old session: for example pause, then
                // resume 7 seconds later gives sec = 7, so timers stop and the close data written
                // on pause is discarded.
                if (sec < 10)
                {
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        UHAndroidConnector.Get.StopTimer();
                    }
                    else if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        UHMainManager.Get.stopTimerIos.Invoke();
                    }
                    UHGameDataSO.Get.RemoveBackupFile(FilePath.CURRENT_REQUEST_FILE_PATH);
                    // If the last recorded action has type 4097 it is dropped as well, so the
                    // continued session does not keep that entry.
                    if (UHGameDataSO.Get.GetLastActionData().type == 4097)
                    {
                        UHGameDataSO.Get.RemoveLastActionData();
                    }
                }
                else
                {
                    // A longer gap starts a new session: clearing the flag lets initSessionInfo
                    // increment the stored count again, and init sends a fresh open request.
                    updateSessionCount = false;
                    init();
                    RefreshScreenData();
                }
            }
        }

        /// <summary>
        /// Refreshes the screen on top: an active registered manager reloads its data; otherwise
        /// UGUI builds ask the first active canvas checker, and other UI types call the NGUI
        /// handler, where a null handler throws and the catch only logs it.
        /// </summary>
        public void RefreshScreenData()
        {
            try
            {
                UHScreenManager lastScreenManager = GetActiveScreenManager();
                if (lastScreenManager != null)
                    lastScreenManager.SetScreenData("",true);
                else
                {
                    UHLog.Log("======== UHScreenManager == null ==========");
                    if (UHDataManager.Get.configSO.ui_type == UIType.UGUI)
                    {
                        UHCanvasEnableChecker[] checkers = FindObjectsOfType<UHCanvasEnableChecker>();
                        foreach (UHCanvasEnableChecker checker in checkers)
                        {
                            if (checker.gameObject.activeSelf)
                            {
                                checker.RefreshScreenManager();
                                break;
                            }
                        }
                    }
                    else
                    {
                        refreshNguiScreenHandler();
                    }
                }
            }
            catch (Exception e)
            {
                UHLog.LogError(e.ToString());
            }
        }

        /// <summary>
        /// Always remembers the manager as lastScreenManager, but registers it only when its screen
        /// id is non-empty and not yet taken.
        /// </summary>
        public void AddScreenManager(UHScreenManager m)
        {
            lastScreenManager = m;
            string key = m.GetScreenInfo().screenId;
            if (key != "" && !totalScreenManager.ContainsKey(key)) totalScreenManager.Add(key, m);
        }

        /// <summary>
        /// Walks the id stack from the top and returns the first id that maps to an active manager;
        /// the loop ends only when such a manager is found or the stack's Count reaches zero, and
        /// null is returned in the latter case.
        /// </summary>
        public UHScreenManager GetActiveScreenManager()
        {
            UHScreenManager t = null;
            while (totalScreenIds.Count > 0)
            {
                string tt = totalScreenIds.Pop(true) ?? "";

                if (tt != "" && totalScreenManager.TryGetValue(tt, out t))
                {
                    if (t.isActive)
                    {
                        return t;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Takes a single id from the top with Pop(false) and returns its manager only if it is
        /// registered and active, otherwise null.
        /// </summary>
        public UHScreenManager GetLastScreenManager()
        {
            UHScreenManager t = null;

            string tt = totalScreenIds.Pop(false) ?? "";
            UHLog.Log("screenId : "+tt);
            if (tt != "" && totalScreenManager.TryGetValue(tt, out t))
            {
                UHLog.Log("[GetLastScreenManager] manager.isActive == {0}",t.isActive);
                if (t.isActive)
                {
                    return t;
                }
            }
            else UHLog.Log("[GetLastScreenManager] ");

            return null;
        }

        /// <summary>
        /// Duplicate or empty ids are not pushed, so each screen id appears on the stack at most
        /// once.
        /// </summary>
        public void AddScreenId(UHScreenManager m)
        {
            string s = m.GetScreenInfo().screenId ?? "";
            if (s != "" && !totalScreenIds.Contains(s)) totalScreenIds.Push(s);
        }

        public void RemoveScreenId(UHScreenManager m)
        {
            string s = m.GetScreenInfo().screenId ?? "";
            if (s != "" && totalScreenIds.Contains(s))
            {
                totalScreenIds.Remove(s);
            }
        }

        /// <summary>
        /// Updates the saved-action counter and then writes the action flow file, which
        /// CheckResendData and GetSessionCloseReq_IOS later read or delete.
        /// </summary>
        private void SaveReminderActions()
        {
            UHGameDataSO.Get.UpdateLastSavedActionCount();
            UHGameDataSO.Get.WriteActionFlow(FilePath.ACTIONFLOW_FILE_PATH);
        }

        /// <summary>
        /// Snapshots the current session as a close request plus action flow and hands it to
        /// UHGameDataSO as current-session data, before the network close request starts.
        /// </summary>
        private void SaveCurrentSession()
        {
            SessionCloseReq req = new SessionCloseReq(sessionStatus, deviceInfo, appInfo, sessionInfo, telephoneInfo, userInfo);
            string ActionFlowString = UHGameDataSO.Get.GetActionFlowJsonString();
            req.RequestType = REQEST_TYPE.SESSION_CLOSE;
            SessionCloseBak = new SessionCloseReqBackup
            {
                request = req,
                afString = ActionFlowString
            };
            UHGameDataSO.Get.AddCurrentSessionData(SessionCloseBak);
            UHGameDataSO.Get.MakeCurrentSessionFile();
        }

        /// <summary>
        /// Builds the same snapshot as SaveCurrentSession but calls the backup methods with no
        /// arguments, so SessionCloseBak is the only place the snapshot is kept here.
        /// </summary>
        private void OnBackupProcess()
        {
            SessionCloseReq req = new SessionCloseReq(sessionStatus, deviceInfo, appInfo, sessionInfo, telephoneInfo, userInfo);
            string ActionFlowString = UHGameDataSO.Get.GetActionFlowJsonString();
            req.RequestType = REQEST_TYPE.SESSION_CLOSE;
            SessionCloseBak = new SessionCloseReqBackup
            {
                request = req,
                afString = ActionFlowString
            };
            UHGameDataSO.Get.AddBackupRequest();
            UHGameDataSO.Get.MakeBackupFile();
        }


        void OnApplicationQuit()
        {
            UHLog.Log("UHSessionManager : OnApplicationQuit 1");
            // Unless allowQuitting has been set, every quit attempt is cancelled and the app keeps
            // running.
            if (!allowQuitting)
                Application.CancelQuit();
        }

        void OnApplicationCancelQuit()
        {
            UHLog.Log("UHSessionManager : OnApplicationCancelQuit");
        }

        void RequestSessionOpen()
        {
            // Telephone and user info are included only when the data manager allows them;
            // otherwise they are sent as null.
            if (!UHDataManager.Get.Use_TelephoneInfo) telephoneInfo = null;
            userInfo = UHDataManager.Get.Use_UserInfo ? UHDataManager.Get.userInfo : null;
            UHLog.Log("RequestSessionOpen : UserInfo = {0}", userInfo != null ? userInfo.ToString() : "null");
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // On iOS the app version code comes from the native version string; it must be an
                // integer string or int.Parse throws.
                appInfo.app_version_code = int.Parse(ios_versionCode);
            }
            SessionOpenReq req = new SessionOpenReq(deviceInfo, appInfo, sessionInfo, telephoneInfo, userInfo);
            UHNetworkProcess.Request_SessionOpen(req);
        }

        public void ResponseSessionOpen()
        {
        }

        /// <summary>
        /// Built from deviceInfo and appInfo, so it must run after initDeviceInfo and initAppInfo.
        /// </summary>
        public void GetScreenshotList()
        {
            GetScreenshotListReq req = new GetScreenshotListReq(deviceInfo, appInfo);
            UHNetworkProcess.Request_GetScreenshotList(req);
        }

        /// <summary>
        /// Resends any pending data first; on iOS it then either resends the saved crash or deletes
        /// the action flow file and saves current session info with resend status for a later run.
        /// </summary>
        public void CheckResendData()
        {
            if (UHGameDataSO.Get.hasResendData())
            {
                UHLog.Log("[Resend] hasResendData = true");
                UHNetworkProcess.Request_Resend();
            }

            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if (hasIosCrash)
                {
                    UHLog.Log("[Resend] hasIosCrash = true");
                    ResendIOSCrash();
                }
                else
                {
                    UHLog.Log("[Resend] hasResendData = false");
                    UHGameDataSO.Get.RemoveBackupFile(FilePath.ACTIONFLOW_FILE_PATH);
                    SaveFileSessionInfo();
                }
            }

        }

        /// <summary>
        /// When the rebuilt backup or its request is null nothing is sent and the action flow file
        /// is removed so the same data is not rebuilt again.
        /// </summary>
        public void ResendIOSCrash()
        {
            SessionCloseReqBackup resendData = GetSessionCloseReq_IOS();
            if (resendData != null && resendData.request != null)
            {
                UHNetworkProcess.Request_Resend_IOSCrash(resendData);
            }
            else
            {
                if(resendData == null) UHLog.Log("[Resend] ResendIOSCrash : data is null");
                else if (resendData.request == null) UHLog.Log("[Resend] ResendIOSCrash : data.request is null");
                UHGameDataSO.Get.RemoveBackupFile(FilePath.ACTIONFLOW_FILE_PATH);
            }
        }

        /// <summary>
        /// Serializes a close request with resend status to SESSION_INFO_PATH;
        /// GetSessionCloseReq_IOS reads this file back when it exists.
        /// </summary>
        public void SaveFileSessionInfo()
        {
            UHLog.Log("[Resend] SaveFileSessionInfo : start ");
            int status_type = Constants.SESSION_STATUS_TYPE_RESEND;
            UHGameDataSO.Get.BinarySerialize<SessionCloseReq>(new SessionCloseReq(
                status_type, deviceInfo, appInfo, sessionInfo, telephoneInfo, userInfo), FilePath.SESSION_INFO_PATH);
            UHLog.Log("[Resend] SaveFileSessionInfo : SESSION_INFO_PATH exsist? {0}", UHGameDataSO.Get.CheckExsistFile(FilePath.SESSION_INFO_PATH));
            UHLog.Log("[Resend] SaveFileSessionInfo : finish");
        }

        IEnumerator RequestSessionClose(bool isQuit)
        {
            // Applies the same telephone, user and iOS version rules as RequestSessionOpen,
            // because the close request carries the same descriptors.
            if (!UHDataManager.Get.Use_TelephoneInfo) telephoneInfo = null;
            userInfo = UHDataManager.Get.Use_UserInfo ? UHDataManager.Get.userInfo : null;
            UHLog.Log("RequestSessionClose : UserInfo = {0}", userInfo != null ? userInfo.ToString() : "null");
            
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                appInfo.app_version_code = int.Parse(ios_versionCode);
            }
            SessionCloseReq req = new SessionCloseReq(sessionStatus, deviceInfo, appInfo, sessionInfo, telephoneInfo, userInfo);
            string ActionFlowString = UHGameDataSO.Get.GetActionFlowJsonString();

            // With an empty action flow nothing is sent and only an error is logged.
            if (ActionFlowString.Length < 1)
            {
                UHLog.LogError("ActionFlow string is Empty.");
                yield return null;
            }
            else
            {
                req.RequestType = REQEST_TYPE.SESSION_CLOSE;
                SessionCloseBak = new SessionCloseReqBackup
                {
                    request = req,
                    afString = ActionFlowString
                };

                // The close request runs as a coroutine on UHMainManager and this coroutine waits
                // until it finishes.
                yield return UHMainManager.Get.StartCoroutine(UHNetworkProcess.Request_SessionClose(req, ActionFlowString,isQuit));
            }
        }

        /// <summary>
        /// Queues the screenshot upload and starts the queue at once, unlike AddObjectRequest.
        /// </summary>
        public void RequestSendScreenShot(ScreenInfo screenInfo, string filePath, string fileName)
        {
            objectTaskList.Enqueue(new SendScreenshotReqTask(new SendScreenShotReq(deviceInfo, appInfo, screenInfo), filePath, fileName));

            ExcuteImageTask();
        }

        /// <summary>
        /// Only enqueues; object uploads go out on the next ExcuteImageTask call, so several can be
        /// queued first and sent together.
        /// </summary>
        public void AddObjectRequest(ScreenInfo s, ObjectInfo o, string p, string n)
        {
            SendObjectImageReq req = new SendObjectImageReq(deviceInfo, appInfo, s, o);
            objectTaskList.Enqueue(new SendObjectImageReqTask(req, p, n));
        }

#pragma warning disable 0109
        Coroutine sendObjectCorutine;
#pragma warning restore 0109

        /// <summary>
        /// Each call with a non-empty queue starts another upload coroutine over the same shared
        /// queue and keeps only the newest handle; with an empty queue it turns off drawLine on the
        /// capture manager instead.
        /// </summary>
        public void ExcuteImageTask()
        {
            if (objectTaskList.Count > 0)
            {
                sendObjectCorutine = StartCoroutine(UHNetworkProcess.Request_SendObjectImageQueue(objectTaskList));
            }
            else UHCaptureManager.Get.drawLine = false;
        }

        public void RequestSendObjectImage(ScreenInfo screenInfo, ObjectInfo objectInfo, string filePath, string fileName)
        {
            AddObjectRequest(screenInfo, objectInfo, filePath, fileName);
            ExcuteImageTask();
            
        }


        public void OnRes(string res)
        {
            UHLog.Log("[From Android] OnRes : {0}",res);
        }

        /// <summary>
        /// Several device fields all take SystemInfo.deviceModel; the id drops hyphens, dpi is
        /// truncated to an int, and platform is 1 for Android, 2 for iOS and 0 elsewhere.
        /// </summary>
        void initDeviceInfo()
        {
            deviceInfo = new DevieceInfoModel();
            deviceInfo.brand_Name = SystemInfo.deviceModel;
            deviceInfo.device_Board = SystemInfo.deviceModel;
            deviceInfo.device_Id = SystemInfo.deviceUniqueIdentifier.Replace("-", "");
            deviceInfo.device_Model = SystemInfo.deviceModel;
            deviceInfo.device_Name = SystemInfo.deviceModel;
            deviceInfo.device_Resolution = new Size(Screen.width, Screen.height);
            deviceInfo.device_Dpi = (int)Screen.dpi;
            if(UnityEngine.Application.platform == RuntimePlatform.Android)
            {
                deviceInfo.device_Platform = 1;
            }
            else if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
            {
                deviceInfo.device_Platform = 2;
            }
            else
            {
                deviceInfo.device_Platform = 0;
            }
            UHDataManager.Get.SetDeviceInfo(deviceInfo);
            string devinceInfoString = UHUtil.GetJsonString(deviceInfo);
            UHLog.Log("DeviceInfo : {0}", devinceInfoString);
        }

        /// <summary>
        /// Android reads the app version code from the native connector; on iOS it stays unset here
        /// and is filled from ios_versionCode when a request is built.
        /// </summary>
        void initAppInfo()
        {
            UHLog.Log("initAppInfo");
            appInfo = new AppInfo();
            appInfo.sdk_version_code = JalvavanInfo.JALVAVAN_SDK_VERSION_CODE;
            appInfo.sdk_version_name = JalvavanInfo.JALVAVAN_SDK_VERSION_NAME;
            if (UnityEngine.Application.platform == RuntimePlatform.Android)
            {
                UHLog.Log("AppInfo = RuntimePlatform.Android");
                appInfo.app_version_code = UHAndroidConnector.Get.GetVersionCode();
            }
            else if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
            {
            }
            UHLog.Log("AppInfo : {0}", appInfo.ToString());
            UHDataManager.Get.SetAppInfo(appInfo);
        }

        /// <summary>
        /// Reads the stored session count and increments it once per session: a stored 5 becomes 6,
        /// is written back and is sent as sessionCount.
        /// </summary>
        void initSessionInfo()
        {
            sessionTotalcount = PlayerPrefs.GetInt(Constants.JALVAVAN_SESSION_COUNT, 0);
            UHLog.Log("updateSessionCount = {0} / sessionCount = {1}", updateSessionCount, sessionTotalcount);
            if (!updateSessionCount)
            {
                sessionTotalcount++;
                PlayerPrefs.SetInt(Constants.JALVAVAN_SESSION_COUNT, sessionTotalcount);
                updateSessionCount = true;
            }

            // A new GUID without hyphens gives a 32-character session id on every call, so a long
            // resume produces a different id; the offset is TimeSpan text such as 09:00:00.
            sessionInfo = new SessionInfo
            {
                session_Id = Guid.NewGuid().ToString().Replace("-", ""),
                session_Start_Time = UHTimeSystem.GetCurrentUnixTimestampMillis(),
                locale = GetLocaleCode(),
                timeZone_Offset = (TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.UtcNow).ToString()),
                timeZone_Name = TimeZone.CurrentTimeZone.StandardName,
                upTimeStart = UHTimeSystem.PassedTime,
                deviceTime = UHTimeSystem.GetCurrentUnixTimestampMillis(),
                sessionCount = sessionTotalcount,
                networkStatus = (int) UHUtil.GetNetworkStatus(),
                osVersion = GetOsVersion(),
                latestSuccessTimestamp = UHGameDataSO.Get.lastSessionSucessTime
            };
            UHDataManager.Get.SetSessionInfo(sessionInfo);
            string sessionInfoString = UHUtil.GetJsonString(sessionInfo);
            UHLog.Log("SessionInfo : {0}", sessionInfoString);
        }

        /// <summary>
        /// Only clears telephoneInfo when its use is disabled; nothing is filled when it is
        /// enabled.
        /// </summary>
        void initTelephoneInfo()
        {
            if (!UHDataManager.Get.Use_TelephoneInfo) telephoneInfo = null;
            else
            {
            }
        }
        
        /// <summary>
        /// Reads the Android SDK level through Java reflection and returns 0 when that fails, for
        /// example outside Android.
        /// </summary>
        private int getSDKInt()
        {
            UHLog.Log("====== getSDKInt ======");
            try
            {
                using (AndroidJavaClass VERSION = new AndroidJavaClass("android.os.Build$VERSION"))
                {
                    return VERSION.GetStatic<int>("SDK_INT");
                }
            }
            catch (Exception e)
            {
                UHLog.Log("getSDKInt : {0}", e.StackTrace);
                return 0;
            }
        }

        /// <summary>
        /// On Android takes the text before the first slash and strips the OS prefix, so text like
        /// Android OS 10 / API-29 gives 10; with no slash Remove(-1) throws and the catch returns
        /// 0.0, which is also the value on other platforms.
        /// </summary>
        public string GetOsVersion()
        {
            

            try
            {
                if (UnityEngine.Application.platform == RuntimePlatform.Android)
                {
                    string temp = SystemInfo.operatingSystem;
                    int cut = temp.IndexOf("/");
                    string temp2 = temp.Remove(cut);
                    temp2 = temp2.Replace("Android OS", "");
                    return temp2.Trim();
                } else if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    return UHMainManager.Get.systemVersion_ios;
                }
                else
                {
                    return "0.0";
                }
                
            }
            catch (Exception)
            {
                return "0.0";
            }
            
        }

        /// <summary>
        /// Reads Build.VERSION.RELEASE through raw JNI calls and returns an empty string if any
        /// step throws.
        /// </summary>
        public string GetAndroidVersionRelease()
        {
            UHLog.Log("====== GetAndroidVersionRelease ======");
            try
            {
                IntPtr obj_Build_VERSION = AndroidJNI.FindClass("android.os.Build$VERSION");
                IntPtr fid_RELEASE = AndroidJNI.GetStaticFieldID(obj_Build_VERSION, "RELEASE", "Ljava/lang/String;");
                string osVersion = AndroidJNI.GetStaticStringField(obj_Build_VERSION, fid_RELEASE);
                
                return osVersion;
            }
            catch (Exception e)
            {
                UHLog.Log("GetAndroidVersionRelease : {0}",e.StackTrace);
                return "";
            }

        }

        /// <summary>
        /// The fixed default is kept on platforms other than iOS and Android; iOS uses the first
        /// field from SetIphoneInfo, and Android joins language and country, for example en and US
        /// into en_US.
        /// </summary>
        string GetLocaleCode()
        {
            string code = "ko_kr";

            if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
            {
                code = local_ios;
            }
            else if (UnityEngine.Application.platform == RuntimePlatform.Android)
            {
                using (
                    AndroidJavaClass cls_Locale = new AndroidJavaClass("java.util.Locale")
                )
                {
                    if (cls_Locale != null)
                    {
                        using (
                            AndroidJavaObject obj_Locale = cls_Locale.CallStatic<AndroidJavaObject>(
                                "getDefault", new object[] {})
                        )
                        {
                            if (obj_Locale != null)
                            {
                                code = obj_Locale.Call<string>("getLanguage", new object[] {}) + "_" +
                                       obj_Locale.Call<string>("getCountry", new object[] {});
                                Debug.Log("Android lang: " + code);
                            }
                            else
                            {
                                Debug.Log("locale null");
                            }
                        }
                    }
                    else
                    {
                        Debug.Log("cls null");
                    }
                }
            }
            Debug.Log("Locale: " + code);
            return code;
        }

        /// <summary>
        /// Maps the network type to a status: no connection gives the default, cellular or Wi-Fi
        /// gives GOOD unless resend data exists, in which case each has its own resend status, and
        /// unknown types keep the default.
        /// </summary>
        public int CheckSessionStatus()
        {
            int status = Constants.SESSION_STATUS_TYPE_DEFAULT;
            switch (UHUtil.GetNetworkStatus())
            {
                case UHNetworkStatus.NETWORK_STATUS_NOT_CONNECTED:
                    status = Constants.SESSION_STATUS_TYPE_DEFAULT;
                    break;
                case UHNetworkStatus.NETWORK_STAUTS_CELLULAR:
                    if (resendFileExsist)
                        status = Constants.SESSION_STATUS_TYPE_RESEND_CELLULAR;
                    else
                        status = Constants.SESSION_STATUS_TYPE_GOOD;
                    break;
                case UHNetworkStatus.NETWORK_STATUS_WIFI:
                    if (resendFileExsist)
                        status = Constants.SESSION_STATUS_TYPE_RESEND_DONT_KNOW;
                    else
                        status = Constants.SESSION_STATUS_TYPE_GOOD;
                    break;
                default:
                    break;
            }
            return status;
        }

        string crashMsg;
        string stackTrace;

        /// <summary>
        /// Only stores the message; it is used when SetAndroidCrashstackTrace arrives, so the
        /// message must be sent first.
        /// </summary>
        public void SetAndroidCrashMessage(string str)
        {
            UHLog.Log("SetAndroidCrashMessage : {0}", str);
            crashMsg = str;

        }

        /// <summary>
        /// Android only: records the crash with the stored message, then builds the backup
        /// snapshot, and only after that tells the native side to handle the exception.
        /// </summary>
        public void SetAndroidCrashstackTrace(string str)
        {
            if (UnityEngine.Application.platform == RuntimePlatform.Android)
            {
                UHLog.Log("SetAndroidCrashstackTrace : {0}", str);
                stackTrace = str;
                UHDataManager.Get.SetCrashData(crashMsg, stackTrace, LogType.Exception);

                OnBackupProcess();

                UHAndroidConnector.Get.SetAndroidHandleException();
            }
        }

        /// <summary>
        /// Expects three parts split on the pipe, in the order locale, version code, version name;
        /// a message with fewer parts throws before setIosInfo is set, so initCorutine keeps
        /// waiting.
        /// </summary>
        public void SetIphoneInfo(string msg)
        {
            UHLog.Log("SetIphoneInfo : {0}", msg);
            string[] li = msg.Split(new string[] { "|" }, System.StringSplitOptions.None);
            local_ios = li[0];
            ios_versionCode = li[1];
            ios_appVersionName = li[2];
            setIosInfo = true;
        }

        /// <summary>
        /// Parses the JSON into IOSDeviceInfo and passes it to the data manager.
        /// </summary>
        public void SetIOSDeviceInfo(string jsonString)
        {
            IOSDeviceInfo info = UHUtil.ConvertToObject<IOSDeviceInfo>(jsonString);
            UHDataManager.Get.SetIOSCrash(info);
        }

        /// <summary>
        /// setIosCrash is set first so the init wait ends whatever the content; a string shorter
        /// than 10 characters, such as {}, counts as no crash.
        /// </summary>
        public void SetIOSCrashString(string jsonString)
        {
            setIosCrash = true;
            UHLog.Log("SetIOSCrash : {0}", jsonString);
            if (jsonString.Length < 10)
            {
                UHLog.Log("SetIOSCrash : {0}","1");
                hasIosCrash = false;
            }
            else
            {
                UHLog.Log("SetIOSCrash : {0}", "2");
                hasIosCrash = true;
                UHLog.Log("SetIOSCrash : {0}", "3");
                IOSCrashInfo info = UHUtil.ConvertToObject<IOSCrashInfo>(jsonString);
                UHLog.Log("SetIOSCrash : name = {0} / stackTrace = {1}",info.name,info.stackTrace);
                UHDataManager.Get.SetIOSNativeCrashData(info.name, info.stackTrace);
                UHLog.Log("SetIOSCrash : {0}", "4");
            }
        }

        /// <summary>
        /// Rebuilds a crash close request for resend: the session comes from the saved file or, if
        /// missing, from current data with resend status, and the crash entry is appended after the
        /// saved action flow.
        /// </summary>
        public SessionCloseReqBackup GetSessionCloseReq_IOS()
        {
            try
            {
                UHLog.Log("[Resend] GetSessionCloseReq_IOS : start");
                SessionCloseReq sessionClose;
                if (!UHGameDataSO.Get.CheckExsistFile(FilePath.SESSION_INFO_PATH))
                {
                    UHLog.Log("[Resend] GetSessionCloseReq_IOS : SESSION_INFO_PATH file is not exsist. So return null.");
                    sessionClose = new SessionCloseReq(Constants.SESSION_STATUS_TYPE_RESEND, deviceInfo, appInfo, sessionInfo, telephoneInfo, userInfo);
                }
                else
                {
                    sessionClose = (SessionCloseReq)UHGameDataSO.Get.BinaryDeserialize<SessionCloseReq>(FilePath.SESSION_INFO_PATH);
                }

                List<string> resendList = UHGameDataSO.Get.ReadActionFlowFile(FilePath.ACTIONFLOW_FILE_PATH);
                // With no saved actions a single entry of type 4096 at the current uptime is added
                // so there is a last entry to time the crash against.
                if(resendList.Count<1)
                {
                    ActionFlowModel afm = new ActionFlowModel(4096, UHTimeSystem.PassedTime);
                    JSONObject obj = new JSONObject(JSONObject.Type.OBJECT);
                    obj.AddField("t", afm.t);
                    obj.AddField("u", afm.u);
                    if (afm.m != null)
                        obj.AddField("m", afm.m);
                    string ssss = obj.ToString();
                    resendList.Add(ssss);
                }
                ActionFlowModel crashModel = UHDataManager.Get.GetIOSNativeCrashModel();
                ActionFlowModel lastModel = UHUtil.ConvertToObject<ActionFlowModel>(resendList[resendList.Count-1]);
                // The crash is placed one second after the last action: a last uptime of 52000
                // gives a crash uptime of 53000.
                crashModel.uptime = lastModel.uptime + 1000;
                JSONObject obj2 = new JSONObject();
                obj2.AddField("t", crashModel.t);
                obj2.AddField("u", crashModel.u);
                obj2.AddField("m", crashModel.m);
                string ss2 = obj2.ToString();
                UHLog.Log("[Resend] GetSessionCloseReq_IOS : crashModel = {0}", ss2);
                resendList.Add(ss2);
                string ActionFlowString = UHGameDataSO.Get.GetActionFlowJsonString(resendList);
                UHLog.Log("[Resend] GetSessionCloseReq_IOS : ActionFlowString = {0}", ActionFlowString);
                SessionCloseReqBackup data = new SessionCloseReqBackup();
                data.request = sessionClose;
                data.afString = ActionFlowString;
                return data;
            }
            catch (Exception e)
            {
                UHLog.LogError("[Resend] GetSessionCloseReq_IOS : " + e.ToString());
                return null;
            }
            
        }
    }

    /// <summary>
    /// Filled from native JSON in SetIOSDeviceInfo; every value is kept as a string.
    /// </summary>
    public class IOSDeviceInfo
    {
        public string usedMem;
        public string totalMem;
        public string charging;
        public string battery;
        public string totalDisk;
        public string freeDisk;
    }

    /// <summary>
    /// Filled from native JSON in SetIOSCrashString, which passes on only name and stackTrace.
    /// </summary>
    public class IOSCrashInfo
    {
        public string name;
        public string reason;
        public string stackTrace;
    }
}
