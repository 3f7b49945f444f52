using UnityEngine;

/// <summary>
/// class   : MyClubHomeScene
/// summary : 마이클럽 홈 : 메인 정보 (대전 순위) 를 받아 보여주고, 대전 / 시즌 / 라인업으로 간다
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

	void OnBack()
	{
		scene.OnBack();
	}
}
