using UnityEngine;
using MyClub;

/// <summary>
/// class   : MyClubVersusScene
/// summary : 마이클럽 대전 (랭크). VS_Home : 로비 정보 (액션, 하이라이트) 를 받아 보여주고, 대전 신청 (큐 -> 매치 서버) 과
///           배치 고사를 시작한다. VS_Ending : 경기가 끝난 뒤 (배치 고사면 그 결과를 보내고, 매치 서버의 경기면 그 결과를 보여주고) 로비로.
/// </summary>
public class MyClubVersusScene : MyClubSubScene
{
	public MyClubVersusScene(MyClubScene _scene, MyClubScene.Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene) { }

	public MyClubVersusUI subSceneUI { get; private set; }

	Versus versus { get { return myClubMgr.versus; } }
	PlacementMatchInfo placementMatch { get { return myClubMgr.placementMatch; } }

	VersusType placementType = VersusType.Max;		//!< 시작을 요청한 배치 고사
	VersusType lobbyType = VersusType.Max;			//!< 요청한 로비 정보

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Active(929148, OnBack);

		subSceneUI = sceneUI.ActiveSubSceneUI<MyClubVersusUI>(MyClubSceneUI.UIType.VersusUI);
		if (null != subSceneUI)
		{
			subSceneUI.onClickJoin = OnClickJoin;
			subSceneUI.onClickRecord = type => MyClubVersusRecordBoxUI.Open(type);
			subSceneUI.onClickGrade = () => MyClubVersusGradeBoxUI.Open(versus);
			subSceneUI.onClickUserRank = () => Net.GProtocol.OnSend_R_VERSUS_USER_TOP_RANK((byte)VersusType.Action, 0, 1);
			subSceneUI.Apply(myClubMgr);
		}

		if (MyClubScene.Type.VS_Ending == sceneType && placementMatch.IsPlacementMatch())
			Net.GProtocol.OnSend_R_VERSUS_PLACEMENT_MATCH_END(placementMatch.matchInfo.versusType);
		else if (MyClubScene.Type.VS_Ending == sceneType && Match.PlayModuleType.NetPlay == versus.matchDataMgr.moduleType)
			Net.GProtocol.OnSend_N_MATCH_STATUS(Match.MatchStatus.Exit);		// the match server's result comes back (OnMatchResult)
		else
			RequestLobbyInfo(VersusType.Action);
	}

	public override bool Back()
	{
		scene.ChangeSubScene(MyClubScene.Type.Home);
		return true;
	}

	/// <summary>
	/// 로비 정보의 응답 (액션, 그 다음 하이라이트) : 끝나지 않은 경기가 있으면 이어서 한다
	/// </summary>
	public void OnLobbyInfo(VersusType type, bool isSeasonUpdate, bool isMatchContinue)
	{
		if (null != subSceneUI)
			subSceneUI.Apply(myClubMgr);

		if (isMatchContinue)
		{
			if (VersusType.Action == type)
				Net.GProtocol.OnSend_R_VERSUS_ACTION_Q_MATCH_CONTINUE();
			else
				Net.GProtocol.OnSend_R_VERSUS_HIGHLIGHT_MATCH_CONTINUE();
			return;
		}

		if (VersusType.Action == lobbyType)
			RequestLobbyInfo(VersusType.Highlight);
	}

	void RequestLobbyInfo(VersusType type)
	{
		lobbyType = type;
		Net.GProtocol.OnSend_R_VERSUS_LOBBY_INFO((byte)type);
	}

	/// <summary>
	/// 대전 신청 : 배치 고사가 남았으면 배치 고사, 아니면 대전 큐에
	/// </summary>
	void OnClickJoin(VersusType type)
	{
		if (myClubMgr.placementMatchRec.IsPlacement(type))
		{
			MyClubVersusPlacementMatchBoxUI.Open(type, () =>
			{
				placementType = type;
				Net.GProtocol.OnSend_R_VERSUS_PLACEMENT_MATCH_START(type);
			});
			return;
		}

		MyClubVersusSeasonStartBoxUI.Open(versus.GetInfo(type), () =>
		{
			if (VersusType.Action == type)
				Net.GProtocol.OnSend_R_VERSUS_ACTION_Q_JOIN(4, 0);
			else
				Net.GProtocol.OnSend_R_VERSUS_HIGHLIGHT_Q_JOIN(0);
		});
	}

	/// <summary>
	/// 큐 등록의 응답 : 액션은 매칭을 기다리고 (매치 서버는 E_MATCH_MATCHING 이 알려준다), 하이라이트는 응답이 경기 데이터다 (Max : 매칭 실패)
	/// </summary>
	public void OnQueueJoin(VersusType type)
	{
		switch (type)
		{
			case VersusType.Action:
				MyClubVersusMatchWaitingUI.Open(type);
				break;
			case VersusType.Highlight:
				OnMatchEnter();
				break;
			default:
				MessageBoxUI.Open(MsgType.Ok, null, Net.ReturnCode.S_VERSUS_HIGHLIGHT_MATCHING_FAIL.ToString(), Manage.Utility.GetString(900085));
				break;
		}
	}

	/// <summary>
	/// 경기 데이터가 들어왔다 : GamePlayScene 으로
	/// </summary>
	public void OnMatchEnter()
	{
		MyClubVersusMatchMakingUI.Close();

		GameData.OnMatchMode(Match.GameMode.MyClub, Match.GameSubMode.MyClub_Versus);

		GameLoadingPageUI.Open();
		AppScene.Load(SceneType.GamePlayScene);
		AppSound.StopBGMSound();
	}

	/// <summary>
	/// 매치 서버에서 한 경기의 결과 : 점수와 포인트를 보여주고, 확인하면 대전 홈으로
	/// </summary>
	public void OnMatchResult(Net.MyClubVersusMatchResult result)
	{
		if (null != subSceneUI)
			subSceneUI.ApplyResult(versus.matchDataMgr, result, () => scene.ChangeSubScene(MyClubScene.Type.VS_Home));
	}

	/// <summary>
	/// 배치 고사 시작의 응답 : 상대 (COM) 와 경기 데이터를 만들어 경기로
	/// </summary>
	public void OnPlacementMatchStart()
	{
		if (placementMatch.SetPlacementMatch(versus.GetInfo(placementType)))
			OnMatchEnter();
	}

	/// <summary>
	/// 배치 고사 결과를 보냈다 : 로비 정보를 다시 받는다
	/// </summary>
	public void OnPlacementMatchEnd()
	{
		placementMatch.Reset();
		RequestLobbyInfo(VersusType.Action);
	}

	void OnBack()
	{
		scene.OnBack();
	}
}
