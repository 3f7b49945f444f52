/// <summary>
/// Skin slots in groups pinned to start at 0, 5, 10 and 13, with later members counting up.
/// </summary>
public enum SkinType
{
	#region 메인 씬 스킨 (0 ~ )
	Main_MyClubBtn = 0,
	Main_LeagueBtn,
	Main_BG_Morning,
	Main_BG_Afternoon,
	Main_BG_Night,
	#endregion		

	#region 메인 섭메뉴 씬 스킨 (5 ~ )
	MainSub_QuickMatch = 5,
	MainSub_MyClub,
	MainSub_League,
	MainSub_Event,
	MainSub_Challenge,
	#endregion

	#region 퀵매치 로비 씬 스킨 (10 ~ )
	QuickMatch_Lobby_0 = 10,
	QuickMatch_Lobby_1,
	QuickMatch_Lobby_2,
	#endregion

	#region 메인 상단 바 스킨 (13 ~ )
	TopMenuBar_Base = 13,
	TopMenuBar_LeftBtn_Normal,
	TopMenuBar_LeftBtn_Press,
	TopMenuBar_RightBtn_Normal,
	TopMenuBar_RightBtn_Press,
	TopMenuBar_Highlight,
	/// <summary>
	/// Max is 19, one past TopMenuBar_Highlight at 18.
	/// </summary>
	Max
	#endregion
}
