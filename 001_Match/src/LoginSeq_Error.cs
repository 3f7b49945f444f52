/*
 * Error step with no behaviour of its own: entering it runs only the base class's empty methods.
 */
using Manage;
using UnityEngine;

public class LoginSeq_Error : LoginSceneSequenceState
{
    public LoginSeq_Error(TStateManager<LoginSequence> mgr, LoginScene scene)
        : base(mgr, scene)
    {
    }
}
