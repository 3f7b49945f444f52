/*
 * Bootstraps the SDK and runs a debug capture overlay. Get lazily creates a persistent GameObject
 * that holds this component. init, guarded by isStarted, then adds the session and data managers,
 * loads config through UHDataManager, optionally adds the UGUI sampler, starts the session manager
 * and prepares the capture folder. The public delegates are hooks that other code invokes, e.g.
 * getDeviceInfoIOS from UHDataManager.SetCrashData. In debug mode, turning the device face down
 * and then face up shows an IMGUI window whose buttons toggle screen info, trigger a capture
 * through the current UHScreenManager, or close the window.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;
using System.Text.RegularExpressions;
using System.Linq;


namespace RaldaVo
{
    public class UHMainManager : MonoBehaviour
    {
#region Variables
        private static UHMainManager instance;

        /// <summary>
        /// On first access with no instance, creates a GameObject named "Jalvavan" and adds this
        /// component, whose Awake stores it as instance; the object is kept across scene loads.
        /// </summary>
        public static UHMainManager Get
        {
            get
            {
                if (instance == null)
                {
                    GameObject obj = new GameObject();
                    obj.name = "Jalvavan";
                    instance = obj.AddComponent<UHMainManager>();
                    GameObject.DontDestroyOnLoad(obj);
                }
                return instance;
            }
            set
            {
                instance = value;
            }
        }


        public UHSessionManager SessionMgr;

        public UHUIMain UIMain_Ugui;
        public UHUIMain UIMain_Ngui;

        public bool isStarted = false;

        public delegate void StopTimerIOS();
        public StopTimerIOS stopTimerIos;

        public delegate void GetDeviceInfoIOS();
        public GetDeviceInfoIOS getDeviceInfoIOS;

        public delegate void SetDataIOS(string url, string jsonStr, string filePath);
        public SetDataIOS setSetDataIOS;

        public delegate void SetTimerIOS();
        public SetTimerIOS setTimerIOS;

        public delegate void LoadCrashFile();
        public LoadCrashFile loadCrashFile;

        public delegate void DeleteFile();
        public DeleteFile deleteFile;

#endregion
        /// <summary>
        /// Also runs for instances placed in a scene, which then replace any earlier instance.
        /// </summary>
        void Awake()
        {
            instance = this;
			SetScreenRate();
        }


        Gyroscope gyro;

        public string systemVersion_ios = "0.0";
        /// <summary>
        /// isStarted is set only at the end of a successful pass, so a failure leaves it false and
        /// a later call retries, adding the components again.
        /// </summary>
        public void init()
        {
            if (isStarted)
                return;

            try
            {
                UHLog.GetUHMark();
                gyro = Input.gyro;

                SessionMgr = gameObject.AddComponent<UHSessionManager>();

                // AddComponent runs the new component's Awake at once, so UHDataManager.Get is
                // valid on the following lines.
                UHDataManager dataManager = gameObject.AddComponent<UHDataManager>();

                Constants.SdkStatus = SDK_STATUS.LOADING;
                UHDataManager.Get.initConfig();

                // With no config loaded, configSO is null, this line throws, and the catch prints
                // the setup hint.
                if (UHDataManager.Get.configSO.ui_type == UIType.UGUI)
                {
                    UHUISampler uhUISampler = gameObject.AddComponent<UHUISampler>();
                    uhUISampler.init();
                }

                SessionMgr.init();

                // An existing capture folder is emptied of its files while its subfolders are
                // left; a missing folder is created only for the develop server.
                if (Directory.Exists(FilePath.CAPTURE_DIR))
                {
                    UHLog.Log("Exist Capture dir = true");
                    RemoveFolder(FilePath.CAPTURE_DIR);
                }
                else {
                    if (UHDataManager.Get.isDevServer)
                        Directory.CreateDirectory(FilePath.CAPTURE_DIR);
                }

                isStarted = true;
            }
            catch (Exception e)
            {
                UHLog.Log(e.StackTrace.ToString());
                if(UHDataManager.Get.configSO == null)
                {
                    Debug.LogError("Setup Jalvavan config first. (Select : Editor Menu - Jalvavan - Jalvavan SDK)");
                }
            }
        }

        public void Quit()
        {
            SessionMgr.SetSessionClose(true);
        }

        /// <summary>
        /// Any error stops the loop silently and leaves the remaining files in place.
        /// </summary>
        void RemoveFolder(string FolderName)
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(FolderName);
                foreach (FileInfo file in di.GetFiles())
                {
                    file.Delete();
                }
            }
            catch (Exception) { }
        }

		/// <summary>
		/// Scales by the longer screen side against 1024, e.g. 2048x1536 gives 2.0 and doubles
		/// PX_RANGE_SWIPE. Because it multiplies the current value, each Awake scales it again.
		/// </summary>
		void SetScreenRate()
		{
			var s = Mathf.Max(Screen.width, Screen.height);

			Constants.SCREEN_RATE = s / 1024.0f;
			Constants.PX_RANGE_SWIPE *= Constants.SCREEN_RATE;
		}

		public void SetIOSVersion(string ver)
		{
			systemVersion_ios = ver;
		}

#region Capture
        UHScreenManager currentScreenManager;


		bool isForceCaptureMode = false;
		bool isShowCaptureUI = false;
		bool showInfo = false;
		string currentScreenName = "";
		bool isCollected = false;
        GUIStyle guiStyle = new GUIStyle();
		Rect windowRect = new Rect(20, 20, 120, 425);
		Matrix4x4 matrix_P = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 600f, Screen.height / 1024f, 1f));
		Matrix4x4 matrix_L = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.height / 1024f, Screen.width / 600f, 1f));
		string title = "Jalvavan";
		static float padding = 50f;
		static float btn_size = 100f;

		int sSize = 0;
        public void SetScreen(UHScreenManager manager, string name)
        {
            if(manager != null)
            {
                manager.SetScreenData(name, true);
            }
        }
    

        /// <summary>
        /// Hides the overlay and asks the current screen manager to record its current fragment
        /// with the false flag; OnCompleteTakeScreenShot shows the overlay again only while
        /// force-capture mode is on.
        /// </summary>
        public void TakeScreenShot()
        {
			isShowCaptureUI = false;
			var lastManager = currentScreenManager;
            if (lastManager != null)
            {
                lastManager.SetScreenData(lastManager.GetScreenInfo().fragmentName, false);
            }
            else
                UHLog.LogError("[TakeScreenShot] GetLastScreenManager is null");
        }

		public void OnCompleteTakeScreenShot(string lastFileName)
		{
			if(isForceCaptureMode)
			{
				if (isShowCaptureUI == false)
					isShowCaptureUI = true;
			}
		}

        void StartForceCapture()
        {
            isForceCaptureMode = true;
        }

        void StopForceCapture()
        {
            isForceCaptureMode = false;
        }

        /// <summary>
        /// sSize is set here, so CalSize doubles sizes only after this has run; on a 2048-pixel
        /// screen the font becomes 40 and the window becomes 40, 40, 240, 850.
        /// </summary>
        public void ShowCaptureUI()
        {
            StartForceCapture();

			sSize = Mathf.Max(Screen.width, Screen.height);

            guiStyle.fontSize = (int)CalSize(20);

            windowRect = new Rect(CalSize(20), CalSize(20), CalSize(120), CalSize(425));
            isShowCaptureUI = true;
        }

        public void HideCaptureUI()
        {
            StopForceCapture();

            isShowCaptureUI = false;
        }


        void OnGUI()
        {
            // Checks the face-down gesture on every GUI event, even while the overlay is hidden.
            CheckFaceUp();

            if (isShowCaptureUI)
            {
                if (showInfo)
                {
                    GUI.Box(new Rect(0, 0, Screen.width, CalSize(70)), "Screen Infomation");
					GUI.Label(new Rect(10, 10, Screen.width, CalSize(20)), "Name : " + currentScreenName, guiStyle);
					GUI.Label(new Rect(10, 45, Screen.width, CalSize(20)), "Is Collected? : "+isCollected.ToString(), guiStyle);
                }


                windowRect = GUI.Window(0, windowRect, CaptureWindow, title);
            }
        }

		void CaptureWindow(int windowID)
        {
			// Buttons stack from padding and btn_size: at 50 and 100 they sit at y 50, 175 and 300
			// inside the 425-high window.
			padding = CalSize(50);
			btn_size = CalSize(100);
			if (GUI.Button(new Rect(CalSize(10), padding, btn_size, btn_size), "INFO"))
            {
                showInfo = !showInfo;
            }
			if (GUI.Button(new Rect(CalSize(10), padding + padding * 0.5f + btn_size, btn_size, btn_size), "CAPTURE"))
            {
                TakeScreenShot();
            }
			if (GUI.Button(new Rect(CalSize(10), padding * 2 + btn_size * 2 , btn_size, btn_size), "CLOSE"))
            {
                HideCaptureUI();
                // Clearing the timer stops a pending face-down reading from reopening the overlay
                // on the next FaceUp.
                time_FaceDown = 0;
            }
            GUI.DragWindow();
        }
        #endregion Capture

        #region FaceDown
        float time_FaceDown = 0;
        /// <summary>
        /// The first FaceDown reading stores Time.time, and a FaceUp more than one second later
        /// opens the overlay. Any FaceUp resets the timer, while other orientations keep a pending
        /// one.
        /// </summary>
        void CheckFaceUp()
        {
            if (!UHLog.isDebugMode)
                return;
            
            if (Input.deviceOrientation == DeviceOrientation.FaceDown)
            {
                if (time_FaceDown == 0)
                    time_FaceDown = Time.time;
            }
            else if (Input.deviceOrientation == DeviceOrientation.FaceUp)
            {
                if (time_FaceDown > 0 && Time.time - time_FaceDown > 1)
                {
                    ShowCaptureUI();
                }
                time_FaceDown = 0;
            }
        }
        #endregion FaceDown

        #region Others
        public void SetCurrentScreenName(UHScreenManager manager, string mName)
        {
			currentScreenManager = manager;
            currentScreenName = mName;
			// isCollected reflects UHDataManager's list for the current orientation.
			isCollected = UHDataManager.Get.hasScreenInfo(mName);
        }

        /// <summary>
        /// Doubles sizes when the longer side exceeds 1600 pixels: 20 becomes 40 on a 2048 screen
        /// and stays 20 on a 1280 one.
        /// </summary>
        float CalSize(float size)
        {
            float result = size;
            if(sSize > 1600)
            {
                result *= 2;
            }

            return result;
        }

        void DrawObjectOutline()
        {
            if (UHCaptureManager.Get != null && UHCaptureManager.Get.drawLine)
            {
                GUI.Box(UHCaptureManager.Get.objectRect, "", InitStyles(Color.red));
            }
        }

        /// <summary>
        /// Builds a new box style on each call, backed by a solid-colour texture from MakeTex.
        /// </summary>
        GUIStyle InitStyles(Color color)
        {
            GUIStyle style = null;
            if (style == null)
            {
                style = new GUIStyle(GUI.skin.box);
                style.normal.background = MakeTex(2, 2, color);
            }
            return style;
        }
        /// <summary>
        /// Fills every pixel with one colour and uploads it with Apply; each call allocates a new
        /// texture.
        /// </summary>
        Texture2D MakeTex(int width, int height, Color col)
        {
            Color[] pix = new Color[width * height];
            for (int i = 0; i < pix.Length; i++)
            {
                pix[i] = col;
            }
            Texture2D result = new Texture2D(width, height);
            result.SetPixels(pix);
            result.Apply();
            return result;
        }
        #endregion
    }
}
