/*
 * Registers the league sub-scenes with the generic TSceneManager, keyed by LeagueSubScene.Type.
 * LeagueSubScene is the base class those sub-scenes share, and it reaches the owning LeagueScene's
 * UI, protocol and manager through null-checked properties. Initialize must receive the scene
 * before any sub-scene is added, because each sub-scene is built holding that scene. Back presses
 * go to the current sub-scene first and fall back to Return only when it does not handle them.
 */
using UnityEngine;

public class LeagueSceneManager : TSceneManager<LeagueSubScene.Type>
{
	#region Property

	public LeagueScene scene { get; private set; } = null;

	public LeagueSceneUI sceneUI
	{
		get 
		{
			if (null == scene) return null;
			return scene.sceneUI;
		}
	}
	#endregion

	public LeagueSceneManager()
		: base(null, 8) { }

	#region Framework

	public bool Initialize(LeagueScene _scene)
	{
		// A null scene logs an error and returns false before anything is registered, so the
		// caller stops its own setup.
		if (null == _scene)
		{
			Debug.LogError("[LEAGUE] scene object is not!");
			return false;
		}

		scene = _scene;
		// Base setup runs before the Add calls below.
		Initialize();

		// Ten types are registered here; a Change to an unregistered type such as LineupManage or
		// Lobby_Draft has no sub-scene object among these.
		Add(LeagueSubScene.Type.Load, new LeagueLoadScene(scene, LeagueSubScene.Type.Load, false, false));
		Add(LeagueSubScene.Type.Start, new LeagueStartScene(scene, LeagueSubScene.Type.Start, false, false));
		Add(LeagueSubScene.Type.Finish, new LeagueFinishScene(scene, LeagueSubScene.Type.Finish, false, false));
		Add(LeagueSubScene.Type.Result, new LeagueResultScene(scene, LeagueSubScene.Type.Result, false, false));
		Add(LeagueSubScene.Type.MatchMain, new LeagueMatchMainScene(scene, LeagueSubScene.Type.MatchMain, false, false));
		Add(LeagueSubScene.Type.MatchQuick, new LeagueMatchQuickScene(scene, LeagueSubScene.Type.MatchQuick, false, false));
		Add(LeagueSubScene.Type.MatchFinish, new LeagueMatchFinishScene(scene, LeagueSubScene.Type.MatchFinish, false, false));
		Add(LeagueSubScene.Type.MatchResult, new LeagueMatchResultScene(scene, LeagueSubScene.Type.MatchResult, false, false));
		Add(LeagueSubScene.Type.MatchSimulate, new LeagueMatchSimulateScene(scene, LeagueSubScene.Type.MatchSimulate, false, false));
		Add(LeagueSubScene.Type.Lobby, new LeagueLobbyScene(scene, LeagueSubScene.Type.Lobby, false, false));

		return true;
	}


	public void Destroy()
	{
		// Teardown runs only while a scene is set, and scene is cleared afterwards, so a second
		// Destroy does nothing.
		if (null != scene)
		{
			base.Destroy();
			scene = null;
		}
	}

	public bool OnBack()
	{
		LeagueSubScene subScene = currentObject as LeagueSubScene;
		// The default LeagueSubScene.Back returns false, so a sub-scene that does not override it
		// always falls through to Return.
		if (null != subScene && subScene.Back()) return true;


		return Return();
    }

    public T GetCurrentScene<T>(LeagueSubScene.Type _type) where T : LeagueSubScene
    {
        // Returns null when another type is current, and also when the current object is not a T.
        if (currentScene != _type)
            return null as T;

        return currentObject as T;
    }

    #endregion
}

/// <summary>
/// Base for every league sub-scene. It keeps the owning scene and its type, and exposes the scene's
/// UI, protocol and manager as properties that yield null once no scene is set.
/// </summary>
public class LeagueSubScene : IState, TSceneManager<LeagueSubScene.Type>.IScene
{
    #region Property

    public enum Type
	{
		Load = 0,
		Start = 1,
		Finish = 2,
		Result = 3,
		MatchMain = 4,
		MatchQuick = 5,
		MatchFinish = 6,
		MatchResult = 7,
		MatchSimulate = 8,
		LineupManage = 9,
		StorageManage = 10,
		Lobby = 11,
		Lobby_Draft = 12,
		Lobby_Club = 13,
		Lobby_Player = 14,
		Lobby_Staff = 15,
		Lobby_Event = 16,
		Lobby_Facility = 17,

		/// <summary>
		/// Max follows Lobby_Facility, so it equals the number of real types (18).
		/// </summary>
		Max,
	}

	public LeagueScene scene { get; private set; }	= null;
	public LeagueSceneUI sceneUI
	{
		get 
		{
			if (null == scene) return null;
			return scene.sceneUI;
		}
	}
	public LeagueSceneProtocol sceneProtocol
	{
		get 
		{
			if (null == scene) return null;
			return scene.sceneProtocol;
		}
	}
	public LeagueSceneManager sceneMgr
	{
		get 
		{
			if(null == scene) return null;
			return scene.sceneMgr;
		}
	}

	public LeagueManager leagueMgr => LeagueManager.Inst;
	public LeagueSeason.ScheduleManager scheduleMgr => leagueMgr.scheduleMgr;

	public bool isRootScene { get; private set; }
	public bool isBackScene { get; private set; }
	public Type sceneType { get; private set; } = Type.Load;
	#endregion

	public LeagueSubScene(LeagueScene _scene, Type _type, bool bRoot, bool bBack)
	{
		scene = _scene;
		sceneType = _type;
		isRootScene = bRoot;
		isBackScene = bBack;
	}
	#region Framework
	/// <summary>
	/// Enter and Exit only log the sub-scene type; overrides in this code call them through base.
	/// </summary>
	public virtual void Enter() { Debug.Log(string.Format("[LEAGUE] SubScene.{0} enter!", sceneType.ToString())); }

	public virtual void Execute() { }

	public virtual void Exit() { Debug.Log(string.Format("[LEAGUE] SubScene.{0} exit!", sceneType.ToString())); }

	public virtual bool Back() { return false; }
	#endregion
}
