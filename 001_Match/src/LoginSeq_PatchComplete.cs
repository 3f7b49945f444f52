/*
 * Shows an initializing message, then after 0.1 seconds rebuilds AppData and moves the login
 * sequence to SEQ_CONNECT_SERVER.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoginSeq_PatchComplete : LoginSceneSequenceState
{
	public LoginSeq_PatchComplete( TStateManager<LoginSequence> mgr, LoginScene scene ) : base(mgr, scene) { }

	public override void Enter()
	{
		base.Enter();

		sceneUI.SetResultText( "초기화 중....." );
		scene.StartCoroutine( InitializeAppData() );
	}

	public IEnumerator InitializeAppData()
	{
		yield return new WaitForSeconds(0.1f);

		// Destroy runs first when the data is valid; Initialize then runs only if isValid reads
		// false afterwards.
		if( AppData.isValid ) AppData.Destroy();
		if( !AppData.isValid ) AppData.Initialize();

		sequenceMgr.ChangeState( LoginSequence.SEQ_CONNECT_SERVER );
	}
}
