/*
 * Drives the my-club tab in two passes over the shared UserInfoBoxUI.SetInfo. The first Apply
 * after Clear hides both the club view and the empty view, sets the empty message for own versus
 * other accounts, and sends a my-club request for the viewed account. A later Apply while active
 * either fills the team, its overall value, and the action, highlight and season sub-panels, or
 * shows the empty view. SetActive(true) triggers Apply, and Apply returns at once while the panel
 * is inactive. Init fills uiString slots 0 to 21 with string ids, and several ids are reused
 * across slots.
 */
using UnityEngine;
using UnityEngine.UI;
using Unit;

//==============================================================================
// 팀명(ClubName), 팀명종류(본부), TID(사커로드FC), 기존본부정보(Header)
// 선수단 총 전투력(팀롤), 시즌 전적(승무패 파라미터)
// 어웨이 승률(값, 옆에 n승무패 승률 값)
// 하이라이트 승률(값, 옆에 n승무패 승률 값)
// 전체 승/무/패 승률(그래프- 짧은쪽이 승이 되는 형태)
//==============================================================================
public class UserInfoPlayBoardMyClubUI : UIBase
{
    [SerializeField] private UnitTeamUI unitTeam = null;
    [SerializeField] private UnitStringUI uiString = null;
    [SerializeField] private UnityEngine.GameObject goMyClubInfo = null;
    [SerializeField] private UnityEngine.GameObject goEmptyClub = null;
    [SerializeField] private Text txtTeamOverall = null;
    [SerializeField] private UserInfoPlayBoardVersusUI actionUI = null;
    [SerializeField] private UserInfoPlayBoardVersusUI highlightUI = null;
    [SerializeField] private UserInfoPlayBoardSeasonUI seasonUI = null;
    [SerializeField] private UnityEngine.GameObject go_EmptySeason = null;
    [SerializeField] private Text txtEmptyClub = null;
	/// <summary>
	/// This is false until the request for the current account has been sent. Clear resets it so
	/// that reopening the tab asks again.
	/// </summary>
	bool isValid = false;

	//==============================================================================
	public override void Init()
	{
		base.Init();

        // 마이클럽
        UnitStringUI.Set(uiString, 0, 929113);       // 마이클럽

        // 시즌
        UnitStringUI.Set(uiString, 1, 929115);       // 시즌
        UnitStringUI.Set(uiString, 2, 929117);       // 승
        UnitStringUI.Set(uiString, 3, 929120);       // 무
        UnitStringUI.Set(uiString, 4, 929123);       // 패
        UnitStringUI.Set(uiString, 5, 929125);       // 승률

        // 액션
        UnitStringUI.Set(uiString, 6, 929114);       // 액션
        UnitStringUI.Set(uiString, 7, 929115);       // 시즌
        UnitStringUI.Set(uiString, 8, 929117);       // 승
        UnitStringUI.Set(uiString, 9, 929120);       // 무
        UnitStringUI.Set(uiString, 10, 929123);       // 패
        UnitStringUI.Set(uiString, 11, 929125);       // 승률
        UnitStringUI.Set(uiString, 12, 929148);       // 승부 전적

        // 하이라이트
        UnitStringUI.Set(uiString, 13, 929188);       // 하이라이트
        UnitStringUI.Set(uiString, 14, 929117);       // 승
        UnitStringUI.Set(uiString, 15, 929120);       // 무
        UnitStringUI.Set(uiString, 16, 929123);       // 패
        UnitStringUI.Set(uiString, 17, 929125);       // 승률
        UnitStringUI.Set(uiString, 18, 929145);       // 클럽 매치 리포트를 선택해 주세요

        UnitStringUI.Set(uiString, 19, 929203);       // 상세보기
        UnitStringUI.Set(uiString, 20, 929204);       // 확인
        UnitStringUI.Set(uiString, 21, 929154);       // 다른 유저와 승부해 보세요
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
            Apply();
        }
    }

    //==============================================================================
    public void Apply()
    {
        if(isActive == false)
            return;

        UserInfoBoxUI.SetInfo info = UserInfoBoxUI.GetSetInfo();

        if(isValid == false)
        {
            // It is set before the send, so a second Apply that arrives before any data goes to
            // the display branch instead of sending a duplicate request.
            isValid = true;

            // Unlike the league tab, both objects are hidden here, so neither the club view nor
            // the empty view appears while the request is pending.
            UIUtil.SetActive(goMyClubInfo, false);
            UIUtil.SetActive(goEmptyClub, false);            
            // The message is chosen now, although the empty object stays hidden until the display
            // pass shows it.
            UIUtil.SetText(txtEmptyClub, Manage.Utility.GetStringFormat(info.isMine == true? 929145 : 929162));
            Singleton<DataGlobalProtocol>.Inst.OnSend_R_ACCOUNT_PLAYBOARD_MYCLUB(info.account.accountID);
        }
        else
        {
            // A myClubTeamTID of 0 means there is no club to show. Any other value fills the club
            // view.
            if(info.myClubTeamTID != 0)
            {
                // 팀버튼
                UIUtil.SetActive(goMyClubInfo, true);
                UIUtil.SetActive(goEmptyClub, false);

                // Only unitTeam is null-checked. The three sub-panels below are always called.
                if (null != unitTeam)
                    unitTeam.Apply(info.myClubTeamTID);
                UIUtil.SetText(txtTeamOverall, info.myClubTeamOverall.ToString());
                // The action and highlight records are both drawn by UserInfoPlayBoardVersusUI,
                // and season data goes to its own panel. All three come from the same SetInfo
                // snapshot read above.
                actionUI.Apply(info.versus.action);
                highlightUI.Apply(info.versus.highlight);
                seasonUI.Apply(info.season);
            }
            else
            {
                // 텍스트-마이클럽의 정보가 비어있습니다.'
                UIUtil.SetText(txtEmptyClub, Manage.Utility.GetStringFormat(info.isMine == true? 929145 : 929162));
                UIUtil.SetActive(goMyClubInfo, false);
                UIUtil.SetActive(goEmptyClub, true);
            }
        }
	}
}
