/*
 * One sub scene state of the quick match screen, created with its owning scene, its type, and root
 * and back flags. Protocol, UI and manager are reached through the owning scene and are null
 * without it. The base Enter and Exit only log, and Back returns false so the manager falls back
 * to its own state check.
 */
using UnityEngine;
using Teldetec.Framework.State;
using Teldetec.Memory;

public class QuickMatchSubScene : IState, TSceneManager<QuickMatchSubScene.Type>.IScene
{
	public enum Type
	{
		None,
		ModeSelect,
		Match_vsAI,
		Match_vsUser,
		Match_vsFriend,
		Result,
		Max,
	}
	
	// Properties..
	public	QuickMatchScene				scene				{ get; private set; }
	public	QuickMatchSceneProtocol		sceneProtocol		{ get { return ( null != scene ) ? scene.sceneProtocol : null; } }
	public	QuickMatchSceneUI			sceneUI				{ get { return ( null != scene ) ? scene.sceneUI : null; } }
	public	QuickMatchSceneManager		sceneMgr			{ get { return ( null != scene ) ? scene.sceneMgr : null; } }
	public QuickMatchManager quickMatchMgr{ get { return QuickMatchManager.Inst; } }
	public	bool						isRootScene			{ get; private set; }
	public	bool						isBackScene			{ get; private set; }
	public	Type						sceneType			{ get; private set; }


	public QuickMatchSubScene(QuickMatchScene _baseScene, Type _type, bool _isRoot, bool _isBack)
	{
		scene				= _baseScene;
		sceneType			= _type;
		isRootScene			= _isRoot;
		isBackScene			= _isBack;
	}


	virtual public void Enter()
	{
		Debug.Log(string.Format("[QuickMatch] SubScene.{0} enter!", sceneType.ToString()));
	}


	virtual public void Execute()
	{}


	virtual public void Exit()
	{
		Debug.Log(string.Format("[QuickMatch] SubScene.{0} exit!", sceneType.ToString()));
	}


	virtual public bool Back()
	{
		return false;
	}


	virtual public void Adjust()
	{}
}
