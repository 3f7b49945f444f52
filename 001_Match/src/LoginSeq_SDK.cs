/*
 * Login sequence state that only passes its manager and scene to the base state.
 */
using UnityEngine;
using Lorrotix.Platform;

public class LoginSeq_SDK : LoginSceneSequenceState
{
	public LoginSeq_SDK( TStateManager<LoginSequence> mgr, LoginScene scene ) : base(mgr, scene) { }
}
