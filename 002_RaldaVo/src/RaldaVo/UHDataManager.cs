/*
 * Acts as the store and recorder for analytics data. It holds the singleton instance, the loaded
 * config and the device, app, session and user models, and turns crashes, taps, clicks, content
 * events, screen views and session start or quit into ActionFlowModel entries that it appends
 * through UHGameDataSO.Get.AddActionData. Awake publishes the instance and hooks Unity's log
 * stream, so logged errors and exceptions reach SetCrashData. SetCrashData records a crash at once
 * on Android, and on iOS parks it in mCrash until SetIOSCrash adds the device figures. Tap and
 * click handlers share lastTabTime and lastClickEventTime so that a click's object id can be
 * merged into a recent tap. Static lists remember which screens, per orientation, and which
 * objects are already collected, and SetScreenshotList seeds them from a server response.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using System.Linq;
using System.Diagnostics;


namespace RaldaVo
{
	/// <summary>
	/// Expects one live instance: Awake overwrites the static instance, so the most recently
	/// awakened component is the one Get returns.
	/// </summary>
	public class UHDataManager : MonoBehaviour
	{
		private static UHDataManager instance;

		/// <summary>
		/// Returns null until some instance has run Awake; unlike UHMainManager.Get it never
		/// creates one.
		/// </summary>
		public static UHDataManager Get {
			get {
				return instance;
			}
			set {
				instance = value;
			}
		}

        public UHConfigSO configSO;

        private DevieceInfoModel _deviceInfo;

        public DevieceInfoModel deviceInfo
        {
            get
            {
                return _deviceInfo;
            }
            set
            {
                _deviceInfo = value;
            }
        }

        private AppInfo _appInfo;

        public AppInfo appInfo
        {
            get
            {
                return _appInfo;
            }
            set
            {
                _appInfo = value;
            }
        }

        private SessionInfo _sessionInfo;

        public SessionInfo sessionInfo
        {
            get
            {
                return _sessionInfo;
            }
            set
            {
                _sessionInfo = value;
            }
        }
        private UserInfo _userInfo;
        public UserInfo userInfo
        {
            get
            {
                return _userInfo;
            }
            set
            {
                _userInfo = value;
            }
        }
        private UHScreenManager sceneScreenManager;

        public string currentSceneName
        {
            get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }
        }

        /// <summary>
        /// False when no config is loaded yet, so anything asking before initConfig sees a
        /// non-develop server.
        /// </summary>
        public bool isDevServer
        {
            get { return configSO != null && configSO.server_type == ServerType.DEVELOP; }
        }


		#region Init

		void Awake ()
		{
            UHLog.Log("UHDataManager : Awake");
			instance = this;
            sceneScreenManager = new UHScreenManager();
            // From here on, every Error or Exception logged anywhere in the app is passed to
            // HandleException; nothing in this class unsubscribes.
            Application.logMessageReceived += HandleException;
        }



        /// <summary>
        /// Crash record for native iOS crashes, replaced on each SetIOSNativeCrashData call and
        /// read by GetIOSNativeCrashModel.
        /// </summary>
        CrashInfoModel iosCrash = new CrashInfoModel();

        public bool Use_TelephoneInfo = false;
        public bool Use_UserInfo = false;
        public void HandleException(string condition, string stackTrace, LogType type)
        {
            // Errors pass through here, but SetCrashData records only the Exception type, so a
            // plain Error is only logged.
            if (type == LogType.Exception || type == LogType.Error)
            {
                SetCrashData(condition, stackTrace, type);
            }
        }

        /// <summary>
        /// Builds the native iOS crash record with only the message, a flattened stack and the
        /// process count; battery, memory, disk and charging are fixed at zero or false because no
        /// device query is made here.
        /// </summary>
        public void SetIOSNativeCrashData(string condition, string stackTrace)
        {
            iosCrash = new CrashInfoModel();
            iosCrash.crashMessage = condition;
            // Removing newlines turns a multi-line trace into one line, e.g. "a\nb\n" becomes
            // "ab".
            iosCrash.stackTrace = stackTrace.Replace("\n", "").Trim();
            iosCrash.ExceptionType = condition;
            iosCrash.process = // 실행중 process 수
                Process.GetProcesses().Length;
            iosCrash.charging = false;
            iosCrash.battery = 0;
            iosCrash.freeMemory = 0;
            iosCrash.totalMemory = 0;
            iosCrash.totalDisk = 0;
            iosCrash.freeDisk = 0;
            iosCrash.rooting = false;
        }

        public ActionFlowModel GetIOSNativeCrashModel()
        {
            // Uses the record's own mEventTime, which SetIOSNativeCrashData does not assign, and
            // does not queue the model; the caller decides what to do with it.
            var model = new ActionFlowModel((int)ActionType.ACTION_META_CRASH_FIRE, iosCrash.mEventTime, iosCrash.GetJsonObject());
            UHLog.Log("[Resend] GetIOSNativeCrashModel : {0}", model.ToString());
            return model;
        }

        public void SetCrashData(string condition, string stackTrace, LogType type)
        {
            try
            {
                UHLog.Log("SetCrashData : Exception : {0} / {1} / {2}", condition, stackTrace, type);

                bool bSkip = false;

                // Stack traces containing "Jalvavan" are dropped unless UHNetwork.Get.isDevMode is
                // true.
                if (stackTrace.Contains("Jalvavan"))
                {
                    if (UHNetwork.Get.isDevMode)
                        bSkip = false;
                    else
                        bSkip = true;
                }

                if (type == LogType.Exception && !bSkip)
                {
                    var crash = new CrashInfoModel();
                    crash.crashMessage = condition;
                    crash.stackTrace = stackTrace.Replace("\n", "").Trim();
                    crash.ExceptionType = condition;
                    crash.process = // 실행중 process 수
                        Process.GetProcesses().Length;


                    long privateMemory = 0;
                    long virtulMemory = 0;

                    // Only Android and iPhone players go on to record the crash; on any other
                    // platform the model is built and then discarded.
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        // Disk figures come from the first drive reported; with no drives they
                        // keep the model's defaults.
                        DriveInfo[] drives = DriveInfo.GetDrives();
                        if (drives.Length > 0)
                        {
                            crash.freeDisk = drives[0].AvailableFreeSpace;
                            crash.totalDisk = drives[0].TotalSize;
                        }
                        privateMemory =
                            Process.GetCurrentProcess().PrivateMemorySize64; // 실행중 app memory 사용값
                        virtulMemory =
                            Process.GetCurrentProcess().VirtualMemorySize64; // 사용가능 총 memory 값

                        int level = 0;
                        bool isCharging = false;
                        GetBatteryStatus(ref level, ref isCharging);

                        crash.charging = isCharging;
                        crash.battery = level;
                        // Free memory is derived as virtual minus private, e.g. 4,000,000 virtual
                        // and 1,500,000 private gives 2,500,000 free.
                        crash.freeMemory = virtulMemory - privateMemory;
                        crash.totalMemory = virtulMemory;
                        crash.rooting = false;
                        // On Android the crash is stamped and queued immediately.
                        SetCrashInfo(crash);
                    }
                    else if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
						// On iOS the record is held in mCrash and completed later by SetIOSCrash.
						// If the getDeviceInfoIOS delegate is unassigned, invoking it throws and
						// the catch below only logs the error.
						mCrash = crash;
                        UHMainManager.Get.getDeviceInfoIOS();
                    }
                }
            }
            catch (Exception e)
            {
                UHLog.Log(e.ToString());
            }
        }

		/// <summary>
		/// Pending iOS crash. It is not cleared after use, so each SetIOSCrash call while it is set
		/// queues it again.
		/// </summary>
		CrashInfoModel mCrash;
		public void SetIOSCrash(IOSDeviceInfo info)
		{
			try
			{
				// Memory strings are parsed as floats and then truncated, e.g. "1536.9" becomes
				// 1536. Any field that fails to parse throws, the catch logs it, and the crash is
				// not queued.
				long privateMemory = (long)float.Parse(info.usedMem);
				long virtulMemory = (long)float.Parse(info.totalMem);

				if(mCrash != null)
				{
					// charging must read true or false in any letter case, and battery and disk
					// values must be whole numbers, because long.Parse rejects decimals.
					mCrash.charging = bool.Parse(info.charging);
					mCrash.battery = long.Parse(info.battery);
					mCrash.freeMemory = virtulMemory - privateMemory;
					mCrash.totalMemory = virtulMemory;
					mCrash.totalDisk = long.Parse(info.totalDisk);
					mCrash.freeDisk = long.Parse(info.freeDisk);
					mCrash.rooting = false;

					SetCrashInfo(mCrash);
				}
			}
			catch (Exception e)
			{
				UHLog.Log(e.ToString());
			}
		}

        /// <summary>
        /// Reads the sticky battery broadcast through JNI: registerReceiver with a null receiver
        /// returns the last BATTERY_CHANGED intent without registering anything. Failures are
        /// swallowed, which leaves level and isCharging at the caller's values (0 and false in
        /// SetCrashData).
        /// </summary>
        void GetBatteryStatus(ref int level, ref bool isCharging)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                try
                {
                    using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    {
                        if (playerClass != null)
                        {
                            using (AndroidJavaObject activityObject = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
                            {
                                if (activityObject != null)
                                {
                                    using (AndroidJavaObject intentFilter = new AndroidJavaObject("android.content.IntentFilter", "android.intent.action.BATTERY_CHANGED"))
                                    {
                                        using (AndroidJavaObject batteryStatus = activityObject.Call<AndroidJavaObject>("registerReceiver", null, intentFilter))
                                        {
                                            // level is the raw extra, or -1 when it is absent; it
                                            // is not divided by the intent's scale.
                                            level = batteryStatus.Call<int>("getIntExtra", "level", -1);
                                            int status = batteryStatus.Call<int>("getIntExtra", "status", -1);
                                            // Status 2 and 5 are Android BatteryManager's charging
                                            // and full codes, so a full battery also counts as
                                            // charging.
                                            isCharging = status == 2 || status == 5;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Passes the new scene name to the screen manager created in Awake; the null check covers
        /// calls made before Awake.
        /// </summary>
        void OnSceneChanged(UnityEngine.SceneManagement.Scene prev, UnityEngine.SceneManagement.Scene next)
        {
            if (sceneScreenManager != null)
            {
                UHLog.Log("OnSceneChanged : prev = {0}, next = {1}", prev.name, next.name);
                sceneScreenManager.SetScreenData_Scene(next.name);
            }
        }
        /// <summary>
        /// Loads the config asset into configSO and, when one is found, applies its gateway host;
        /// the File.Exists result is only logged. This must run before SetAppInfo or anything else
        /// that dereferences configSO.
        /// </summary>
        public void initConfig()
        {
            UHLog.Log("File.Exists(Constants.ASSET_PATH_CONFIG) = {0}", File.Exists(Constants.ASSET_PATH_CONFIG));
            configSO = UHUtil.LoadScriptableObject_Config();

            if (configSO != null)
            {
                configSO.ApplyGatewayHost();
                configSO.ToString();
            }
        }

        public void initGameData()
        {
            UHGameDataSO.Get.init();
        }
        #endregion

        public void SetDeviceInfo(DevieceInfoModel info)
        {
            deviceInfo = info;
            // Stamps the passed-in model itself, so the caller's object is changed.
            deviceInfo.mEventTime = UHTimeSystem.PassedTime;
        }

        public void SetAppInfo(AppInfo app)
        {
            appInfo = app;
            // Needs configSO to have been loaded by initConfig, or this line throws.
            appInfo.api_key = configSO.GetApiKey();
            appInfo.app_version_name = configSO.app_version_name;

            var json = UHUtil.GetJsonString(appInfo);
            UHLog.Log(json);
        }

        public void SetSessionInfo(SessionInfo info)
        {
            sessionInfo = info;
            sessionInfo.mEventTime = UHTimeSystem.PassedTime;

        }

        /// <summary>
        /// Sets Use_UserInfo, then writes the same values both to userInfo in memory and to the XML
        /// file at FilePath.USERINFO_FILE_PATH.
        /// </summary>
        public void SetUserInfo(string mUserId, int mUserType, int mGender, int mAge)
        {
            Use_UserInfo = true;
            UHLog.Log("SetUserInfo : {0} / {1} / {2} / {3}", mUserId, mUserType, mGender, mAge);

            // The id is replaced before anything is stored, so memory and file both hold only the
            // result of UHUtil.getHashSha256.
            mUserId = UHUtil.getHashSha256(mUserId);

            userInfo = new UserInfo()
            {
                userId = mUserId,
                userType = mUserType,
                gender = mGender,
                age = mAge,
            };
            UserInfoXml xml = new UserInfoXml()
            {
                userId = mUserId,
                userType = mUserType,
                gender = mGender,
                age = mAge,
            };
            // The XML is written before mEventTime is stamped; UserInfoXml has no time field.
            UHUtil.WriteXML<UserInfoXml>(xml, FilePath.USERINFO_FILE_PATH);

            userInfo.mEventTime = UHTimeSystem.PassedTime;
        }


        public void SetContent(string key, string content)
        {
            var model = new ContentInfoModel()
            {
                action = key,
                contentName = content
            };
            // Queues the content event immediately, with key as the action and content as
            // contentName.
            UHGameDataSO.Get.AddActionData(new ActionFlowModel((int)ActionType.ACTION_META_CONTENT_TRACKING, UHTimeSystem.PassedTime, model.GetJsonObject()));
        }


        public void SetSessionStart()
        {
            UHGameDataSO.Get.AddActionData(new ActionFlowModel((int)ActionType.ACTION_SCREEN_SESSION_START, UHTimeSystem.PassedTime));
        }

        public void SetSessionClose()
        {
            var lastAction = UHGameDataSO.Get.GetLastActionData();
            // A quit is added only when the last queued action is not already a quit, so calling
            // this twice in a row leaves a single quit entry.
            if (lastAction.type != (int)ActionType.ACTION_SCREEN_SESSION_QUIT)
                UHGameDataSO.Get.AddActionData(new ActionFlowModel((int)ActionType.ACTION_SCREEN_SESSION_QUIT, UHTimeSystem.PassedTime));
        }


        public void SetScreenInfo(ScreenInfo screenInfo)
        {
            // Overwrites activityName and orientation on the passed model with the active scene
            // and the current orientation, whatever the caller set.
            screenInfo.activityName = currentSceneName;
            screenInfo.orientation = GetOrientation();
            screenInfo.mEventTime = UHTimeSystem.PassedTime;

            UHLog.Log("ScreenInfo = "+ screenInfo.GetJsonObject());

            UHGameDataSO.Get.AddActionData(new ActionFlowModel((int)ActionType.ACTION_SYSTEM + 1, screenInfo.mEventTime, screenInfo.GetJsonObject()));
        }

        /// <summary>
        /// Looks up screenId in the list for the current device orientation.
        /// </summary>
        public bool hasScreenInfo(string screenId)
        {
            int orientation = GetOrientation();
            if (orientation == (int)OrientationType.PORTRAIT)
            {
                return collectedScreenList_P.Contains(screenId);
            }
            else if (orientation == (int)OrientationType.LANDSCAPE)
            {
                return collectedScreenList_L.Contains(screenId);
            }
            else
                return false;
        }

        /// <summary>
        /// Same lookup with an explicit rotation; any value other than the portrait or landscape
        /// code returns false.
        /// </summary>
        public bool hasScreenInfo(string screenId, int rotation)
        {
            if (rotation == (int)OrientationType.PORTRAIT)
            {
                return collectedScreenList_P.Contains(screenId);
            }
            else if (rotation == (int)OrientationType.LANDSCAPE)
            {
                return collectedScreenList_L.Contains(screenId);
            }
            else
                return false;
        }

        public bool hasObjectInfo(string objectId)
        {
            return collectedObjectList.Contains(objectId);
        }

        /// <summary>
        /// Collapses Unity orientations into two codes: both portrait variants, and anything else
        /// such as AutoRotation or Unknown, map to portrait; only LandscapeLeft and LandscapeRight
        /// map to landscape.
        /// </summary>
        int GetOrientation()
        {
            ScreenOrientation orientation = Screen.orientation;
            switch (orientation)
            {
                case ScreenOrientation.Portrait:
                case ScreenOrientation.PortraitUpsideDown:
                    return (int)OrientationType.PORTRAIT;//"PORTRAIT";

                case ScreenOrientation.LandscapeLeft:
                case ScreenOrientation.LandscapeRight:
                    return (int)OrientationType.LANDSCAPE;// "LANDSCAPE";

                default:
                    return (int)OrientationType.PORTRAIT;// "PORTRAIT";
            }
        }




        /// <summary>
        /// Largest gap, in UHTimeSystem.PassedTime units, allowed between a tap and a click for the
        /// click's object id to be merged into the tap.
        /// </summary>
        static long clickDelay = 150;


        public int screenShotCount_P = 0;
        public int screenShotCount_L = 0;
        /// <summary>
        /// Static, so collected names are shared by every instance and kept for the app's lifetime;
        /// the screenShotCount fields mirror their counts after each new add.
        /// </summary>
        static List<string> collectedScreenList_P = new List<string>();
        static List<string> collectedScreenList_L = new List<string>();
        static List<string> collectedObjectList = new List<string>();

        /// <summary>
        /// 0 means no tap is pending; SetTabInteraction sets it only for a single tap.
        /// </summary>
        long lastTabTime = 0;
        long lastClickEventTime = 0;


        /// <summary>
        /// A double tap first removes the last queued tap, so the pair is replaced by the
        /// double-tap entry. Only a plain tap arms lastTabTime; any other type clears it, so a
        /// later click cannot merge.
        /// </summary>
        public void SetTabInteraction(ActionType actionType, JSONObject data)
        {
            UHLog.Log("SetTabInteraction : type = {0}", actionType);
            if (actionType == ActionType.ACTION_INTERACTION_DOUBLE_TAB)
            {
                UHGameDataSO.Get.RemoveLastTabAction();
            }

            if (actionType == ActionType.ACTION_INTERACTION_TAP)
            {
                lastTabTime = UHTimeSystem.PassedTime;
                CheckMergeClickEvent();
            }
            else
                lastTabTime = 0;

            UHGameDataSO.Get.AddActionData(
                new ActionFlowModel((int)actionType, UHTimeSystem.PassedTime, data));
        }

        /// <summary>
        /// Merges when a tap arrived shortly before. For example, a tap at 1000 and a click at 1100
        /// gives a gap of 100, which is under 150, so the object id is attached to the queued tap
        /// and lastClickEventTime and selectObjectId are reset. A click at 1200 (gap 200) leaves
        /// the id selected and merges nothing. With no tap pending, only the selection and the time
        /// are recorded.
        /// </summary>
        public void CheckMergeClickEvent(string objectId)
        {
            UHObjectSampleHandler.Get.selectObjectId = objectId;

            lastClickEventTime = UHTimeSystem.PassedTime;
            if (lastTabTime > 0)
            {
                if (lastClickEventTime - lastTabTime < clickDelay)
                {
                    UHGameDataSO.Get.AddObejctIdToActionData(objectId);
                    lastClickEventTime = 0;
                    UHObjectSampleHandler.Get.selectObjectId = "";
                }
            }
        }

        public void CheckMergeClickEvent()
        {
            if (lastClickEventTime > 0)
            {
                if (lastTabTime - lastClickEventTime < clickDelay)
                {
                }
            }
        }


        /// <summary>
        /// Common sink for every crash path: stamps the model with the current PassedTime,
        /// overwriting any earlier time, and queues it.
        /// </summary>
        public void SetCrashInfo(CrashInfoModel data)
        {
            data.mEventTime = UHTimeSystem.PassedTime;
            UHGameDataSO.Get.AddActionData(
                new ActionFlowModel((int)ActionType.ACTION_META_CRASH_FIRE, data.mEventTime, data.GetJsonObject()));
        }



        public void SetResponse(UHResponse res)
        {
            // Only a positive server time updates lastSessionSucessTime; zero or a negative value
            // keeps the previous one.
            if (res.serverTime > 0)
                UHGameDataSO.Get.lastSessionSucessTime = res.serverTime;
        }


        public void MakeActionFlowFile()
        {
        }


		/// <summary>
		/// Seeds the collected lists from a server response. Each screen entry registers both its
		/// activity and fragment names under its rotation r, and every object id in every screen's
		/// objectInfos is registered. Duplicates are ignored by the Add methods, and a null or
		/// empty array skips its part.
		/// </summary>
		public void SetScreenshotList(GetScreenshotListRes res)
		{
			if(res.screenList != null && res.screenList.Length>0)
			{
				foreach(var info in res.screenList)
				{
					AddScreenShot(info.activityName, info.r);
					AddScreenShot(info.fragmentName, info.r);
				}
			}

			if(res.screenObjectList != null && res.screenObjectList.Length > 0)
			{
				foreach(var sInfo in res.screenObjectList)
				{
					for(int i=0; i < sInfo.objectInfos.Length; i++)
					{
						var mName = sInfo.objectInfos[i].objectId;
						AddObjectImage(mName);
					}
				}
			}
		}


        /// <summary>
        /// Uses the current orientation; the counts are refreshed only when the name was not
        /// already present.
        /// </summary>
        public void AddScreenShot(string mName)
        {
            
            var orientation = GetOrientation();
            if (!hasScreenInfo(mName, orientation))
            {
                if(orientation == (int)OrientationType.PORTRAIT)
                {
                    collectedScreenList_P.Add(mName);
                }
                else if(orientation == (int)OrientationType.LANDSCAPE)
                {
                    collectedScreenList_L.Add(mName);
                }

                screenShotCount_P = collectedScreenList_P.Count;
                screenShotCount_L = collectedScreenList_L.Count;
            }
        }

        /// <summary>
        /// A rotation that matches neither code adds nothing to either list but still refreshes the
        /// counts.
        /// </summary>
        public void AddScreenShot(string mName, int rotation)
        {
            if (!hasScreenInfo(mName, rotation))
            {
                if (rotation == (int)OrientationType.PORTRAIT)
                {
                    collectedScreenList_P.Add(mName);
                }
                else if (rotation == (int)OrientationType.LANDSCAPE)
                {
                    collectedScreenList_L.Add(mName);
                }

                screenShotCount_P = collectedScreenList_P.Count;
                screenShotCount_L = collectedScreenList_L.Count;
            }
        }

        /// <summary>
        /// A linear Contains check keeps object ids unique.
        /// </summary>
        public void AddObjectImage(string mName)
        {
            if (!hasObjectInfo(mName))
                collectedObjectList.Add(mName);
        }
    }
}
