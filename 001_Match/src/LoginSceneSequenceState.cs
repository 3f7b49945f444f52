/*
 * Base class for every login step: it keeps the state manager and owning scene, reads the scene's
 * UI and protocol handler through the scene on each access (null with no scene), and leaves Enter,
 * Execute and Exit empty for steps to override.
 */
using UnityEngine;

/// <summary>
/// 시퀀스
/// </summary>
public class LoginSceneSequenceState : ILoginSequence
{
    public LoginSceneSequenceState(TStateManager<LoginSequence> _mgr, LoginScene _scene)
    {
        sequenceMgr = _mgr;
        scene = _scene;
    }

    public TStateManager<LoginSequence> sequenceMgr { get; private set; }
    public LoginScene scene { get; private set; }
    public LoginSceneUI sceneUI { get { return (null != scene) ? scene.sceneUI : null; } }
    public LoginSceneProtocol sceneProtocol { get { return (null != scene) ? scene.sceneProtocol : null; } }

    public virtual void Enter() { }
    public virtual void Execute() { }
    public virtual void Exit() { }
}
