/*
 * Login state that runs the optional asset patch. Enter points AssetManager's progress callbacks
 * at this state and starts the Optional patch phase. PatchComplete then moves the login sequence
 * to SEQ_CACHING. Progress reaches the scene's patch UI only while a scene exists.
 */
using System;
using Manage.Patch;
using UnityEngine;

public class LoginSeq_OptionalPatch : LoginSceneSequenceState
{
	public LoginSeq_OptionalPatch( TStateManager<LoginSequence> mgr, LoginScene scene ) : base(mgr, scene) { }

	public override void Enter()
	{
		base.Enter();

		MainUI.SettingUI();
		// AssetManager 패치 함수 부분
		Singleton<AssetManager>.Inst.onDownLoading			= OnDownLoading;
		Singleton<AssetManager>.Inst.onCachedAssetLoading	= OnCachedAssetLoading;
		Singleton<AssetManager>.Inst.ExecutePatch( PatchState.DownloadPatch, PatchComplete, PatchPhase.Optional );
	}

	void OnDownloadAgreementPopup( System.Action onOK, string dataSize)
	{
		MessageBoxUI.Open(
			MsgType.OkCancel,
			(MsgID selMsgID) =>
			{
				if (selMsgID == MsgID.Ok && onOK != null)
				{
					onOK();
				}
				else
				{
					sequenceMgr.ChangeState(LoginSequence.SEQ_CACHING);
				}
			},
			string.Format(Manage.Utility.GetString(999060), dataSize),
			Manage.Utility.GetString(900958),
			Manage.Utility.GetString(900951),
			Manage.Utility.GetString(900952));
	}

	void OnDownLoading( ulong currentCount, ulong maxCount )
	{
		if ( null != scene )
		{
			// Passes the fraction done plus a count label; for example, 3 of 12 gives 0.25 and
			// "3/12".
			scene.sceneUI.SetPatchStateUI( PatchPhase.Optional, (float)currentCount / (float)maxCount, string.Format("{0}/{1}", currentCount, maxCount) );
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
		sequenceMgr.ChangeState(LoginSequence.SEQ_CACHING);
	}
}
