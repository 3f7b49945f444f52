/*
 * Bridges Unity C# to an Android Java service manager through Unity's JNI wrappers. A lazily
 * created singleton looks up the player's current activity, that activity's application context
 * and the static manager class. Each public method then forwards one static call: starting or
 * stopping the service, passing event data, turning on exception handling, a timer or debug mode,
 * showing a toast, or reading the version code. Every method does nothing off Android and calls
 * init itself when the handles are missing, so callers need no setup order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UHCOMMON;
namespace MelraRia 
{
	public class UHAndroidConnector
	{
		/// <summary>
		/// Shared instance, created on the first read of Get and replaceable through its setter.
		/// </summary>
		static UHAndroidConnector instance;
		/// <summary>
		/// JNI handles filled by init. They stay null off Android and until init runs, and every
		/// method checks for this before making a call.
		/// </summary>
		AndroidJavaClass unityPlayer;
		AndroidJavaObject currentActivity;
		AndroidJavaClass jalvavan;
		AndroidJavaObject mContext;

		/// <summary>
		/// Java class names must match the Android library exactly; init resolves the manager name.
		/// </summary>
		string CLASS_UH_SERVICE_MANAGER = "jalvavan.io.unity_service.UHServiceManager";
		string CLASS_MAINACTIVITY = "jalvavan.io.unity_service.MainActivity";

		/// <summary>
		/// Java static method names. CallStatic matches them by name and argument types at runtime,
		/// so a rename or a signature change fails only when running on a device.
		/// </summary>
		string FUN_setContext = "setContext";
		string FUN_startService = "startService";
		string FUN_stopService = "stopService";
		string FUN_startActivity = "startActivity";
		string FUN_setActionData= "setActionData";

		string FUN_showToast = "showToast";


		public static UHAndroidConnector Get
		{
			get{
				if(instance==null) instance = new UHAndroidConnector ();
				return instance;
			}

			set{
				instance = value;
			}
		}


		/// <summary>
		/// Resolves the activity, then its application context, then the manager class. A second
		/// call replaces all four handles.
		/// </summary>
		public void init()
		{
			if (Application.platform == RuntimePlatform.Android) {
				unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
				mContext = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
				jalvavan =  new AndroidJavaClass(CLASS_UH_SERVICE_MANAGER);
			}
		}

		public void StartAndroidService()
		{
			if (Application.platform == RuntimePlatform.Android) { 
			if (unityPlayer == null) init ();
				jalvavan.CallStatic( FUN_setContext , mContext);
			jalvavan.CallStatic (FUN_startService , mContext , 10);
			}
		}

		public void SetAndroidHandleException()
		{
			if (Application.platform == RuntimePlatform.Android) {
				if (unityPlayer == null) init ();
				jalvavan.CallStatic( FUN_setContext , mContext);
				jalvavan.CallStatic ("setAndroidHandleException");
			}
		}

		public void InitExceptionHandler()
		{
			if (Application.platform == RuntimePlatform.Android) {
				if (unityPlayer == null) init ();
				jalvavan.CallStatic ("initExceptionHandler");
			}
		}

		public void InitTimer()
		{
			if (Application.platform == RuntimePlatform.Android) {
				if (unityPlayer == null) init ();
				jalvavan.CallStatic ("startTimer", 10);
			}
		}

		public void StopTimer()
		{
			if (Application.platform == RuntimePlatform.Android) {
				if (unityPlayer == null) init ();
				jalvavan.CallStatic ("stopTimer");
			}
		}


		public void SetActionData(string url , string jsonStr, byte[] data)
		{

			if (Application.platform == RuntimePlatform.Android) {
				if (unityPlayer == null) init ();
				jalvavan.CallStatic ( FUN_setActionData, url,jsonStr,data);
			} 
			else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			
			}
		}


		public void StopService()
		{
			if (Application.platform == RuntimePlatform.Android) {
				if (unityPlayer == null) init ();
				jalvavan.CallStatic (FUN_stopService);
			}
		}
		public void ShowToast(string msg)
		{
			if (Application.platform == RuntimePlatform.Android) {
				if (jalvavan == null) init ();
				jalvavan.CallStatic (FUN_showToast , mContext , msg);
			}
		}

		public void AndroidCrashTest()
		{
			if (Application.platform == RuntimePlatform.Android) {
				if (unityPlayer == null) init ();
				jalvavan.CallStatic ("androidCrashTest");
			}
		}


		public void SetDevMode()
		{
			if (Application.platform == RuntimePlatform.Android) {
				if (unityPlayer == null) init ();
				jalvavan.CallStatic ("SetDebug", true);
			}
		}

		/// <summary>
		/// Asks the PackageManager for this app's own package info with flags 0 and reads its
		/// versionCode field. Off Android it returns 0.
		/// </summary>
		public int GetVersionCode()
		{
			UHLog.Log ("======== GetVersionCode ========");
			if (Application.platform == RuntimePlatform.Android) {
				if (unityPlayer == null) init ();

				UHLog.Log ("======== VERSIONCODE ========");
				string packageName = currentActivity.Call<string> ("getPackageName");
				int version;
				using (AndroidJavaObject PManager = currentActivity.Call<AndroidJavaObject> ("getPackageManager"))
				using (AndroidJavaObject PackInfo = PManager.Call<AndroidJavaObject> ("getPackageInfo", packageName, 0))
					version = PackInfo.Get <int>("versionCode");
				UHLog.Log ("VERSIONCODE = " + version);
				return version ;
			}
			else
				return 0;
		}

	}
}
