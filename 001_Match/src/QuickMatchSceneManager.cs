/*
 * Sub scene state manager for the quick match screen, keyed by QuickMatchSubScene.Type. It must
 * receive its owning scene through Initialize, reaches the UI through that scene, and reads the
 * shared QuickMatchManager state to decide whether back navigation is allowed.
 */
using UnityEngine;
using Teldetec.Framework.State;
using Teldetec.Memory;

public class QuickMatchSceneManager : TSceneManager<QuickMatchSubScene.Type>
{
	// Properties.
	public QuickMatchScene scene { get; private set; }
	public QuickMatchSceneUI sceneUI { get { return (null != scene) ? scene.sceneUI : null; } }
	public QuickMatchManager quickMatchMgr { get { return QuickMatchManager.Inst; } }

	public QuickMatchSceneManager()
		: base(null, 8)
	{}


	public bool Initialize(QuickMatchScene _scene)
	{
		if( null == _scene ) {
			Debug.LogError("[QuickMatch] scene object is not!");
			return false;
		}
		scene = _scene;

		Initialize();

		return true;
	}


	public void Destroy()
	{
		// Base teardown only runs while a scene is set, so a second call, or one after a failed
		// Initialize, does nothing.
		if( scene != null ) {
			base.Destroy();
			scene = null;
		}
	}


	// Get SubScene object.
	public bool OnBack()
	{
		// The current sub scene gets the first chance to consume back; otherwise back is refused
		// while a match is starting and allowed in every other state.
		QuickMatchSubScene currentSceneObj = currentObject as QuickMatchSubScene;
		if (currentSceneObj != null && currentSceneObj.Back())
			return true;

		switch (quickMatchMgr.state)
		{
			case QuickMatch.State.AI_MatchStart:
			case QuickMatch.State.Random_MatchStart:
			case QuickMatch.State.Friend_MatchStart:
				return false;
		}

		return true;
	}

	public T GetCurrentScene<T>(QuickMatchSubScene.Type _type) where T : QuickMatchSubScene
	{
		// Returns null when another sub scene is current or the current object is not a T.
		return (currentScene != _type) ? null : currentObject as T;
	}

	public bool IsStayingResultScene()
	{
		if (quickMatchMgr == null) return false;
			
		if (quickMatchMgr.state == QuickMatch.State.Friend_Result ||
			quickMatchMgr.state == QuickMatch.State.Random_Result)
			return true;

		return false;
	}
}
