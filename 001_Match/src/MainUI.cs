/*
 * Builds one persistent interface root and routes all screen handling through the UIManager stored
 * in UIManager.uiMainMgr. Initialize loads the root and finds or adds its UIManager, EventSystem,
 * GraphicRaycaster and DepthManager in that order, and it keeps the root across scene loads.
 * SettingUI then opens each fixed overlay once, and the remaining methods show, hide, look up and
 * remove screens by their UI enum slot. Most of these methods assume Initialize has already
 * succeeded.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public static class MainUI
{
    /// <summary>
    /// Set by Initialize, and Layer reads it, so Layer must not be called before Initialize.
    /// </summary>
    public static DepthManager depthMgr = null;
    public static EventSystem eventSystem = null;
    public static GraphicRaycaster uiRaycaster = null;

    static GameObject[] layer = null;

    /// <summary>
    /// 初始化MainUI(唯一的UIManager)
    /// </summary>
    /// <returns>初始化成功时返回true</returns>
    public static bool Initialize()
    {
        // Initialize stops with false at the first component that cannot be obtained, so later
        // parts are not set up when an earlier one fails.
        GameObject goMain = UIManager.MakeOBJ(new UIResc("In_Common", "MainUI"));
        if (null == goMain)
        {
            Debug.LogError("[UI] MainUI_UGUI object load failed!");
            return false;
        }

        // UIManager
        UIManager mgr = goMain.GetComponentInChildren<UIManager>();
        if (null == mgr)
            mgr = goMain.AddComponent<UIManager>();

        if (null == mgr)
        {
            Debug.LogError("[UI] MainUI_UGUI's UIManager load failed!");
            return false;
        }
        // Stored before the remaining setup runs, so a later failure still leaves this manager in
        // place.
        UIManager.uiMainMgr = mgr;

        // EventSystem
        if (false == InitEventSystem(goMain))
            return false;

        // Raycast
        if (false == InitUIRaycast(goMain))
            return false;

        // DepthManager
        DepthManager depthmgr = goMain.GetComponentInChildren<DepthManager>();
        if (null == depthmgr)
            depthmgr = goMain.AddComponent<DepthManager>();

        if (null == depthmgr)
        {
            Debug.LogError("[UI] MainUI_UGUI's DepthManager load failed!");
            return false;
        }
        depthMgr = depthmgr;
        // Needs the eventSystem field that InitEventSystem sets, so the EventSystem step must run
        // before this one.
        depthMgr.Initialize(eventSystem.gameObject);

        Singleton<GameNotiIconUIManager>.Inst.MakePool();

        // Creates 110 slots, and CleanUIs and CleanUIsEx walk exactly indices 0 to 109.
        UIManager.uiMainMgr.NewBases(110);
        UIManager.uiMainMgr.Init();

        // Without this, loading a new scene would destroy the root and every screen under it.
        Object.DontDestroyOnLoad(goMain);

        return true;
    }

    public static void Destroy()
    {
        if (null == UIManager.uiMainMgr)
            return;

        // Only these two statics are cleared here, so MessageUI.main and WaitingUI.main become
        // null before the root object is destroyed.
        MessageUI.main = null;
        WaitingUI.main = null;

        Singleton<GameNotiIconUIManager>.Inst.Destroy();

        Object.Destroy(UIManager.uiMainMgr.gameObject);
        UIManager.uiMainMgr = null;
    }

    public static void SettingUI()
    {
        // Also rebuilds the root when the manager exists but reports isValid as false.
        if (null == UIManager.uiMainMgr || false == UIManager.uiMainMgr.isValid)
            Initialize();

        // Runs after the guard above, because the drag threshold can only be applied once
        // eventSystem exists.
        UpdateTouchSens();

        // Each overlay is created only while its static reference is null, so repeated SettingUI
        // calls reuse existing overlays. The first number is the depth: broadcast is 900, the top
        // bar 910, the mission guide 920, the boxes and waiting screen 1000, and long-press 1100.
        if (null == MainTopUI.instance)
            MainTopUI.instance = UIManager.uiMainMgr.AddByMake<MainTopUI>(910, (int)UI.MainTopUI, new UIResc("In_Common", "MainTopUI"));

        if (null == BroadcastUI.instance)
            BroadcastUI.instance = UIManager.uiMainMgr.AddByMake<BroadcastUI>(900, (int)UI.BroadcastUI, new UIResc("In_Common", "BroadcastUI"));

        if (null == AlarmBoxUI.instance)
            AlarmBoxUI.instance = UIManager.uiMainMgr.AddByMake<AlarmBoxUI>(1000, (int)UI.AlarmBoxUI, new UIResc("In_Common", "AlarmBoxUI"));

        if (null == TimerBoxUI.main)
            TimerBoxUI.main = UIManager.uiMainMgr.AddByMake<TimerBoxUI>(1000, (int)UI.TimerBox, new UIResc("In_Common", "BoxUI", "TimerBoxUI"));

        if (null == MessageBoxUI.main)
            MessageBoxUI.main = UIManager.uiMainMgr.AddByMake<MessageBoxUI>(1000, (int)UI.MessageBox, new UIResc("In_Common", "BoxUI", "MessageBoxUI"));

        if (null == WaitingUI.main)
            WaitingUI.main = UIManager.uiMainMgr.AddByMake<WaitingUI>(1000, (int)UI.Waiting, new UIResc("In_Common", "WaitingUI"));
            
        if (null == LongTouchUI.instance)
            LongTouchUI.instance = UIManager.uiMainMgr.AddByMake<LongTouchUI>(1100, (int)UI.LongTouch, new UIResc("In_Common", "LongTouchUI"), null, true, true);

        if (null == MissionGuideUI.instance)
            MissionGuideUI.instance = UIManager.uiMainMgr.AddByMake<MissionGuideUI>(920, (int)UI.MissionGuideUI, new UIResc("In_Common", "MissionGuideUI"));
    }

    private static bool InitEventSystem(GameObject goMain)
    {
        EventSystem es = goMain.GetComponentInChildren<EventSystem>();
        // The StandaloneInputModule is added only with a new EventSystem, so an EventSystem
        // already in the prefab keeps whatever input module it has.
        if (null == es)
        {
            es = goMain.AddComponent<EventSystem>();
            goMain.AddComponent<StandaloneInputModule>();
        }

        if (null == es)
        {
            Debug.LogError("[UI] MainUI_UGUI's EventSystem load failed!");
            return false;
        }

        eventSystem = es;
        return true;
    }

    private static bool InitUIRaycast(GameObject goMain)
    {
        GraphicRaycaster ur = goMain.GetComponentInChildren<GraphicRaycaster>();
        if (null == ur)
        {
            ur = goMain.AddComponent<GraphicRaycaster>();
        }

        if (null == ur)
        {
            Debug.LogError("[UI] MainUI_UGUI's EventSystem load failed!");
            return false;
        }

        uiRaycaster = ur;
        return true;
    }

    static public T ActiveUI<T>(UI type, UIResc resc, int depth, bool _active = false, bool _static = false) where T : UIBase
    {
        if (null == UIManager.uiMainMgr)
            Initialize();

        // On first use this can build the root itself, but it checks only for null, not for
        // isValid.
        T ui = UIManager.uiMainMgr.Active<T>(depth, (int)type, resc, null, false, true);

        if (null != ui)
        {
            // _active defaults to false, so the screen stays hidden unless the caller passes true.
            // SetStatic marks the screen so that CleanUIs and CleanUIsEx skip it.
            ui.SetActive(_active);
            ui.SetStatic(_static);
            // Moves the screen last among its siblings, so UGUI draws it over them.
            ui.transform.SetAsLastSibling();
        }

        return ui;
    }

    static public T ActiveUI<T>(UI type) where T : UIBase
    {
        // Only looks up a screen that already exists and never creates one. Unlike the overload
        // above, it does not build the root.
        T ui = UIManager.uiMainMgr.At<T>((int)type);
        if (null == ui)
            return null;

        ui.SetActive(true);

        return ui;
    }

    static public T InactiveUI<T>(UI type) where T : UIBase
    {
        if (null == UIManager.uiMainMgr)
            return null;

        return UIManager.uiMainMgr.Inactive<T>((int)type);
    }

    static public T GetUI<T>(UI type) where T : UIBase
    {
        return UIManager.uiMainMgr.At<T>((int)type);
    }

    static public bool IsActiveUI(UI type)
    {
        UIBase uh = UIManager.uiMainMgr.At((int)type);
        if (null != uh && uh.isActive)
            return true;

        return false;
    }

    static public void RemoveUI(UI type)
    {
        UIManager.uiMainMgr.Remove((int)type);
    }

    static public void CleanUIs()
    {
        if (null == UIManager.uiMainMgr)
            return;

        // Example: a slot holding a screen activated with _static true is kept, and every other
        // filled slot is removed.
        for (int i=0; i<110; ++i)
        {
            UIBase uh = UIManager.uiMainMgr.At(i);
            if (null == uh || uh.isStatic)
                continue;

            UIManager.uiMainMgr.Remove(i);
        }
    }

    static public void CleanUIsEx(string exceptName)
    {
        if (null == UIManager.uiMainMgr)
            return;

        for (int i=0; i<110; ++i)
        {
            UIBase uh = UIManager.uiMainMgr.At(i);
            
            if (null == uh || uh.isStatic)
                continue;

            // Instantiated objects get "(Clone)" added to their names, so "ShopUI(Clone)" becomes
            // "ShopUI" before the exact, case-sensitive comparison with exceptName.
            string uiName = uh.name.Replace("(Clone)", string.Empty);
            if (uiName.Equals(exceptName))
                continue;

            UIManager.uiMainMgr.Remove(i);
        }
    }

    static public void ShutsUIs()
    {
        if (null == UIManager.uiMainMgr)
            return;

        UIManager.uiMainMgr.ShutsAll();
    }

    static public void ApplyCameraClear(CameraClearFlags flag)
    {
        if(null != UIManager.uiMainMgr && null != UIManager.uiMainMgr.uiCamera)
            UIManager.uiMainMgr.uiCamera.clearFlags = flag;
    }

    static public GameObject Layer(int depth)
    {
        return depthMgr.GetDepthObject(depth);
    }

    static public Canvas GetCanvas()
    {        
        return UIManager.uiMainMgr.gameObject.GetComponent<Canvas>();
    }

    static public void UpdateTouchSens()
    {
        if (null != eventSystem)
        {
            int touchSens = GameSetting.GetSetting_Int(SettingType.TouchSens);
            // A stored value of zero or less is replaced by 30, saved, and then read back, so the
            // value used is whatever GameSetting returns.
            if (0 >= touchSens)
            {
                GameSetting.UpdateSetting(SettingType.TouchSens, 30);
                touchSens = GameSetting.GetSetting_Int(SettingType.TouchSens);
            }

            // A pointer must move this many pixels before UGUI treats the motion as a drag. With
            // 30, a move of 20 pixels still counts as a tap.
            eventSystem.pixelDragThreshold = touchSens;
        }
    }

    static public void SetActive(bool bActive)
    {
        UIManager.uiMainMgr.SetActive(bActive);
    }

    static public bool IsUIOn(GameObject go)
    {
        // EventSystem.current must exist, and the method returns true only when go is the
        // currently selected object.
        if (null != EventSystem.current.currentSelectedGameObject && EventSystem.current.currentSelectedGameObject.Equals(go))
            return true;

        return false;
    }
}
