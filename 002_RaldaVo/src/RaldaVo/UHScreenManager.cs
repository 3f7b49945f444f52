/*
 * Builds ScreenInfo records for the UI view or scene currently on screen and registers them with
 * UHDataManager. When UHDataManager reports a dev server, it also registers this manager with
 * UHMainManager's session and starts delayed coroutines that capture a screenshot and per-object
 * images through UHCaptureManager. The GameObject and Canvas constructors with position arguments
 * subscribe through UniRx, so SetScreenData runs again whenever the watched object turns active or
 * the canvas turns enabled. Child ObjectInfo arrays come from the two caller-supplied delegates,
 * so callers assign them before any capture runs. The fields lastScreenId, lastSetScreenTime and
 * lastSetScreenInfo carry state between calls to throttle and skip repeated screens.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using UniRx;

namespace RaldaVo
{
    public class UHScreenManager
    {
        /// <summary>
        /// Supplies the ObjectInfo entries for all gathered views; SetScreenData and
        /// CaptureObjectImage pass it the contents of childViews.
        /// </summary>
        public delegate ObjectInfo[] GetChildObject(GameObject[] parents);


        /// <summary>
        /// Supplies the ObjectInfo entries found under one parent; only the main-UI path uses it,
        /// passing the root object.
        /// </summary>
        public delegate ObjectInfo[] GetChildObjectFromParent(GameObject parents);

        MonoBehaviour mono;
        GameObject mObject;
        Canvas canvas;

        public GetChildObject getChildObject = null;
        public GetChildObjectFromParent getChildObjectFromParent = null;

        /// <summary>
        /// Views whose children are described; every instance-based constructor seeds it with the
        /// root object, and SetChildViews appends to it.
        /// </summary>
        public List<GameObject> childViews;

        public ScreenInfo mScreenInfo;

        string UI_TYPE_NONE = UI_OBJECT_TYPE.NONE.ToString();

        /// <summary>
        /// Width and height are always taken from Screen at construction, so a later resolution
        /// change is not reflected in new ScreenInfo sizes.
        /// </summary>
        int width = 0;
        int height = 0;
        int cpX = 0;
        int cpY = 0;

        string customName = "";

        /// <summary>
        /// HUD and scene flags are fixed by the constructor and exposed read-only through isHudUI
        /// and isScene.
        /// </summary>
        bool mIsHudUI = false;

        bool mIsScene = false;

        /// <summary>
        /// Time.time of the last accepted SetScreenByMainUI call, used for its 0.5 second throttle.
        /// </summary>
        float lastSetScreenTime = 0f;

        /// <summary>
        /// Holds at most the two most recent (screen name, parent name) pairs recorded by
        /// SetScreenByMainUI.
        /// </summary>
        public Queue<KeyValuePair<string, string>> lastSetScreenInfo = new Queue<KeyValuePair<string, string>>();

        public UHScreenManager(GameObject o, MonoBehaviour m, int width, int height, int cpX, int cpY, bool isHud, string customName = "")
        {
            mObject = o;
            mono = m;
            this.width = Screen.width;
            this.height = Screen.height;
            this.cpX = cpX;
            this.cpY = cpY;
            this.customName = customName;
            mIsHudUI = isHud;
            childViews = new List<GameObject>();
            childViews.Add(mObject);

            // UniRx ObserveEveryValueChanged checks activeSelf every frame and also emits the
            // current value at subscription, so an object that is already active triggers
            // SetScreenData immediately; the Where keeps only true values.
            o.ObserveEveryValueChanged(x => o.activeSelf)
                .Where(x => x)
                .Subscribe(x => SetScreenData());
        }

        public UHScreenManager(Canvas c, MonoBehaviour m, int width, int height, int cpX, int cpY, bool isHud, string customName = "")
        {
            mObject = c.gameObject;
            canvas = c;
            mono = m;
            this.width = Screen.width;
            this.height = Screen.height;
            this.cpX = cpX;
            this.cpY = cpY;
            this.customName = customName;
            mIsHudUI = isHud;
            childViews = new List<GameObject>();
            childViews.Add(mObject);

            // Here the watched value is the Canvas's enabled flag, not the GameObject's active
            // state, while the observation is attached to the canvas's GameObject.
            mObject.ObserveEveryValueChanged(x => c.enabled)
                .Where(x => x)
                .Subscribe(x => SetScreenData());
        }

        /// <summary>
        /// This constructor sets up no change subscription, so SetScreenData or SetScreenByMainUI
        /// must be called explicitly.
        /// </summary>
        public UHScreenManager(GameObject o, MonoBehaviour m)
        {
            mObject = o;
            mono = m;
            width = Screen.width;
            height = Screen.height;
            cpX = 0;
            cpY = 0;
            customName = "";
            mIsHudUI = false;
            childViews = new List<GameObject>();
            childViews.Add(mObject);

            lastSetScreenInfo = new Queue<KeyValuePair<string, string>>();
        }

        /// <summary>
        /// Scene-mode instance with no view object, meant for SetScreenData_Scene; childViews stays
        /// unset here and lastSetScreenInfo comes from its field initializer.
        /// </summary>
        public UHScreenManager()
        {
            mObject = null;
            mono = null;
            width = Screen.width;
            height = Screen.height;
            cpX = 0;
            cpY = 0;
            customName = "";
            mIsScene = true;
        }

        public void SetCustomViewName(string name)
        {
            UHLog.Log("SetCustomViewName : {0}", name);
            customName = name;
        }

        /// <summary>
        /// Appends without checking for duplicates; a null or empty array leaves the list
        /// unchanged, and any exception is swallowed.
        /// </summary>
        public void SetChildViews(GameObject[] views)
        {
            try
            {
                if (views == null || views.Length < 1) return;
                if (childViews == null) childViews = new List<GameObject>();
                for (int i = 0; i < views.Length; i++)
                {
                    childViews.Add(views[i]);
                }
            }
            catch (Exception)
            {
            }
        }

        public bool isActive
        {
            // Unity's object-to-bool conversion is false for a null or destroyed object, so this
            // reports inactive in both cases.
            get{return mObject ? mObject.activeSelf : false;}
        }

        public bool isHudUI
        {
            get{return mIsHudUI;}
        }

        public bool isScene
        {
            get{return mIsScene;}
        }

        /// <summary>
        /// Registers a whole scene as a screen whose id is built from "SCENE" and the scene name;
        /// it has an empty object list, and its screenshot is requested only when no stored info
        /// exists for sceneName.
        /// </summary>
        public void SetScreenData_Scene(String sceneName)
        {
            try
            {
                if (UHDataManager.Get == null)
                {
                    UHLog.LogError("SetScreenData.UHDataManager is null");
                    return;
                }

                string objId = UHUtil.GetObjectID("SCENE",sceneName);
                // Overwrites customName, so later GetScreenInfo and SetScreenData calls on this
                // instance use the scene name as the view name.
                customName = sceneName;
				ScreenInfo s = new ScreenInfo
				{
					fragmentName = "[SCENE] " + sceneName,
					size = new Size(width, height),
					location = new Size(cpX, cpY),
					screenType = 0,
					screenId = objId,
				};

                s.objectInfos = new ObjectInfo[0];

				if(UHDataManager.Get != null)
				{
                    lastScreenId = objId;
					UHDataManager.Get.SetScreenInfo(s);

                    if (UHDataManager.Get.isDevServer)
                    {
                        UHMainManager.Get.SetCurrentScreenName(this, sceneName);
                        UHMainManager.Get.SessionMgr.AddScreenId(this);

                        if (!UHDataManager.Get.hasScreenInfo(sceneName))
                        {
                            UHLog.Log("SetScreenData / isDevServer /  Call CaptureScreenShot");
                            // The coroutine runs on UHMainManager rather than mono, because the
                            // scene-mode constructor leaves mono null.
                            UHMainManager.Get.StartCoroutine(CaptureScreenShot(s, sceneName, 0.2f));
                        }
                    }
					this.mScreenInfo = s;
				}
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Registers a main-UI screen from an explicit name and parent, with calls less than 0.5
        /// seconds apart ignored; object images are taken from getChildObjectFromParent on the root
        /// object instead of from childViews.
        /// </summary>
        public void SetScreenByMainUI(string setScreenName, string parentName, bool saveAction = true)
        {
            try
            {
                if (UHDataManager.Get == null)
                {
                    UHLog.Log("SetScreenByMainUI : UHDataManager is null");
                    return;
                }

                // Throttle example: a call at Time.time 10.2 after one accepted at 10.0 gives 0.2
                // < 0.5 and returns; a call at 10.6 proceeds and resets the timer.
                if (Time.time - lastSetScreenTime < 0.5f) return;

                UHLog.Log("######################################");
                lastSetScreenTime = Time.time;

                string viewname = !string.IsNullOrEmpty(customName) ? customName : mObject.name;

                // A non-empty setScreenName takes priority over both customName and the object
                // name.
                viewname = setScreenName != "" ? setScreenName : viewname;

                UHLog.Log("1 lastScreenName : {0}  /  setScreenName : {1}", lastScreenName, setScreenName);

                lastScreenName = setScreenName;

                UHLog.Log("2 lastScreenName : {0}  /  setScreenName : {1}", lastScreenName, setScreenName);

                KeyValuePair<string, string> temp = new KeyValuePair<string, string>(setScreenName, parentName);

                UHLog.Log("SetScreenByMainUI : lastSetScreenInfo.Count = {0} / lastSetScreenInfo.Contains(temp) = {1}", lastSetScreenInfo.Count, lastSetScreenInfo.Contains(temp));


                lastSetScreenInfo.Enqueue(temp);

                // Trims the queue to two entries; after calls A, B and C it holds B then C. The
                // earlier Contains check is only logged and does not stop a repeat.
                if (lastSetScreenInfo.Count > 2) lastSetScreenInfo.Dequeue();

                UHLog.Log("SetScreenByMainUI : lastSetScreenInfo.Count = {0}", lastSetScreenInfo.Count);

                UHLog.Log("SetScreenByMainUI : {0} / {1}", viewname, 1);
                string objId = UHUtil.GetObjectID("SCREEN", viewname, parentName, Application.loadedLevelName, "");


                ScreenInfo s = new ScreenInfo
                {
                    fragmentName = viewname,
                    size = new Size(width, height),
                    location = new Size(cpX, cpY),
                    screenType = 0,
                    screenId = objId,
                };

                // Checked before SetScreenInfo stores the new record, so the screenshot decision
                // reflects whether info existed before this call.
                bool hasScreenData = UHDataManager.Get.hasScreenInfo(viewname);

                if (UHDataManager.Get != null)
                {
                    lastScreenId = objId;
                    UHDataManager.Get.SetScreenInfo(s);
                    if (UHDataManager.Get.isDevServer)
                    {
                        UHMainManager.Get.SetCurrentScreenName(this, viewname);
                        UHMainManager.Get.SessionMgr.AddScreenId(this);

                        // With saveAction false, a screenshot is always taken and tagged with the
                        // current scene name; otherwise it is taken only for a screen with no
                        // stored info.
                        if (!saveAction)
                        {
                            s.activityName = UHDataManager.Get.currentSceneName;
                            UHMainManager.Get.StartCoroutine(CaptureScreenShot(s, viewname, 1.0f));
                        }
                        else
                        {
                            if (!hasScreenData)
                            {
                                UHLog.Log("SetScreenByMainUI / isDevServer /  Call CaptureScreenShot");
                                UHMainManager.Get.StartCoroutine(CaptureScreenShot(s, viewname, 1.0f));
                            }
                        }

                        UHLog.Log("SetScreenByMainUI : {0} / {1}", viewname, 6);
                        UHMainManager.Get.StartCoroutine(CaptureObjectImageMainUI(s, 0.5f));
                    }
                    mScreenInfo = s;
                    UHLog.Log("SetScreenByMainUI : {0} / {1}", viewname, "End");
                    UHLog.Log("######################################");
                }
            }
            catch (Exception e)
            {
                UHLog.Log(e + "");
            }
        }

        string lastScreenName = "";

        /// <summary>
        /// Describes the root view (or setScreenName) under its parent name, stores it when
        /// saveAction is true, and on a dev server gathers child objects and schedules captures on
        /// mono.
        /// </summary>
        public void SetScreenData(string setScreenName = "", bool saveAction = true)
        {
            try
            {
                string viewname = !string.IsNullOrEmpty(customName) ? customName : mObject.name;

                viewname = setScreenName != "" ? setScreenName : viewname;
                UHLog.Log("SetScreenData : {0} / {1}", viewname, 1);

                if (UHDataManager.Get == null)
                {
                    UHLog.LogError("SetScreenData.UHDataManager is null");
                    return;
                }

                // Falls back to "root" when there is no object or no parent, so the id for a
                // top-level view uses "root" as its parent part.
                string parentName = mObject == null ? "root" : mObject.transform.parent == null ? "root" : mObject.transform.parent.name;

                string objId = UHUtil.GetObjectID("SCREEN", viewname, parentName, Application.loadedLevelName, "");
                ScreenInfo s = new ScreenInfo
                {
                    fragmentName = viewname,
                    size = new Size(width, height),
                    location = new Size(cpX, cpY),
                    screenType = 0,
                    screenId = objId,
                };

                if (saveAction)
                {
                    // Skips the whole update when the last recorded action was already SET_SCREEN
                    // for this exact id.
                    if (CheckLastScreenData(objId)) return;
                }



                bool hasScreenData = UHDataManager.Get.hasScreenInfo(viewname);

                if (UHDataManager.Get != null)
                {
                    // Children are gathered at this point only for a screen with no stored info;
                    // CaptureObjectImage gathers them again after its delay anyway.
                    if (UHDataManager.Get.isDevServer && !hasScreenData)
                    {
                        if (getChildObject != null)
                        {
                            if (childViews != null && childViews.Count > 0)
                            {

                                s.objectInfos = new ObjectInfo[childViews.Count];
                                s.objectInfos = getChildObject.Invoke(childViews.ToArray());
                            }
                        }
                    }

                    // With saveAction false, the record is neither stored nor assigned to
                    // lastScreenId, but it still becomes mScreenInfo below.
                    if (saveAction)
                    {
                        lastScreenId = objId;
                        UHDataManager.Get.SetScreenInfo(s);
                    }
                }

                if (UHDataManager.Get != null)
                {
                    if (UHDataManager.Get.isDevServer)
                    {
                        UHMainManager.Get.SetCurrentScreenName(this, viewname);
                        UHMainManager.Get.SessionMgr.AddScreenId(this);

                        if (!saveAction)
                        {
                            s.activityName = UHDataManager.Get.currentSceneName;
                            // These coroutines are hosted by mono, so they follow that
                            // MonoBehaviour's lifetime rather than UHMainManager's.
                            mono.StartCoroutine(CaptureScreenShot(s, viewname, 1.0f));
                        }
                        else
                        {
                            if (!hasScreenData)
                            {
                                UHLog.Log("SetScreenData / isDevServer /  Call CaptureScreenShot");
                                mono.StartCoroutine(CaptureScreenShot(s, viewname, 1.0f));
                            }
                        }

                        UHLog.Log("SetScreenData : {0} / {1}", viewname, 6);
                        mono.StartCoroutine(CaptureObjectImage(s, 0.5f));
                    }

                }

                mScreenInfo = s;
                UHLog.Log("SetScreenData : {0} / {1}", viewname, "End");
            }
            catch (Exception e)
            {
                UHLog.Log(e + "");
            }
        }

        /// <summary>
        /// Id most recently passed to UHDataManager.SetScreenInfo by any of the three registration
        /// methods; CheckLastScreenData compares against it.
        /// </summary>
        string lastScreenId = "";

        /// <summary>
        /// Returns true only when both match. For example, if the last action is SET_SCREEN and
        /// lastScreenId equals the new id, it returns true; if the last action is another type, it
        /// returns false even with the same id.
        /// </summary>
        private bool CheckLastScreenData(string screenId)
        {
            ActionFlowModel lastActionData = UHGameDataSO.Get.GetLastActionData();
            if (lastActionData.type == JalvavanSessionManager.GActionType.SET_SCREEN && lastScreenId == screenId)
            {

                return true;
            }

            return false;
        }

        /// <summary>
        /// WaitForSeconds uses scaled time, so with Time.timeScale at 0 the capture does not happen
        /// until time resumes.
        /// </summary>
        private IEnumerator CaptureScreenShot(ScreenInfo screenInfo, string mName, float delay = 1.0f)
        {
            yield return new WaitForSeconds(delay);

            UHCaptureManager.Get.CaptureScreenshot(screenInfo, mName);
        }

        private IEnumerator CaptureObjectImage(ScreenInfo s, float delay = 0.5f)
        {
            yield return new WaitForSeconds(delay);
            // Object infos are queried again after the delay and replace whatever the ScreenInfo
            // held, so the images reflect the view as it is at capture time.
            s.objectInfos = getChildObject.Invoke(childViews.ToArray());
            UHCaptureManager.Get.CaptureObjectImages(s, new List<ObjectInfo>(s.objectInfos));
        }

        private IEnumerator CaptureObjectImageMainUI(ScreenInfo s, float delay = 0.5f)
        {
            yield return new WaitForSeconds(delay);
            s.objectInfos = getChildObjectFromParent.Invoke(mObject);
			UHCaptureManager.Get.CaptureObjectImages(s, new List<ObjectInfo>(s.objectInfos));
        }

        /// <summary>
        /// Builds the ScreenInfo lazily on first request; if UHDataManager is missing then, this
        /// returns null and the build is tried again next call.
        /// </summary>
        public ScreenInfo GetScreenInfo()
        {
            if(mScreenInfo == null)
            {
                SetScreenInfo();
            }

            return mScreenInfo;
        }

        /// <summary>
        /// Builds and caches a ScreenInfo with the same id scheme as SetScreenData but never stores
        /// it in UHDataManager; it only registers with the session. The view name is empty when
        /// there is neither a customName nor an object.
        /// </summary>
        void SetScreenInfo()
        {
            string viewname = "";
			if (customName != "") viewname = customName;
			else if(mObject != null) viewname = mObject.name;

            UHLog.Log("SetScreenInfo : {0} / {1}", viewname, 1);

            if (UHDataManager.Get == null)
            {
                UHLog.Log("UHDataManager is null");
                return;
            }

            string parentName = mObject == null ? "root" : mObject.transform.parent == null ? "root" : mObject.transform.parent.name;

            string objId = UHUtil.GetObjectID("SCREEN", viewname, parentName, Application.loadedLevelName, "");
            ScreenInfo s = new ScreenInfo
            {
                fragmentName = viewname,
                size = new Size(width, height),
                location = new Size(cpX, cpY),
                screenType = 0,
                screenId = objId,
            };


            mScreenInfo = s;

            UHMainManager.Get.SetCurrentScreenName(this, viewname);
            UHMainManager.Get.SessionMgr.AddScreenId(this);

            UHLog.Log("SetScreenInfo : {0} / {1}", viewname, "End");
        }


        /// <summary>
        /// Captures one object's image against the given screen, with no delay.
        /// </summary>
        public void CaptureObjectImage(ScreenInfo s, ObjectInfo o)
        {
            UHCaptureManager.Get.CaptureObjectImage(s, o);
        }

        /// <summary>
        /// Removes this manager from the session's screen ids; failures are only logged with their
        /// stack trace.
        /// </summary>
        public void Remove()
        {
            try
            {
                UHMainManager.Get.SessionMgr.RemoveScreenId(this);
            }
            catch (Exception e)
            {
                UHLog.Log(e.StackTrace + "");
            }
        }
    }
}
