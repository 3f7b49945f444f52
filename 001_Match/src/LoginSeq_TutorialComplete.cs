/*
 * After the tutorial, shows the login UI again, clears the tutorial flag, reinitializes the scene
 * protocol and continues to SEQ_PATCH_COMPLETE.
 */
using UnityEngine;

public class LoginSeq_TutorialComplete : LoginSceneSequenceState
{
	public LoginSeq_TutorialComplete( TStateManager<LoginSequence> mgr, LoginScene scene ) : base( mgr, scene ) { }

	public override void Enter()
	{
		base.Enter();
		
		scene.sceneUI.SetActive(true);
		scene.isTutorial	= false;
		scene.sceneProtocol.Initialize(scene);

		scene.sequenceMgr.ChangeState( LoginSequence.SEQ_PATCH_COMPLETE );
	}
}
