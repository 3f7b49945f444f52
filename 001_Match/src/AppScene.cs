/*
 * Drives the game's scene navigation. Every scene type is registered once with a SceneInfo record,
 * and Load or Back moves a scene manager forward or back, then loads the Unity scene whose name
 * matches the enum value, either at once or through a coroutine. Before a scene is left by a
 * forward load, its current sub-view number is stored on its SceneInfo so that Back can restore
 * it. Popup tab numbers travel only with forward loads. While an async load is still running,
 * further Load and Back requests are dropped, and listeners set through OnChangeScene hear the
 * scene and sub-view after each change that goes through.
 */
using System.Collections;
using UnityEngine;

public class AppScene : Singleton<AppScene>
{
	/// <summary>
	/// Per-scene record kept by the scene manager; the root, back and waiting flags are fixed at
	/// construction, while the sub-view and popup numbers are rewritten as the scene is visited.
	/// </summary>
	public class SceneInfo : TSceneManager<SceneType>.IScene, IState
	{
		public SceneType sceneType { get; private set; }
		public int subSceneType { get; private set; }
		public int popupUI { get; private set; }
		public int popupMainTab { get; private set; }
		public int popupSubTab { get; private set; }
		public bool isRootScene { get; private set; }
		public bool isBackScene { get; private set; }
		public bool isWaitingUI { get; private set; }


		public SceneInfo(SceneType type, bool rootScene, bool backScene, bool waitingUI, int _popupUI = 0, int _popupMainTab = 0, int _popupSubTab = 0)
		{
			sceneType		= type;
			subSceneType	= 0;
			isRootScene		= rootScene;
			isBackScene		= backScene;
			isWaitingUI		= waitingUI;
			
			popupUI			= _popupUI;
			popupMainTab	= _popupMainTab;
			popupSubTab		= _popupSubTab;
		}

		public void Enter()
		{
			Debug.Log($"[SCENE] {sceneType.ToString()} enter!");
		}

		public void Exit()
		{
			Debug.Log($"[SCENE] {sceneType.ToString()} exit!");
		}

		public void Execute()
		{

		}

		public void SetSubSceneType(int subType)
		{
			subSceneType = subType;
		}

		public void SetPopupData(int pUI, int pMain, int pSub)
		{
			popupUI			= pUI;
			popupMainTab	= pMain;
			popupSubTab		= pSub;
		}
	}

	// For scene load
	private TSceneManager<SceneType> sceneMgr = new TSceneManager<SceneType>(null, 8);

	// For asynchronized scene
	private SceneType loadScene = SceneType.None;

	// Async operation
	private UnityEngine.AsyncOperation asyncLoad = null;

	// Current change scene
	public static IScene scene { get; private set; }
	public static SceneType sceneType { get { return Singleton<AppScene>.Inst.sceneMgr.currentScene; } }

	// Current sub scene type
	public int subSceneType { get; private set; }
	/// <summary>
	/// Reports zero once Destroy has released the manager.
	/// </summary>
	public int stackCount { get { return (sceneMgr == null) ? 0 : sceneMgr.stackCount; } }

	// 씬이 바뀔때 호출되는 액션(씬타입, 서브씬타입)
	public System.Action<SceneType, int> onChangeScene { get; set; }

	/// <summary>
	/// Constructing the singleton registers every scene right away, so Load works without a
	/// separate setup call.
	/// </summary>
	public AppScene()
	{
		subSceneType = 0;
		Initialize();
	}

	//---------------------------------------------------------
	// 씬을 로드,로드+파라메터 ,뒤로가기	
	public static void Load(SceneType type, bool force = false) { Inst.OnNextScene(scene as MonoBehaviour, type, 0, force); }
	/// <summary>
	/// The two shorter overloads leave the popup arguments at -1, so a forward load without popup
	/// data stores -1 in all three popup fields, unlike the 0 that a fresh SceneInfo starts with.
	/// </summary>
	public static void Load(SceneType type, int subType, bool force) { Inst.OnNextScene(scene as MonoBehaviour, type, subType, force); }
	public static void Load(SceneType type, int subType, int pUI, int pMainTab, int pSubTab, bool force) { Inst.OnNextScene(scene as MonoBehaviour, type, subType, force, pUI, pMainTab, pSubTab); }
	public static void Back(bool force) { Inst.OnPrevScene(scene as MonoBehaviour, force); }

	/// <summary>
	/// Each scene calls this as it comes up; the stored object is later cast to MonoBehaviour to
	/// run async loads, so a non-forced load needs one pushed first. It also sets time back to
	/// normal speed.
	/// </summary>
	public static void Push(IScene obj) {
		scene = obj;

		WaitingUI.Break();
		Time.timeScale = 1.0f;
	}

	public static void Change(int subType) { Inst.ChangeSubSceneType(subType); }

	public static void OnChangeScene(System.Action<SceneType, int> action) { Inst.onChangeScene = action; }

	/// <summary>
	/// Initializes the scene.
	/// scene이동 관련 리스트 날림
	/// </summary>	
	public bool Initialize()
	{		
		sceneMgr.Initialize();		

		AddScene(SceneType.LoginScene, false, false, true);
		AddScene(SceneType.MainMenuScene, false, false, true);
		// Every scene is registered as neither root nor back scene; GamePlayScene is the only one
		// with the waiting UI flag off.
		AddScene(SceneType.GamePlayScene, false, false, false);
		
		AddScene(SceneType.QuickMatchScene, false, false, true);
		AddScene(SceneType.MyClubScene, false, false, true);
		AddScene(SceneType.LeagueScene, false, false, true);
		AddScene(SceneType.ChampionshipScene, false, false, true);
		AddScene(SceneType.ChallengeScene, false, false, true);

		return true;
	}

	/// <summary>
	/// Destroy instance variable.
	/// </summary>
	public void Destroy()
	{
		loadScene = SceneType.None;
		asyncLoad = null;
		if (sceneMgr != null) {
			sceneMgr.Destroy();
			sceneMgr = null;
		}
	}

	/// <summary>
	/// Create next scene.
	/// </summary>
	/// <param name="gameScene"></param>
	public void OnNextScene(MonoBehaviour mono, SceneType gameScene, int subType, bool force, int pUI = -1, int pMainTab = -1, int pSubTab = -1)
	{

		// Out of sound
		if (gameScene == SceneType.GamePlayScene)
		{
			// These run before the in-progress check below, so entering a match frees unused
			// assets and stops music even when the request is then dropped.
			Resources.UnloadUnusedAssets();
			AppSound.StopBGMSound();
		}


		// A request that arrives while an async load is unfinished is ignored; forced loads never
		// set asyncLoad, so they never block later requests.
		if (asyncLoad != null && !asyncLoad.isDone) {
			return;
		}

		if (!sceneMgr.Change(gameScene, force)) {
			return;
		}

		// subSceneType still holds the sub-view of the scene being left, so it is saved on that
		// scene's SceneInfo before being overwritten. Example: in MainMenuScene on sub-view 2,
		// Load(LeagueScene, 1, false) stores 2 on MainMenuScene and sets 1; a later Back restores
		// 2.
		SetSubSceneType(sceneMgr.previousObject as SceneInfo, subSceneType);

		loadScene = sceneMgr.currentScene;
		subSceneType = subType;
		if (loadScene != SceneType.None) {
			SetPopupData(sceneMgr.currentObject as SceneInfo, pUI, pMainTab, pSubTab);
			ActiveWaitingUI(sceneMgr.currentObject as SceneInfo);

			if (force) {
				LoadScene(loadScene);
			}
			else {
				// The coroutine runs on the MonoBehaviour passed in, which the static helpers take
				// from the pushed scene.
				mono.StartCoroutine(LoadSceneAsync(loadScene));
			}
		}

		if (Singleton<UserInfo>.Inst.emblemMgr != null)
		{
			Singleton<UserInfo>.Inst.emblemMgr.DistroyExpireEquips();
		}

		if (onChangeScene != null) {
			onChangeScene(sceneMgr.currentScene, subSceneType);
		}
	}

	/// <summary>
	/// Return prev scene.
	/// </summary>
	public void OnPrevScene(MonoBehaviour mono, bool force)
	{
		// Music restarts before the checks, so it happens even when there is nothing to go back to
		// or a load is in progress.
		AppSound.PlayRandomBGM();


		if (asyncLoad != null && !asyncLoad.isDone) {
			return;
		}

		if (!sceneMgr.Return()) {
			return;
		}

		// Restores the sub-view saved when this scene was left, or 0 without a SceneInfo; popup
		// data is not rewritten, so values from the earlier forward visit remain.
		int subType = GetSubSceneType(sceneMgr.currentObject as SceneInfo);

		loadScene = sceneMgr.currentScene;
		subSceneType = subType;
		if (loadScene != SceneType.None) {
			ActiveWaitingUI(sceneMgr.currentObject as SceneInfo);

			if (force) {
				LoadScene(loadScene);
			}
			else {
				mono.StartCoroutine(LoadSceneAsync(loadScene));
			}
		}

		if (onChangeScene != null) {
			onChangeScene(sceneMgr.currentScene, subSceneType);
		}
	}

	/// <summary>
	/// Adds the scene.
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="rootScene">If set to <c>true</c> root.</param>
	/// <param name="backScene">If set to <c>true</c> backable.</param>
	/// <param name="waitingUI">If set to <c>true</c> useWaitingUI.</param>
	private void AddScene(SceneType type, bool rootScene, bool backScene, bool waitingUI)
	{
		sceneMgr.Add(type, new SceneInfo(type, rootScene, backScene, waitingUI));
	}

	/// <summary>
	/// Loads the scene.
	/// </summary>
	/// <param name="scene">Scene.</param>
	private void LoadScene(SceneType scene)
	{
		// Unity looks the scene up by the enum name, so each SceneType value must match the name
		// of a scene in the build.
		UnityEngine.SceneManagement.SceneManager.LoadScene(scene.ToString());
	}

	/// <summary>
	/// Loads the scene async.
	/// </summary>
	/// <returns>The scene async.</returns>
	/// <param name="scene">Scene.</param>
	private IEnumerator LoadSceneAsync(SceneType scene)
	{
		asyncLoad = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(scene.ToString());
		// Storing the operation is what lets OnNextScene and OnPrevScene reject requests until
		// isDone.
		yield return asyncLoad;
	}

	public void ChangeSubSceneType(int subType)
	{
		Debug.LogFormat("[SCENE] {0} change sub scene ({1}>{2})", sceneMgr.currentScene.ToString(), subSceneType ,subType);

		// Changes only the sub-view within the current scene; the manager's stack is untouched,
		// and the value reaches the scene's SceneInfo only when the scene is later left by a
		// forward load.
		subSceneType = subType;
		if (onChangeScene != null) {
			onChangeScene(sceneMgr.currentScene, subSceneType);
		}
	}

	private int GetSubSceneType(SceneInfo sInfo)
	{
		return (sInfo == null) ? 0 : sInfo.subSceneType;
	}

	private void SetSubSceneType(SceneInfo sInfo, int subType)
	{
		if (sInfo != null)
			sInfo.SetSubSceneType(subType);
	}

	private void SetPopupData(SceneInfo sInfo, int pUI, int pMainTab, int pSubTab)
	{
		if (sInfo != null)
			sInfo.SetPopupData(pUI, pMainTab, pSubTab);
	}

	private void ActiveWaitingUI(SceneInfo sInfo)
	{
		if (sInfo != null && sInfo.isWaitingUI)
		{
		}
	}

	public int GetPopupUI(out int mainTab, out int subTab)
	{ 
		// The direct cast expects the current entry to be a SceneInfo, which holds for every scene
		// added by Initialize.
		SceneInfo cur = (SceneInfo)sceneMgr.currentObject;
		mainTab = cur.popupMainTab;
		subTab = cur.popupSubTab;

		return cur.popupUI;
	}
}
