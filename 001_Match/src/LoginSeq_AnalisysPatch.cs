/*
 * First login step: it sets up the main UI and runs the asset manager's analysis patch; when that
 * finishes, any bundle mode other than patch skips straight to patch-complete, while patch mode
 * goes on to the caching step.
 */
using Manage;
using Manage.Patch;
using UnityEngine;

public class LoginSeq_AnalisysPatch : LoginSceneSequenceState
{
    public LoginSeq_AnalisysPatch(TStateManager<LoginSequence> mgr, LoginScene scene)
        : base(mgr, scene)
    {
    }

    public override void Enter()
    {
        base.Enter();

        MainUI.SettingUI();

        Singleton<AssetManager>.Inst.ExecutePatch(
            PatchState.AnalisysPatchList,
            PatchComplete);
    }

    private void PatchComplete()
    {
        if (Singleton<AssetManager>.Inst.mode != BundleMode.patch)
        {
            sequenceMgr.ChangeState(LoginSequence.SEQ_PATCH_COMPLETE);
        }
        else
        {
            sequenceMgr.ChangeState(LoginSequence.SEQ_CACHING);
        }
    }
}
