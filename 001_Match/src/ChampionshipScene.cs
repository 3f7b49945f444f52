/*
 * Runs the championship screen as a stack of sub-scenes. Start first pushes the scene onto
 * AppScene, then initializes the shared ChampionshipManager, builds the sub-scene manager and the
 * protocol handler, opens the scene UI, and enters the sub-scene named by AppScene's subSceneType.
 * Update forwards each frame to the sub-scene manager. Popup handlers read champMgr.customMode,
 * and the lineup popup's swap callbacks send requests through sceneProtocol. Back and move
 * requests from AppScene go to the sub-scene manager, and OnDestroy releases the manager, the
 * protocol and the UI in that order.
 */
using UnityEngine;

/// <summary>
/// class   : ChampionshipScene
/// summary : 챔피언십 씬 (커스텀 / 공식 대회의 서브씬을 관리)
/// </summary>
public class ChampionshipScene : MonoBehaviour, IScene
{
	/// <summary>
	/// AppScene.Load 의 subType 으로 넘기는 진입 서브씬 (ChampionshipSubScene.Type 값)
	/// </summary>
	public enum Type
	{
		/// <summary>
		/// Each value equals a ChampionshipSubScene.Type value, so the int subType can be cast
		/// directly in Initialize; CustomResult here maps to CustomMatchResult, not to
		/// ChampionshipSubScene.Type.CustomResult.
		/// </summary>
		None			= (int)ChampionshipSubScene.Type.None,
		Lobby			= (int)ChampionshipSubScene.Type.CustomLobby,	//!< 커스텀 로비
		CustomResult	= (int)ChampionshipSubScene.Type.CustomMatchResult,	//!< 커스텀 경기 결과 (경기를 마치고 돌아올 때)
		OfficialLobby	= (int)ChampionshipSubScene.Type.OfficialLobby,		//!< 공식 로비
	}

	#region property

	public ChampionshipSceneUI			sceneUI			{ get; private set; }
	public ChampionshipSceneManager		sceneMgr		{ get; private set; }
	public ChampionshipSceneProtocol	sceneProtocol	{ get; private set; }
	/// <summary>
	/// Not cached: every access reads the singleton.
	/// </summary>
	public ChampionshipManager			champMgr		{ get { return Singleton<ChampionshipManager>.Inst; } }

	#endregion

	#region unity

	void Start()
	{
		// Pushed before Initialize, so the scene is on AppScene's stack even if initialization
		// stops early.
		AppScene.Push(this);

		Initialize();
	}

	void Update()
	{
		// sceneMgr is null after Destroy.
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
		champMgr.Initialize();

		sceneMgr = new ChampionshipSceneManager();
		// On failure the method returns with sceneProtocol and sceneUI still null and no sub-scene
		// entered, though Update keeps ticking sceneMgr.
		if (!sceneMgr.Initialize(this)) return;

		sceneProtocol = new ChampionshipSceneProtocol();
		if (!sceneProtocol.Initialize(this)) return;

		sceneUI = MainUI.ActiveUI<ChampionshipSceneUI>(UI.ChampionshipScene, new UIResc("Championship", "ChampionshipSceneUI"), 1, true, false);

		ChampionshipSubScene.Type subScene = (ChampionshipSubScene.Type)Singleton<AppScene>.Inst.subSceneType;
		// None or anything below it, and Max or anything above it, fall back to CustomLobby.
		if (subScene <= ChampionshipSubScene.Type.None || subScene >= ChampionshipSubScene.Type.Max)
			subScene = ChampionshipSubScene.Type.CustomLobby;

		// The first entry is forced.
		ChangeSubScene(subScene, true);
	}

	void Destroy()
	{
		if (null != sceneMgr)
		{
			// The null checks make a repeated Destroy do nothing.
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
			// The UIs are cleaned only when this scene had opened its UI.
			MainUI.CleanUIs();
		}
	}

	/// <summary>
	/// 서브씬 변경
	/// </summary>
	public void ChangeSubScene(ChampionshipSubScene.Type subScene, bool bForce = false)
	{
		if (null != sceneUI)
			sceneUI.SetActiveAll(false);
		// sceneMgr is used without a null check, so this must not be called before Initialize or
		// after Destroy.
		sceneMgr.Change(subScene, bForce);
	}

	#endregion

	#region popup

	/// <summary>
	/// 보상 상세 팝업
	/// </summary>
	public void OnDetailReward()
	{
		ChampionshipOfficialRewardInfoBoxUI.Open(new ChampionshipOfficialRewardInfoBoxUI.SetInfo() { itemCount = champMgr.customMode.totalGold });
	}

	/// <summary>
	/// 참가 팀 라인업 편성 팝업
	/// </summary>
	public void OnLineupPopup()
	{
		// The popup's shared setInfo object is reset and then filled field by field before every
		// Open.
		ChampionshipCustomLineupBoxUI.SetInfo setInfo = ChampionshipCustomLineupBoxUI.setInfo;
		setInfo.Reset();

		setInfo.modeType = Championship.ModeType.MyClub;
		setInfo.activePage = ChampionshipCustomLineupBoxUI.Page.Management;
		setInfo.teamTID = Manage.Utility.GetTeamTIDFromTeamGroupTID(champMgr.customMode.teamInfo.teamGroupTID);
		setInfo.teamRoster = champMgr.customMode.teamInfo.teamRoster;
		setInfo.isManageView = false;	// 라인업만 수정한다.
		setInfo.isSecondView = true;
		setInfo.isManageStorageTab = false;
		setInfo.isManageInvenTab = false;
		setInfo.isUserTeam = false;
		setInfo.isSeconds = false;
		// Both swap callbacks pass only the two UIDs to the server; the roster arguments are
		// ignored.
		setInfo.onSwapPlayer = OnSwapPlayer;
		setInfo.onSwapPosition = OnSwapPosition;
		setInfo.isDetailBoxTab = false;
		setInfo.isMyPlayer = false;

		ChampionshipCustomLineupBoxUI.Open(setInfo);
	}

	/// <summary>
	/// 선수 교체 요청
	/// </summary>
	public void OnSwapPlayer(Roster roster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
	{
		sceneProtocol.OnSend_R_MYCLUB_LINEUP_SWAP(srcUID, dstUID);
	}

	void OnSwapPosition(Roster roster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
	{
		sceneProtocol.OnSend_R_MYCLUB_POSITION_SWAP(srcUID, dstUID);
	}

	#endregion

	#region IScene

	public bool OnBack()
	{
		// During gameplay the request is reported as handled and nothing else is done.
		if (AppScene.sceneType == SceneType.GamePlayScene) return true;

		if (null != sceneMgr && sceneMgr.OnBack()) return true;

		// Reached only when the sub-scene manager did not handle back; the scene leaves to the
		// main menu.
		AppScene.Load(SceneType.MainMenuScene, false);
		return false;
	}

	public bool OnMove(int subScene, int subTab)
	{
		if (null == sceneMgr) return false;

		// Always forced; subTab is unused and the result is always false.
		sceneMgr.Change((ChampionshipSubScene.Type)subScene, true);
		return false;
	}

	#endregion
}
