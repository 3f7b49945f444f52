/// <summary>
/// class   : ChampionshipSceneManager
/// summary : 챔피언십 씬 서브씬 관리 매니저
/// </summary>
public class ChampionshipSceneManager : TSceneManager<ChampionshipSubScene.Type>
{
	public ChampionshipSceneManager() : base(null, 8) { }

	public ChampionshipScene scene { get; private set; }	//!< 메인씬

	/// <summary>
	/// 초기화 : 서브씬 등록
	/// </summary>
	public bool Initialize(ChampionshipScene _scene)
	{
		// A null scene makes ChampionshipScene.Initialize stop before it creates the protocol and
		// the UI.
		if (null == _scene)
		{
			Debug.LogError("[Championship] scene object is not!");
			return false;
		}

		scene = _scene;

		// The base is initialized before any sub-scene is registered with Add.
		Initialize();

		// 커스텀
		Add(ChampionshipSubScene.Type.CustomLobby,			new ChampionshipCustomLobbyScene(scene, ChampionshipSubScene.Type.CustomLobby, true, true));
		// Both the custom and the official sub-scenes get the same owning scene; only the two
		// lobbies pass true as the first flag.
		Add(ChampionshipSubScene.Type.CustompRoom,			new ChampionshipCustomRoomScene(scene, ChampionshipSubScene.Type.CustompRoom, false, true));
		Add(ChampionshipSubScene.Type.CustomMatchStart,		new ChampionshipCustomMatchStartScene(scene, ChampionshipSubScene.Type.CustomMatchStart, false, false));
		Add(ChampionshipSubScene.Type.CustomMatchResult,	new ChampionshipCustomMatchResultScene(scene, ChampionshipSubScene.Type.CustomMatchResult, false, false));
		Add(ChampionshipSubScene.Type.CustomResult,			new ChampionshipCustomResultScene(scene, ChampionshipSubScene.Type.CustomResult, false, false));

		// 공식
		Add(ChampionshipSubScene.Type.OfficialLobby,		new ChampionshipOfficialLobbyScene(scene, ChampionshipSubScene.Type.OfficialLobby, true, true));
		Add(ChampionshipSubScene.Type.OfficialTryout,		new ChampionshipOfficialTryoutScene(scene, ChampionshipSubScene.Type.OfficialTryout, false, true));
		Add(ChampionshipSubScene.Type.OfficialFinal,		new ChampionshipOfficialFinalScene(scene, ChampionshipSubScene.Type.OfficialFinal, false, true));
		Add(ChampionshipSubScene.Type.OfficialMatchStart,	new ChampionshipOfficialMatchStartScene(scene, ChampionshipSubScene.Type.OfficialMatchStart, false, false));
		Add(ChampionshipSubScene.Type.OfficialMatchResult,	new ChampionshipOfficialMatchResultScene(scene, ChampionshipSubScene.Type.OfficialMatchResult, false, false));
		Add(ChampionshipSubScene.Type.OfficialResult,		new ChampionshipOfficialResultScene(scene, ChampionshipSubScene.Type.OfficialResult, false, false));
		return true;
	}

	/// <summary>
	/// release
	/// </summary>
	public new void Destroy()
	{
		// base.Destroy runs only when Initialize succeeded, and clearing scene makes a second call
		// do nothing.
		if (null != scene)
		{
			base.Destroy();
			scene = null;
		}
	}

	/// <summary>
	/// 서브씬 변경 (강제 아님)
	/// </summary>
	public bool Change(ChampionshipSubScene.Type eScene)
	{
		// A non-forced shortcut; ChampionshipScene itself calls the two-argument form.
		return Change(eScene, false);
	}

	/// <summary>
	/// 백버튼 : 서브씬이 처리하지 않으면 이전 서브씬으로
	/// </summary>
	public bool OnBack()
	{
		// The current sub-scene gets the first chance to consume back; a sub-scene that is not a
		// ChampionshipSubScene is skipped.
		ChampionshipSubScene subScene = currentObject as ChampionshipSubScene;
		if (subScene != null && subScene.Back()) return true;

		// Otherwise the manager returns to the previous sub-scene. If this is false,
		// ChampionshipScene.OnBack loads the main menu.
		return Return();
	}
}
