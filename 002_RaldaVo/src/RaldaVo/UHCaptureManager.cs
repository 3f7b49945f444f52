/*
 * Takes full-screen and per-object screenshots, saves them as image files under
 * FilePath.CAPTURE_DIR and passes each saved path to UHMainManager.Get.SessionMgr for sending. The
 * class is reached through the lazily created Get singleton, and it runs all of its coroutines on
 * UHDataManager.Get. Object captures read pixels from the rendered frame, write a JPG, register
 * the request, and then schedule one delayed ExcuteImageTask call per batch. They also leave
 * objectRect and drawLine set for other code to read.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

namespace RaldaVo
{
	public class UHCaptureManager {

		/// <summary>
		/// Created on the first read of Get; assigning null through the setter makes the next read
		/// build a new instance.
		/// </summary>
		private static UHCaptureManager instance;

		/// <summary>
		/// Bottom-left-origin screen rect of the last captured object; it is set together with
		/// drawLine.
		/// </summary>
		public Rect objectRect;
		public bool drawLine = false;
		public static UHCaptureManager Get{
			get{
				if (instance == null)
					instance = new UHCaptureManager();
		
				return instance;
			}set{
				instance = value;
			}
		}

		/// <summary>
		/// Example: with name "home", mName becomes CAPTURE_DIR + "home" + EXT_IMAGE, and
		/// android_fileName becomes FILE_ROOT_PATH + "/home" + EXT_IMAGE.
		/// </summary>
		public void CaptureScreenshot(ScreenInfo screenInfo, string name)
	    {
	        string mName = string.Format("{0}{1}{2}", FilePath.CAPTURE_DIR, name, FilePath.EXT_IMAGE);
	        string android_fileName = string.Format("{0}/{1}{2}", FilePath.FILE_ROOT_PATH, name, FilePath.EXT_IMAGE);

	        UHLog.Log("folder : {0}", FilePath.CAPTURE_FOLDER_NAME);
	        UHLog.Log("dir : {0}", FilePath.CAPTURE_DIR);
	        UHLog.Log("mName : {0}", mName);
	        UHLog.Log("dic_path : {0}", FilePath.FILE_ROOT_PATH);

	        try
	        {
	            if (!System.IO.Directory.Exists(FilePath.CAPTURE_DIR))
	            {
	                UHLog.Log("Folder : {0} is not exist", FilePath.CAPTURE_DIR);
	                System.IO.Directory.CreateDirectory(FilePath.CAPTURE_DIR);
	            }

				// This is true on any Android device; it picks the relative-name capture followed
				// by a polled move.
				bool isAndroidOreo = UnityEngine.Application.platform == RuntimePlatform.Android;
	            // If an image with this name already exists, nothing is captured and no send is
	            // requested.
	            if (!System.IO.File.Exists(mName))
	            {
	                Debug.LogFormat("CaptureScreenshot : {0}", mName);

	                if (isAndroidOreo)
	                {
	                    UnityEngine.ScreenCapture.CaptureScreenshot(name + ".jpg");
	                }
	                else
	                {
	                    UnityEngine.ScreenCapture.CaptureScreenshot(mName);
	                }

	                // ScreenCapture writes its file later in the frame, so both branches wait
	                // before sending: Android polls for the file, while other platforms use a
	                // fixed delay.
	                if (isAndroidOreo)
	                    UHDataManager.Get.StartCoroutine(MoveFile(screenInfo, android_fileName, mName, name));
	                else
	                    UHDataManager.Get.StartCoroutine(SendFile(screenInfo, mName, name));
	            }
	            else
	            {
	                Debug.LogFormat("CaptureScreenshot : File exist {0}", mName);
	            }
	        }
	        catch (UnityException e)
	        {
	            Debug.LogException(e);
	        }
	    }

	    /// <summary>
	    /// Starts the capture and returns at once; the caller gets no completion signal.
	    /// </summary>
	    public void CaptureObjectImage(ScreenInfo s, ObjectInfo o)
	    {
	        UHDataManager.Get.StartCoroutine(CaptureObjectImageRutine(s, o));
	    }

	    public IEnumerator CaptureObjectImageRutine(ScreenInfo s, ObjectInfo o)
	    {
	        // An objectId already known to UHDataManager is not captured again, but
	        // SendObjectImage is still scheduled below.
	        if (!UHDataManager.Get.hasObjectInfo(o.objectId))
	        {
	            string objectPath = string.Format("{0}{1}{2}", FilePath.CAPTURE_DIR, o.objectId, FilePath.EXT_IMAGE);

	            yield return UHDataManager.Get.StartCoroutine(takeObjectScreenShot(s, o, objectPath));
	        }

	        yield return new WaitForEndOfFrame();

	        UHDataManager.Get.StartCoroutine(SendObjectImage());
	    }

	    public void CaptureObjectImages(ScreenInfo s, List<ObjectInfo> objects)
	    {
	        UHDataManager.Get.StartCoroutine(CaptureObjectImagesRutine(s, objects));
	    }

	    /// <summary>
	    /// Objects are captured one after another, each waiting for the previous capture to finish,
	    /// and a single SendObjectImage follows. An empty list still schedules that send.
	    /// </summary>
	    public IEnumerator CaptureObjectImagesRutine(ScreenInfo s, List<ObjectInfo> objects)
	    {
	        foreach (ObjectInfo o in objects)
	        {
	            if (!UHDataManager.Get.hasObjectInfo(o.objectId))
	            {
	                string objectPath = string.Format("{0}{1}{2}", FilePath.CAPTURE_DIR, o.objectId, FilePath.EXT_IMAGE);

	                yield return UHDataManager.Get.StartCoroutine(takeObjectScreenShot(s, o, objectPath));
	            }
	        }

	        yield return new WaitForEndOfFrame();

	        UHDataManager.Get.StartCoroutine(SendObjectImage());
	    }

	    /// <summary>
	    /// Waits 0.2 s and then for the end of the frame, so that ReadPixels reads a completed
	    /// frame. A rect with negative left or top, or with a width or height of zero, is skipped:
	    /// nothing is written and nothing is registered.
	    /// </summary>
	    public IEnumerator takeObjectScreenShot(ScreenInfo s, ObjectInfo o, string savePath)
	    {
	        yield return new WaitForSeconds(0.2f);
	        yield return new WaitForEndOfFrame();

	        try {
	            int width = o.rect.w;
	            int height = o.rect.h;

	            int startX = o.rect.l;
	            int startY = o.rect.t;

	            if(startX > -1 && startY > -1 && width > 0 && height > 0)
	            {
	                Rect rect = new Rect(startX, startY, width, height);

	                UHLog.Log("===================================");
	                UHLog.Log("Name : {0}", o.objectId);
	                UHLog.Log("Rect : {0}", rect.ToString());
	                UHLog.Log("===================================");

	                Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
	                tex.ReadPixels(rect, 0, 0);
	                tex.Apply();

	                byte[] bytes = tex.EncodeToJPG();
	                // The texture is destroyed once its JPG bytes are taken, so that every capture
	                // does not leave a texture behind.
	                GameObject.DestroyImmediate(tex, true);

	                System.IO.File.WriteAllBytes(savePath, bytes);

	                UHDataManager.Get.AddObjectImage(o.objectId);

	                UHMainManager.Get.SessionMgr.AddObjectRequest(s, o, savePath, o.objectId);

	                // Converts the top-based t to a bottom-left origin; for example, Screen.height
	                // 1920, t 100 and h 200 give y = 1920 − 300 = 1620.
	                objectRect = new Rect(startX, Screen.height - (o.rect.t + height), width, height);
	                drawLine = true;
	            }
	        } catch(System.Exception e) {
	            UHLog.Log(e.ToString());
	        }
	    }

	    /// <summary>
	    /// Waits 0.5 s, then polls up to 20 more times at 0.5 s intervals (at most about 10.5 s)
	    /// for the Android capture. If the file never appears, nothing is moved or sent.
	    /// </summary>
	    private IEnumerator MoveFile(ScreenInfo screenInfo, string android_fileName, string mName, string fileName)
	    {
	        yield return new WaitForSeconds(0.5f);

	        for (int i = 0; i < 20 && !System.IO.File.Exists(android_fileName); i++)
	            yield return new WaitForSeconds(0.5f);

	        if (System.IO.File.Exists(android_fileName))
	        {
	            System.IO.File.Move(android_fileName, mName);
	            UHMainManager.Get.SessionMgr.RequestSendScreenShot(screenInfo, mName, fileName);
	        }
	    }

	    /// <summary>
	    /// Gives ScreenCapture 0.5 s to write the file before requesting the send.
	    /// </summary>
	    private IEnumerator SendFile(ScreenInfo screenInfo, string filePath, string fileName)
	    {
	        yield return new WaitForSeconds(0.5f);

	        UHMainManager.Get.SessionMgr.RequestSendScreenShot(screenInfo, filePath, fileName);
	    }

	    /// <summary>
	    /// Runs after each single or batch object capture; after a one-second pause it triggers
	    /// SessionMgr.ExcuteImageTask.
	    /// </summary>
	    private IEnumerator SendObjectImage()
	    {
	        UHLog.Log("SendObjectImage Excute");
	        yield return new WaitForSeconds(1f);

	            UHMainManager.Get.SessionMgr.ExcuteImageTask();
	    }
	}
}
