/*
 * Downloads the essential asset phase, showing byte-based and cached-loading progress on the login
 * UI, then asks the player whether to enter the tutorial; OK moves to the tutorial step and any
 * other answer to the main patch step.
 */
using Lorrotix.Platform;
using Manage;
using Manage.Patch;
using Patch = Manage.Patch;
using UnityEngine;
using UnityEngine.UI;

public class LoginSeq_EssentialPatch : LoginSceneSequenceState
{
    public LoginSeq_EssentialPatch(TStateManager<LoginSequence> mgr, LoginScene scene)
        : base(mgr, scene)
    {
    }

    public override void Enter()
    {
        base.Enter();

        MainUI.SettingUI();

        // Installed before ExecutePatch so Essential-phase progress reaches this step's handlers;
        // this replaces the cached-loading callback set by the caching step.
        Singleton<AssetManager>.Inst.onDownLoading = OnDownLoading;
        Singleton<AssetManager>.Inst.onCachedAssetLoading = OnCachedAssetLoading;

        Singleton<AssetManager>.Inst.ExecutePatch(
            PatchState.DownloadPatch,
            PatchComplete,
            Patch.PatchPhase.Essential);
    }

    void OnDownLoading(ulong currentCount, ulong maxCount)
    {
        if (null != scene)
        {
            // Example: 512 of 2048 bytes gives 0.25 for the slider, "25%" after truncation to int,
            // and both sizes formatted by CachingUtility for the byte line.
            var val = (float)currentCount / maxCount;
            scene.sceneUI.SetPatchStateUI(Patch.PatchPhase.Essential,
                (float)currentCount / maxCount,
                string.Format("{0}%", (int)(val * 100)),
                string.Format("{0} / {1}", CachingUtility.GetDataSize(currentCount), CachingUtility.GetDataSize(maxCount)));
        }
    }

    void OnCachedAssetLoading(float progressRate)
    {
        if (null != scene)
        {
            scene.sceneUI.SetPatchStateUI(progressRate, "Cached Asset Loading");
        }
    }


    void PatchComplete()
    {
        MessageBoxUI.Open(MsgType.OkCancel,
            (selMsgID) =>
            {
                // Any answer other than OK, including Cancel, goes to the main patch step instead
                // of the tutorial.
                if (selMsgID == MsgID.Ok)
                {
                    sequenceMgr.ChangeState(LoginSequence.SEQ_TUTORIAL);
                }
                else
                {
                    sequenceMgr.ChangeState(LoginSequence.SEQ_PATCH);
                }
            },
            "튜토리얼 진입 하실?");
    }
}
