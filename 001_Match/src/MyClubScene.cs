using UnityEngine;

/// <summary>
/// class   : MyClubScene
/// summary : 마이클럽 씬 (홈 / 대전 / 시즌). AppScene.Load(SceneType.MyClubScene, (int)Type.X, ...) opens it on the sub-scene X;
///           a user without a club creates one first, and the club's and its season's info are received before any other sub-scene.
/// </summary>
public class MyClubScene : MonoBehaviour, IScene
{
	/// <summary>
	/// AppScene.Load 의 subType 으로 넘기는 진입 서브씬 (서브씬 관리 매니저의 타입)
	/// </summary>
	public enum Type
	{
		None = 0,
		VS_Home,		//!< 대전 홈
		VS_Ending,		//!< 대전 경기 종료 후 결과
		Season,			//!< 시즌 홈
		Season_Game,	//!< 시즌 경기 종료 후
		Home,			//!< 마이클럽 홈
		Create,			//!< 클럽 만들기
		Load,			//!< 클럽 / 시즌 정보 받기
		Auction,		//!< 경매장 (영입)
	}

	#region property

	public MyClubSceneUI		sceneUI			{ get; private set; }
	public MyClubSceneManager	sceneMgr		{ get; private set; }
	public MyClubSceneProtocol	sceneProtocol	{ get; private set; }
	public MyClubManager		myClubMgr		{ get { return Singleton<MyClubManager>.Inst; } }

	public Type subScene { get { return null != sceneMgr ? sceneMgr.currentScene : Type.None; } }

	/// <summary>
	/// 정보를 받은 뒤 들어갈 서브씬
	/// </summary>
	public Type entryScene { get; private set; }

	#endregion

	#region unity

	void Start()
	{
		AppScene.Push(this);

		Initialize();
	}

	void Update()
	{
		if (null != sceneMgr)
			sceneMgr.Update();
	}

	void OnDestroy()
	{
		Destroy();
	}

	#endregion

	#region method

	void Initialize()
	{
		PacketChecker.UnlockAll();

		sceneMgr = new MyClubSceneManager();
		if (!sceneMgr.Initialize(this)) return;

		sceneProtocol = new MyClubSceneProtocol();
		if (!sceneProtocol.Initialize(this)) return;

		sceneUI = MainUI.ActiveUI<MyClubSceneUI>(UI.MyClubScene, new UIResc("MyClub", "MyClubSceneUI"), 1, true, false);

		entryScene = (Type)Singleton<AppScene>.Inst.subSceneType;
		if (entryScene <= Type.None || entryScene > Type.Home)
			entryScene = Type.Home;

		if (!myClubMgr.isCreate)
			ChangeSubScene(Type.Create, true);
		else if (!myClubMgr.isLoadComplete)
			ChangeSubScene(Type.Load, true);
		else
			ChangeSubScene(entryScene, true);
	}

	void Destroy()
	{
		if (null != sceneMgr)
		{
			sceneMgr.Destroy();
			sceneMgr = null;
		}

		if (null != sceneProtocol)
		{
			sceneProtocol.Destroy();
			sceneProtocol = null;
		}

		if (null != sceneUI)
		{
			sceneUI = null;
			MainUI.CleanUIs();
		}
	}

	public void ChangeSubScene(Type type, bool bForce = false)
	{
		sceneUI.SetActiveAll(false);
		sceneMgr.Change(type, bForce);
	}

	/// <summary>
	/// 시즌 정보를 다시 받은 뒤 back 으로 (시즌을 시작했을 때)
	/// </summary>
	public void Reload(Type back)
	{
		entryScene = back;
		myClubMgr.SetLoadState(MyClub.LoadState.SeasonInfo);
		ChangeSubScene(Type.Load, true);
	}

	/// <summary>
	/// 정보를 다 받았다 : 들어온 서브씬으로
	/// </summary>
	public void OnLoadComplete()
	{
		ChangeSubScene(entryScene, true);
		entryScene = Type.Home;
	}

	#endregion

	#region IScene

	public bool OnBack()
	{
		if (AppScene.sceneType == SceneType.GamePlayScene) return true;

		if (null != sceneMgr && sceneMgr.OnBack()) return true;

		AppScene.Load(SceneType.MainMenuScene, false);
		return true;
	}

	public bool OnMove(int subScene, int subTab)
	{
		if (null == sceneMgr) return false;

		ChangeSubScene((Type)subScene, true);
		return false;
	}

	#endregion
}
