using UnityEngine;

//-- Desc : the main menu's screen (UI.MainMenuScene): a button a mode, each loading that mode's scene, the banners, and the
//          play boards of the user's own modes (the banners only when there are some), which ask the server for their records when they show and show them
//          when the reply has filled UserInfoBoxUI's info
public class MainMenuSceneUI : UIBase
{
	[SerializeField] MainMenuModeBtnUI				btn_QuickMatch;
	[SerializeField] MainMenuModeBtnUI				btn_MyClub;
	[SerializeField] MainMenuModeBtnUI				btn_League;
	[SerializeField] MainMenuModeBtnUI				btn_Championship;
	[SerializeField] MainMenuModeBtnUI				btn_Challenge;
	[SerializeField] MainMenuBannerUI				bannerUI;
	[SerializeField] UserInfoPlayBoardQuickMatchUI	playBoardQuickMatch;
	[SerializeField] UserInfoPlayBoardMyClubUI		playBoardMyClub;
	[SerializeField] UserInfoPlayBoardLeagueUI		playBoardLeague;

	public override void Init()
	{
		base.Init();

		SetMode(btn_QuickMatch, SceneType.QuickMatchScene);
		SetMode(btn_MyClub, SceneType.MyClubScene);
		SetMode(btn_League, SceneType.LeagueScene);
		SetMode(btn_Championship, SceneType.ChampionshipScene);
		SetMode(btn_Challenge, SceneType.ChallengeScene);

		// My Club's notification icon: a staff member can be changed or the club's exp is to collect
		Singleton<GameNotiIconUIManager>.Inst.Attach(btn_MyClub.gameObject, GameNotiType.MyClubHeadCoach, GameNotiType.MyClubFarmCoach,
			GameNotiType.MyClubTrainer, GameNotiType.MyClubTrainingCoach, GameNotiType.MyClubExpMax);

		bannerUI.Init();
		playBoardQuickMatch.Init();
		playBoardMyClub.Init();
		playBoardLeague.Init();
	}

	//-- the boards show the user's own records: each asks for them the first time
	public void Apply()
	{
		UserInfoBoxUI.SetInfo info = UserInfoBoxUI.GetSetInfo();
		info.isMine = true;
		info.account.accountID = Singleton<UserInfo>.Inst.accountID;
		info.account.accountName = Singleton<UserInfo>.Inst.accountName;

		bool isBanner = 0 < Singleton<BannerManager>.Inst.Count;
		UIUtil.SetActive(bannerUI, isBanner);
		if (isBanner)
			bannerUI.Apply();
		playBoardQuickMatch.SetActive(true);
		playBoardMyClub.SetActive(true);
		playBoardLeague.SetActive(true);
	}

	//-- a play board reply came
	public void ApplyPlayBoards()
	{
		playBoardQuickMatch.Apply();
		playBoardMyClub.Apply();
		playBoardLeague.Apply();
	}

	static void SetMode(MainMenuModeBtnUI button, SceneType scene)
	{
		button.onAction = () => AppScene.Load(scene);
	}
}
