/*
 * Login state that runs the base asset patch and then picks the next state. It goes to the
 * optional patch if AssetManager reports one; otherwise it goes to SEQ_PATCH_COMPLETE unless the
 * scene is in tutorial mode. Progress reaches the scene's patch UI only while a scene exists.
 */
using Manage.Patch;
using UnityEngine;

public class LoginSeq_Patch : LoginSceneSequenceState
{
	public LoginSeq_Patch( TStateManager<LoginSequence> mgr, LoginScene scene ) : base(mgr, scene) { }

	public override void Enter()
	{
		base.Enter();

		MainUI.SettingUI();
		// AssetManager 패치 함수 부분
		Singleton<AssetManager>.Inst.onDownLoading = OnDownLoading;
		Singleton<AssetManager>.Inst.onCachedAssetLoading = OnCachedAssetLoading;
		Singleton<AssetManager>.Inst.ExecutePatch( PatchState.DownloadPatch, PatchComplete, PatchPhase.Base );
	}

	void OnDownLoading( ulong currentCount, ulong maxCount )
	{
		if ( null != scene )
		{
			// Example: 250 of 1000 gives 0.25 and "25%", plus both counts formatted by
			// CachingUtility.GetDataSize.
			float progress = ((float)currentCount / (float)maxCount);
			scene.sceneUI.SetPatchStateUI(PatchPhase.Base, (float)currentCount / (float)maxCount, string.Format("{0}%", (int)(progress * 100.0f)), string.Format("{0} / {1}", CachingUtility.GetDataSize(currentCount), CachingUtility.GetDataSize(maxCount)));
		}
	}

	void OnCachedAssetLoading( float progressRate )
	{
		if ( null != scene )
		{
			scene.sceneUI.SetPatchStateUI( progressRate, "Cached Asset Loading" );
		}
	}

	void PatchComplete()
	{
		// An optional patch takes priority. In tutorial mode without one, no state change happens
		// here; LoginSeq_TutorialComplete later moves to SEQ_PATCH_COMPLETE.
		if ( true == Singleton<AssetManager>.Inst.existOptionalPatch )
		{
			sequenceMgr.ChangeState( LoginSequence.SEQ_OPTIONAL_PATCH );
		}
		else if (	scene.isTutorial == false ) 
		{
			sequenceMgr.ChangeState( LoginSequence.SEQ_PATCH_COMPLETE );
		}
	}
}
