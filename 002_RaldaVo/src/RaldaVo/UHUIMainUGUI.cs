using UnityEngine;
using System.Collections;
using RaldaVo.Commands;
using System.Collections.Generic;
using UniRx;

namespace RaldaVo
{
    public class UHUIMainUGUI : UHUIMain
    {
        UHScreenManager manager;
        UHUIScannerUGUI scanner;
        SETSCREEN_TYPE currentType;

        public override void OnAwake()
        {
            UHLog.Log("[ UHUIMain : Awake ]");
            StartCoroutine(Init());
        }

        IEnumerator Init()
        {
            UHLog.Log("[ UHUIMainNGUI : Init Start]");
            yield return new WaitForSeconds(0.5f);
            UHLog.SetDebugMode(true);
            UHMainManager.Get.UIMain_Ugui = this;
            manager = new UHScreenManager(gameObject, this);
            manager.getChildObjectFromParent = GetChildObjects;
            SetScan();
            SetObserveOnChildCountChange();
            UHLog.Log("[ UHUIMainNGUI : Init End]");
        }

        void SetObserveOnChildCountChange()
        {
            SetObserveChildCount(transform);
            List<Transform> list = new List<Transform>(transform.GetComponentsInChildren<Transform>());
            foreach (Transform l in list)
            {
                SetObserveChildCount(l);
                List<Transform> list2 = new List<Transform>(l.GetComponentsInChildren<Transform>());
                foreach (Transform l2 in list2)
                {
                    SetObserveChildCount(l2);
                }
            }
        }

        void SetObserveChildCount(Transform tr)
        {
            tr.ObserveEveryValueChanged(x => tr.childCount).Subscribe(x => SetScan());
        }

        public void SetScan()
        {
            if (scanner == null)
                scanner = new UHUIScannerUGUI();
            scanner.SetScan(gameObject);
        }

        public override void SetScreen(string setScreenName, string parentName, SETSCREEN_TYPE type)
        {
            if (manager == null)
                manager = new UHScreenManager(gameObject, this);
            currentType = type;
            if (type == SETSCREEN_TYPE.SHOW)
            {
                manager.SetScreenByMainUI(setScreenName, parentName, true);
            }
            else if (type == SETSCREEN_TYPE.HIDE)
            {
                UHMainManager.Get.StartCoroutine(CheckUIOpen());
            }
        }

        IEnumerator CheckUIOpen()
        {
            yield return new WaitForSeconds(1.0f);
            try
            {
                if (currentType == SETSCREEN_TYPE.HIDE)
                {
                    if (manager.lastSetScreenInfo.Count > 1)
                    {
                        KeyValuePair<string, string> log1 = manager.lastSetScreenInfo.Dequeue();
                        KeyValuePair<string, string> log2 = manager.lastSetScreenInfo.Dequeue();
                        manager.lastSetScreenInfo.Enqueue(log1);
                        manager.lastSetScreenInfo.Enqueue(log2);
                        KeyValuePair<string, string> str = manager.lastSetScreenInfo.Peek();
                        manager.SetScreenByMainUI(str.Key, str.Value, true);
                    }
                }
            }
            catch (System.Exception ex)
            {
                UHLog.Log(ex.ToString());
            }
            yield return null;
        }

        ObjectInfo[] GetChildObjects(GameObject parent)
        {
            List<ObjectInfo> objList = new List<ObjectInfo>();
            try
            {
                List<Transform> list = new List<Transform>(parent.GetComponentsInChildren<Transform>());
                foreach (Transform l in list)
                {
                    ObjectInfo info = new ObjectInfo();
                    UHRect rect = new UHRect();
                    string objectName = l.gameObject.name;
                    UI_OBJECT_TYPE objectType = UHUtil.GetObjectType(l.gameObject);
                    string buttonMethod = "NONE";
                    info.objectType = objectType.ToString();

                    if (objectType.Equals(UI_OBJECT_TYPE.BUTTON))
                    {
                        UnityEngine.UI.Button button = l.gameObject.GetComponent<UnityEngine.UI.Button>();
                        if (button != null)
                        {
                            if (button.onClick.GetPersistentEventCount() > 0)
                                buttonMethod = button.onClick.GetPersistentMethodName(0);

                            RectTransform rtTransform = l.gameObject.GetComponent<RectTransform>();
                            if(rtTransform != null)
                            {
                                rect = new UHRect(UHUtil.RectTransformToScreenSpace(rtTransform));
                            }
                        }
                    }

                    else if (objectType.Equals(UI_OBJECT_TYPE.TOGGLE))
                    {
                        UnityEngine.UI.Toggle toggle = l.gameObject.GetComponent<UnityEngine.UI.Toggle>();
                        if (toggle != null)
                        {
                            if (toggle.onValueChanged.GetPersistentEventCount() > 0)
                                buttonMethod = toggle.onValueChanged.GetPersistentMethodName(0);

                            RectTransform rtTransform = l.gameObject.GetComponent<RectTransform>();
                            if (rtTransform != null)
                            {
                                rect = new UHRect(UHUtil.RectTransformToScreenSpace(rtTransform));
                            }
                        }
                    }

                    string parentName = l.gameObject.transform.parent != null ? l.gameObject.transform.parent.name : "";
                    info.objectId = UHUtil.GetObjectID(info.objectType, objectName, parentName, Application.loadedLevelName, buttonMethod);
                    info.rect = rect;

                    if (l.gameObject.active && !info.objectType.Equals(UI_OBJECT_TYPE.NONE.ToString()))
                    {
                        objList.Add(info);
                    }

                    if (objectType.Equals(UI_OBJECT_TYPE.BUTTON) || objectType.Equals(UI_OBJECT_TYPE.TOGGLE))
                    {
                        if (l.gameObject.GetComponent<UHClickEvent>() == null)
                        {
                            l.gameObject.AddComponent<UHClickEvent>();
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                UHLog.Log(e.ToString());
            }
            return objList.ToArray();
        }
    }
}
