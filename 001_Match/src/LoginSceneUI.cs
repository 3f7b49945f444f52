/*
 * The login screen's view. It holds four panels (account create, server connect, login complete,
 * patch state) that the Set methods switch so exactly one is active, fills labels and progress
 * values, and forwards button clicks to Action fields that LoginScene assigns after creating the
 * UI. Patch progress arrives through SetPatchStateUI overloads: a value-and-text form for
 * cached-asset loading, and phase forms that label the download with a phase string and optionally
 * a byte count. LoginButton holds one button's widgets and applies a row from
 * LoginAccountSelectTBL.
 */
using Unit;
using System;
using UnityEngine;
using UnityEngine.UI;
using Manage;
using Utility = Manage.Utility;

public class LoginSceneUI : UIManager
{
    [SerializeField]
    UnitStringUI stringUIs;

    [SerializeField]
    GameObject accountCreateUI;

    [SerializeField]
    GameObject connectServerUI;

    [SerializeField]
    GameObject loginCompleteUI;

    [SerializeField]
    PatchStateUI patchStateUI;

    [SerializeField]
    Text txtVersion;

    [SerializeField]
    Text txtserver;

    [SerializeField]
    Text txtrevision;

    [SerializeField]
    Text txtResult;

    [SerializeField]
    Text txtComplete;

    [SerializeField]
    LoginButton button_FaceBook;

    [SerializeField]
    LoginButton button_Naver;

    [SerializeField]
    LoginButton button_Google;

    [SerializeField]
    LoginButton button_Guest;

    public Action onFacebook;
    public Action onNaver;
    public Action onGoogle;
    public Action onGuestLogin;
    public Action onGotoMainMenu;
    
    #region # Base function
    public override void Init()
    {
        ApplyStrings();
        SetVersion();
    }

    //-------------------------------------------------------------------------------
    /// <summary>
    /// UI 데이터에 문자열을 입혀준다
    /// </summary>
    void ApplyStrings()
    {
        // Slots 0 to 3 of stringUIs hold the four login button labels; SetUDID also writes slot 0.
        UnitStringUI.Set(stringUIs, 0, "페이스북 계정으로 로그인");
        UnitStringUI.Set(stringUIs, 1, "네이버 계정으로 로그인");
        UnitStringUI.Set(stringUIs, 2, "구글 계정으로 로그인");
        UnitStringUI.Set(stringUIs, 3, "게스트로 로그인");
    }
    #endregion

    #region #Event Function
    //-------------------------------------------------------------------------------
    public void SetVersion()
    {
        // Shows the game version from AppConfig and hides the server and revision labels.
        UIUtil.SetText(txtVersion, string.Format("VER.{0}", AppConfig.appConfigData.gameVersion));

        UIUtil.SetActive(txtserver, false);
        UIUtil.SetActive(txtrevision, false);
    }

    public void SetLoginComplete()
    {
        // Each panel setter turns one panel on and the other three off, so the last call decides
        // what is visible.
        UIUtil.SetActive(accountCreateUI, false);
        UIUtil.SetActive(connectServerUI, false);
        UIUtil.SetActive(loginCompleteUI, true);
        UIUtil.SetActive(patchStateUI, false);

        UIUtil.SetText(txtComplete, "화면을 터치해 주세요");
    }

    public void SetConnectServer()
    {
        UIUtil.SetActive(accountCreateUI, false);
        UIUtil.SetActive(connectServerUI, true);
        UIUtil.SetActive(loginCompleteUI, false);
        UIUtil.SetActive(patchStateUI, false);
    }

    public void SetAccountCreate()
    {
        UIUtil.SetActive(accountCreateUI, true);
        UIUtil.SetActive(connectServerUI, false);
        UIUtil.SetActive(loginCompleteUI, false);
        UIUtil.SetActive(patchStateUI, false);
    }

    void SetPatchStateUI()
    {
        UIUtil.SetActive(accountCreateUI, false);
        UIUtil.SetActive(connectServerUI, false);
        UIUtil.SetActive(loginCompleteUI, false);
        UIUtil.SetActive(patchStateUI, true);
    }

    public void SetPatchStateUI(float value, string text)
    {
        SetPatchStateUI();

        if (null != patchStateUI)
        {
            // The plain form clears the phase label and hides the bottom bar and byte count,
            // leaving only the top bar with the given value and text.
            patchStateUI.downLoadPhase = string.Empty;
            patchStateUI.topActive = true;
            patchStateUI.topValue = value;
            patchStateUI.topText = text;
            patchStateUI.bottomActive = false;
            patchStateUI.downloadedBytesActive = false;
        }
    }

    public void SetPatchStateUI(Manage.Patch.PatchPhase phase, float sliderValue, string progressPer, string bytes)
    {
        // Reuses the phase form, then turns the byte-count line back on, since that form switches
        // it off.
        SetPatchStateUI(phase, sliderValue, progressPer);

        patchStateUI.downloadedBytesActive = true;
        patchStateUI.downloadedBytes = bytes;
    }

    public void SetPatchStateUI(Manage.Patch.PatchPhase phase, float sliderValue, string progressPer)
    {
        SetPatchStateUI();

        if (null != patchStateUI)
        {
            // Phases other than Essential, Base and Optional leave downLoadPhase as it was.
            switch (phase)
            {
                case Manage.Patch.PatchPhase.Essential:
                    patchStateUI.downLoadPhase = Utility.GetString(999061);
                    break;
                case Manage.Patch.PatchPhase.Base:
                    patchStateUI.downLoadPhase = Utility.GetString(999062);
                    break;
                case Manage.Patch.PatchPhase.Optional:
                    patchStateUI.downLoadPhase = Utility.GetString(999063);
                    break;
            }
            patchStateUI.topActive = true;
            patchStateUI.topValue = sliderValue;
            patchStateUI.topText = progressPer;
            patchStateUI.downloadedBytesActive = false;
            patchStateUI.bottomActive = false;
        }
    }

    public void SetResultText(string text)
    {
        UIUtil.SetText(txtResult, text);
    }

    // 페이스북 계정을 이용한 로그인
    public void OnClickFaceBook()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

        // Each click plays the OK sound, then calls the assigned Action if LoginScene set one.
        if (onFacebook != null) onFacebook();
    }

    public void OnClickNaver()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

        if (onNaver != null) onNaver();
    }

    public void OnClickGoogle()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

        if (onGoogle != null) onGoogle();
    }

    // 게스트 계정을 이용한 로그인
    public void OnClickGuest()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

        if (onGuestLogin != null) onGuestLogin();
    }

    // 터치 이벤트
    public void OnClickTouch()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

        if (onGotoMainMenu != null) onGotoMainMenu();
    }

    /// <summary>
    /// UDID를 세팅한다.
    /// </summary>
    public void SetUDID(string UDID)
    {
        // Writes the UDID into slot 0, the same slot ApplyStrings uses for the first button label.
        UnitStringUI.Set(stringUIs, 0, UDID);
    }

    #endregion

    // 로그인 버튼
    #region Login Button struct

    [Serializable]
    public class LoginButton
    {
        public Button button_Object;

        public Image image_Icon;

        public Text text_Name;

        /// <summary>
        /// Row loaded by the last Apply; null before any Apply or when the lookup fails.
        /// </summary>
        LoginAccountSelectData tblData;

        public void Apply(int tblTID)
        {
            // The lookup result is stored even when null, so a failed Apply drops the row from an
            // earlier call and leaves the button's active state and label untouched.
            tblData = LoginAccountSelectTBL.GetData(tblTID);

            if (null == tblData)
                return;

            UIUtil.SetActive(button_Object, tblData.isActive);

            UIUtil.SetText(text_Name, tblData.buttonName);
        }

        public bool IsAlert()
        {
            // False when no row is loaded.
            return (null != tblData) ? tblData.isAlertActive : false;
        }
    }
    #endregion
}
