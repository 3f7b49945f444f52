/// <summary>
/// class   : MyClubSceneManager
/// summary : 마이클럽 씬 서브씬 관리 매니저
/// </summary>
public class MyClubSceneManager : TSceneManager<MyClubScene.Type>
{
	public MyClubSceneManager() : base(null, 8) { }

	public MyClubScene scene { get; private set; }	//!< 메인씬

	/// <summary>
	/// 초기화 : 서브씬 등록
	/// </summary>
	public bool Initialize(MyClubScene _scene)
	{
		if (null == _scene)
		{
			Debug.LogError("[MyClub] scene object is not!");
			return false;
		}

		scene = _scene;

		Initialize();

		Add(MyClubScene.Type.Create,		new MyClubCreateScene(scene, MyClubScene.Type.Create, true, false));
		Add(MyClubScene.Type.Load,			new MyClubLoadScene(scene, MyClubScene.Type.Load, true, false));
		Add(MyClubScene.Type.Home,			new MyClubHomeScene(scene, MyClubScene.Type.Home, true, true));

		// 대전
		Add(MyClubScene.Type.VS_Home,		new MyClubVersusScene(scene, MyClubScene.Type.VS_Home, false, true));
		Add(MyClubScene.Type.VS_Ending,		new MyClubVersusScene(scene, MyClubScene.Type.VS_Ending, false, false));

		// 시즌
		Add(MyClubScene.Type.Season,		new MyClubSeasonScene(scene, MyClubScene.Type.Season, false, true));
		Add(MyClubScene.Type.Season_Game,	new MyClubSeasonScene(scene, MyClubScene.Type.Season_Game, false, false));

		// 경매장
		Add(MyClubScene.Type.Auction,		new MyClubAuctionRecruitScene(scene, MyClubScene.Type.Auction, false, true));
		return true;
	}

	/// <summary>
	/// release
	/// </summary>
	public new void Destroy()
	{
		if (null != scene)
		{
			base.Destroy();
			scene = null;
		}
	}

	/// <summary>
	/// 백버튼 : 서브씬이 처리하지 않으면 이전 서브씬으로
	/// </summary>
	public bool OnBack()
	{
		MyClubSubScene subScene = currentObject as MyClubSubScene;
		if (subScene != null && subScene.Back()) return true;

		return Return();
	}

	/// <summary>
	/// 현재 씬을 가지고옴
	/// </summary>
	public T GetCurrentScene<T>(MyClubScene.Type _type) where T : MyClubSubScene
	{
		return currentScene == _type ? currentObject as T : null;
	}
}
