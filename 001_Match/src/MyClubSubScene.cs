/*
 * Base state for one sub-scene of the my club scene. The constructor fixes the owning scene, the
 * sub-scene type and the root and back flags. The UI, protocol and manager are read through the
 * owning scene. Enter and Exit log the sub-scene type. Exit also closes open UIs through MainUI
 * first.
 */
using UnityEngine;

/// <summary>
/// class   : MyClubSubScene
/// summary : 마이클럽 씬 State(서브씬) 베이스 클래스
/// </summary>
public class MyClubSubScene : IState, TSceneManager<MyClubScene.Type>.IScene
{
	#region constructor

	public MyClubSubScene(MyClubScene _baseScene, MyClubScene.Type _type, bool _isRoot, bool _isBack)
	{
		scene = _baseScene;
		sceneType = _type;
		isRootScene = _isRoot;
		isBackScene = _isBack;
	}

	#endregion

	#region property

	public MyClubScene			scene			{ get; private set; }
	/// <summary>
	/// These three look up the owning scene on each call, so they give null instead of throwing
	/// when scene is null.
	/// </summary>
	public MyClubSceneUI		sceneUI			{ get { return scene != null ? scene.sceneUI : null; } }
	public MyClubSceneProtocol	sceneProtocol	{ get { return scene != null ? scene.sceneProtocol : null; } }
	public MyClubSceneManager	sceneMgr		{ get { return scene != null ? scene.sceneMgr : null; } }
	public MyClubManager		myClubMgr		{ get { return Singleton<MyClubManager>.Inst; } }

	public bool isRootScene { get; private set; }
	public bool isBackScene { get; private set; }
	public MyClubScene.Type sceneType { get; private set; }

	#endregion

	#region method

	public virtual void Enter()
	{
		Debug.Log(string.Format("[MyClub] SubScene.{0} enter!", sceneType.ToString()));
	}

	public virtual void Execute()
	{ }

	public virtual void Exit()
	{
		// This runs before the log, so a derived Exit that calls base closes its popups on
		// leaving.
		MainUI.ShutsUIs();

		Debug.Log(string.Format("[MyClub] SubScene.{0} exit!", sceneType.ToString()));
	}

	public virtual bool Back()
	{
		// False means the back press was not handled; MyClubVersusScene overrides this to switch
		// to Home and return true.
		return false;
	}

	#endregion
}
