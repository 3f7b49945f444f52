/*
 * Runs the caching patch with cached-loading progress and a download-agreement prompt installed on
 * the asset manager, then moves to the essential-patch step. The callbacks are set before
 * ExecutePatch starts so the patch can report through them, and cached loading uses the plain
 * progress form, so no phase label or byte count is shown.
 */
using Manage;
using Manage.Patch;
using System;
using UnityEngine;

public class LoginSeq_Caching : LoginSceneSequenceState
{
    public LoginSeq_Caching(TStateManager<LoginSequence> mgr, LoginScene scene)
        : base(mgr, scene)
    {
    }

    public override void Enter()
    {
        base.Enter();

        MainUI.SettingUI();

        Singleton<AssetManager>.Inst.onCachedAssetLoading = OnCachedAssetLoading;
        Singleton<AssetManager>.Inst.onDownLoadAgreementPopup = OnDownloadAgreementPopup;
        Singleton<AssetManager>.Inst.ExecutePatch(
            PatchState.CachingPatch,
            PatchComplete);
    }

    void OnDownloadAgreementPopup(Action onOK, string dataSize)
    {
        // OK with a continuation runs it; Cancel, or OK without a continuation, quits the app.
        MessageBoxUI.Open(MsgType.OkCancel,
            (selMsgID) =>
            {
                if (selMsgID == MsgID.Ok && null != onOK)
                {
                    onOK();
                }
                else
                {
                    AppMaster.ForceQuit();
                }
            },
            string.Format(Utility.GetString(999035), dataSize),
            Utility.GetString(900958),
            Utility.GetString(900951),
            Utility.GetString(900952));
    }

    void OnDownLoading(PatchPhase patchPhase, int currentCount, int maxCount, string name, float progressRate)
    {
        if (null != scene)
        {
            scene.sceneUI.SetPatchStateUI(patchPhase, (float)currentCount / maxCount, string.Format("{0}/{1}", currentCount, maxCount));
        }
    }

    void OnCachedAssetLoading(float progressRate)
    {
        if (null != scene)
        {
            scene.sceneUI.SetPatchStateUI(progressRate, "Cached Asset Loading");
        }
    }

    /// <summary>
    /// The caching step always leads to the essential patch.
    /// </summary>
    void PatchComplete()
    {
        sequenceMgr.ChangeState(LoginSequence.SEQ_ESSENTIAL_PATCH);
    }
}
