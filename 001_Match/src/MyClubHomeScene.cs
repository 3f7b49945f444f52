using System.Collections.Generic;
using Net;
using UnityEngine;

/// <summary>
/// class   : MyClubHomeScene
/// summary : 마이클럽 홈 : 메인 정보 (대전 순위) 를 받아 보여주고, 대전 / 시즌 / 라인업, 팀 운영 (편성, 팀 정보, 선수 카드) 으로 간다
/// </summary>
public class MyClubHomeScene : MyClubSubScene
{
	public MyClubHomeScene(MyClubScene _scene, MyClubScene.Type _type, bool bRootScene, bool bBackScene) : base(_scene, _type, bRootScene, bBackScene) { }

	public MyClubHomeUI subSceneUI { get; private set; }

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Active(929113, OnBack);

		subSceneUI = sceneUI.ActiveSubSceneUI<MyClubHomeUI>(MyClubSceneUI.UIType.HomeUI);
		if (null != subSceneUI)
		{
			subSceneUI.onClickVersus = () => scene.ChangeSubScene(MyClubScene.Type.VS_Home);
			subSceneUI.onClickSeason = () => scene.ChangeSubScene(MyClubScene.Type.Season);
			subSceneUI.onClickLineup = OnClickLineup;
			subSceneUI.onClickTeam = OnClickTeam;
			subSceneUI.onClickAuction = () => scene.ChangeSubScene(MyClubScene.Type.Auction);
			subSceneUI.Apply(myClubMgr);
		}

		Net.GProtocol.OnSend_R_MYCLUB_MAININFO();
	}

	/// <summary>
	/// 메인 정보 응답
	/// </summary>
	public void Refresh()
	{
		if (null != subSceneUI)
			subSceneUI.Apply(myClubMgr);
	}

	/// <summary>
	/// 내 클럽의 라인업 보기
	/// </summary>
	void OnClickLineup()
	{
		Lineup.VersusViewSetInfo setInfo = MyClubLineupViewBoxUI.GetSetInfo();
		setInfo.Reset();
		setInfo.account = Singleton<UserInfo>.Inst.account;
		setInfo.manageInfo.teamTID = myClubMgr.teamTID;
		setInfo.manageInfo.teamRoster = myClubMgr.roster;
		setInfo.manageInfo.isMyPlayer = true;
		MyClubLineupViewBoxUI.Open(setInfo);
	}

	/// <summary>
	/// 내 클럽의 편성 (라인업 / 인벤토리 / 보관함)
	/// </summary>
	void OnClickTeam()
	{
		LineupBoxUI.SetInfo setInfo = LineupBoxUI.setInfo;
		setInfo.Reset();
		setInfo.activePage = LineupBoxUI.Page.Management;
		setInfo.teamTID = myClubMgr.teamTID;
		setInfo.teamRoster = myClubMgr.roster;
		setInfo.isManageStorageTab = true;
		setInfo.isManageInvenTab = true;
		setInfo.isUserTeam = true;
		setInfo.isSeconds = true;
		setInfo.isDetailBoxTab = true;
		setInfo.isMyPlayer = true;
		setInfo.onSwapPlayer = OnSwapPlayer;
		setInfo.onSwapPosition = (roster, srcUID, srcRoster, dstUID, dstRoster) => GProtocol.OnSend_R_MYCLUB_POSITION_SWAP(srcUID, dstUID);
		setInfo.onClose = OnCloseTeam;
		LineupBoxUI.Open(setInfo);
	}

	/// <summary>
	/// 편성을 마침 : 바뀐 팀 전력을 서버에 알리고 홈에 보여줌
	/// </summary>
	void OnCloseTeam()
	{
		GProtocol.OnSend_N_MYCLUB_OVERALL_SYNC((byte)myClubMgr.mainRosterOverall);
		Refresh();
	}

	/// <summary>
	/// 선수 교체 요청 : 라인업끼리, 라인업과 인벤토리 / 보관함, 인벤토리와 보관함 (2군 등록과 해제)
	/// </summary>
	void OnSwapPlayer(Roster roster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
	{
		if ((RosterType.Lineup == dstRoster && RosterType.Lineup != srcRoster) || (RosterType.Storage == srcRoster && RosterType.Inven == dstRoster))
		{
			OnSwapPlayer(roster, dstUID, dstRoster, srcUID, srcRoster);			// 라인업 선수가 앞, 보관함 선수가 뒤
			return;
		}

		if (RosterType.Lineup == srcRoster && RosterType.Lineup == dstRoster)
			GProtocol.OnSend_R_MYCLUB_LINEUP_SWAP(srcUID, dstUID);
		else if (RosterType.Lineup == srcRoster && RosterType.Inven == dstRoster)
			GProtocol.OnSend_R_MYCLUB_LINEUP_REGIST_FROM_INVEN(srcUID, dstUID);
		else if (RosterType.Lineup == srcRoster && RosterType.Storage == dstRoster)
			GProtocol.OnSend_R_MYCLUB_LINEUP_REGIST_FROM_FARM(srcUID, dstUID);
		else if (RosterType.Inven == srcRoster && RosterType.Storage == dstRoster)
			GProtocol.OnSend_R_MYCLUB_FARM_CHANGE(new List<int> { srcUID }, new List<int> { dstUID });
	}

	void OnBack()
	{
		scene.OnBack();
	}
}
