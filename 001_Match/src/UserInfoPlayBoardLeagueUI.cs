/*
 * Drives the league tab of the user info play board in two passes over the shared
 * UserInfoBoxUI.SetInfo. The first Apply after Clear only sends a league request for the viewed
 * account and shows the empty view. Each later Apply while active reads info.league and shows
 * either the team, its overall value and the league details in UserInfoPlayBoardLeagueInfoUI, or
 * the empty view. Activating the panel through SetActive(true) calls Apply, and Apply does nothing
 * while the panel is inactive.
 */
using UnityEngine;
using UnityEngine.UI;
using Unit;

//==============================================================================
// 팀명(ClubName), 팀명종류(본부), TID(사커로드FC), 기존본부정보(Header)
// 선수단 총 전투력(팀롤), 티어, 등급(파라미터), 등수(파라미터) 리그승패(X승X무X패), 승률(Win/Win+Lose)
//==============================================================================
public class UserInfoPlayBoardLeagueUI : UIBase
{
    [SerializeField] private UnitTeamUI unitTeam = null;
    [SerializeField] private UnitStringUI uiString = null;
    [SerializeField] private UnityEngine.GameObject goLeagueInfo = null;
    [SerializeField] private UnityEngine.GameObject goEmptyLeague = null;
	[SerializeField] private Text txtTeamOverall = null;
	[SerializeField] private UserInfoPlayBoardLeagueInfoUI leagueUI = null;
    [SerializeField] private Text txtEmptyClub = null;
	/// <summary>
	/// This is false until the first Apply has sent the request. Clear resets it, so the next
	/// activation sends a new request instead of drawing stale data.
	/// </summary>
	bool isValid = false;

	//==============================================================================
	public override void Init()
	{
		base.Init();

		// 리그
		UnitStringUI.Set(uiString, 0, 929150);

        // 리스트
        UnitStringUI.Set(uiString, 1, 929111);       // 리스트명

        // 헤더
        UnitStringUI.Set(uiString, 2, 929112);       // 전투력
        UnitStringUI.Set(uiString, 3, 929151);       // 티어
        UnitStringUI.Set(uiString, 4, 929152);       // 등급

        // 파라미터
        UnitStringUI.Set(uiString, 5, 929117);       // 등수 타입
        UnitStringUI.Set(uiString, 6, 929119);       // 승
        UnitStringUI.Set(uiString, 7, 929120);       // 무
        UnitStringUI.Set(uiString, 8, 929123);       // 패

        // 승부전적
        UnitStringUI.Set(uiString, 9, 929153);       // 리그에 참여해 보세요
	}

	public override void Clear()
	{        
        isValid = false;
        base.Clear();
	}

    //==============================================================================
    public override void SetActive(bool value)
    {
        base.SetActive(value);

        if(value)
        {
            // Only activation refreshes the panel. Deactivating leaves the current contents and
            // the isValid state as they are.
            Apply();
        }
    }

    //==============================================================================
    public void Apply()
    {
        if(isActive == false)
            return;

        UserInfoBoxUI.SetInfo info = UserInfoBoxUI.GetSetInfo();

        // On this first pass no league data is read. The empty view stays up until Apply is called
        // again.
        if(isValid == false)
        {
            isValid = true;

            Singleton<DataGlobalProtocol>.Inst.OnSend_R_ACCOUNT_PLAYBOARD_LEAGUE(info.account.accountID);

            UIUtil.SetActive(goLeagueInfo, false);
            UIUtil.SetActive(goEmptyLeague, true);
        }
        else
        {
            // A leagueSeries above zero counts as having a league record. Zero or below falls to
            // the empty view.
            if(0 < info.league.leagueSeries)
            {
                // The empty-view message is picked by isMine in both branches, so it is already
                // correct whenever the empty object is shown again.
                UIUtil.SetText(txtEmptyClub, Manage.Utility.GetStringFormat(info.isMine == true? 929153 : 929163));
                UIUtil.SetActive(goLeagueInfo, true);
                UIUtil.SetActive(goEmptyLeague, false);

                // leagueUI receives the same info.league record, so its rank and win/draw/loss
                // figures always match the team shown here.
                unitTeam.Apply(info.league.teamTID);
                UIUtil.SetText(txtTeamOverall, info.league.overall.ToString());
                leagueUI.Apply(info.league);
            }
            else
            {
                UIUtil.SetText(txtEmptyClub, Manage.Utility.GetStringFormat(info.isMine == true? 929153 : 929163));
                UIUtil.SetActive(goLeagueInfo, false);
                UIUtil.SetActive(goEmptyLeague, true);
            }
        }
    }
}
