/*
 * Provides a slide-in test panel for custom championships whose buttons trigger test traffic
 * through Net.GProtocol. Open activates the panel through MainUI and slides its frame in.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChampionshipCustomCheatBoxUI : UIBase
{

    [SerializeField]
    private RightSlideFrameUI frameUI = null;

    public static ChampionshipCustomCheatBoxUI Open()
    {
        ChampionshipCustomCheatBoxUI popup = MainUI.ActiveUI<ChampionshipCustomCheatBoxUI>(
                UI.ChampionshipCustomCheatBoxUI,
                new UIResc("Championship", "Custom", "ChampionshipCustomCheatBoxUI"),
                950,
                true,
                false);

        if (null != popup)
        {
            popup.Apply();
        }

        return popup;
    }

    public static void Close()
    {
        ChampionshipCustomCheatBoxUI ui = MainUI.GetUI<ChampionshipCustomCheatBoxUI>( UI.ChampionshipCustomCheatBoxUI);
        if( null != ui )
        {
            ui.ClosePopup();
        }
    }

    public override void Init()
    {
        base.Init();

        if( null != frameUI )
        {
            frameUI.Init();
        }
    }

    /// <summary>
    /// Returns true once the slide-out has started, so the shut request counts as handled.
    /// </summary>
    public override bool Shuts()
    {
        ClosePopup();
        return true;
    }

    private void Apply()
    {
        if (null != frameUI)
        {
            frameUI.Open();
        }
    }

    /// <summary>
    /// Only slides the frame out and does not deactivate the panel. Hiding depends on OnFinishTween
    /// being called when the slide-out ends.
    /// </summary>
    private void ClosePopup()
    {
        if (null != frameUI)
        {
            frameUI.Close();
        }
    }

    public void OnClickClose()
    {
        OnCancelSound();
        ClosePopup();
    }



    /// <summary>
    /// Unlike the other buttons, this calls a receive handler locally instead of sending a request.
    /// </summary>
    public void OnClickAddPlayer()
    {
        OnOKSound();

        Net.GProtocol.OnRecv_N_CHAMP_TEST_FORCE_REGIST();
    }

    /// <summary>
    /// Each test button plays the OK sound first and then sends OnSend_R_CHAMP_TEST with its own
    /// code from 1 to 5.
    /// </summary>
    public void OnClickStartGame()
    {
        OnOKSound();

        Net.GProtocol.OnSend_R_CHAMP_TEST(2);
    }

    public void OnClickUpdateGame()
    {
        OnOKSound();

        Net.GProtocol.OnSend_R_CHAMP_TEST(3);
    }

    public void OnClickDestroyGame()
    {
        OnOKSound();

        Net.GProtocol.OnSend_R_CHAMP_TEST(1);
    }

    public void OnClickWinMatch()
    {
        OnOKSound();

        Net.GProtocol.OnSend_R_CHAMP_TEST(4);
    }

    public void OnclickLoseMatch()
    {
        OnOKSound();

        Net.GProtocol.OnSend_R_CHAMP_TEST(5);
    }

    public void OnOKSound()
    {
        AppSound.PlayUISound(UIEffectSound.Ok, true);
    }

    public void OnCancelSound()
    {
        AppSound.PlayUISound(UIEffectSound.Cancel, true);
    }

    public void OnSelectSound()
    {
        AppSound.PlayUISound(UIEffectSound.MenuSelect, true);
    }

    /// <summary>
    /// Completes the close that ClosePopup starts by deactivating the panel.
    /// </summary>
    public void OnFinishTween()
    {
        SetActive(false);
    }

}
