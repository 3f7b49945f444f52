/*
 * Shows quick-match records for one account as three sub-panels: versus computer, random and
 * friend matches. Like the other play board tabs, the first Apply after Clear only sends a
 * quick-match request for the viewed account. A later Apply while active passes each entry of
 * info.quickMatchWLD to its UserInfoPlayBoardRecordUI. Activation through SetActive(true) triggers
 * Apply.
 */
using UnityEngine;
using Unit;

//==============================================================================
// 승/무/패 각각의 그래프 형태로 ->총횟수 n회 승/무/패 값
//==============================================================================
public class UserInfoPlayBoardQuickMatchUI : UIBase
{
    [SerializeField] private UnitStringUI uiString = null;
    [SerializeField] private UserInfoPlayBoardRecordUI vsComUI = null;
    [SerializeField] private UserInfoPlayBoardRecordUI vsRandomUI = null;
    [SerializeField] private UserInfoPlayBoardRecordUI vsFriendUI = null;
    /// <summary>
    /// Clear resets this flag. Until a request has been sent, Apply does not touch quickMatchWLD.
    /// </summary>
    bool isValid = false;

	//==============================================================================
	public override void Init()
	{
		base.Init();

        // 제목
        UnitStringUI.Set(uiString, 0, 920082);            // 퀵 매치 기록

        // 타입
        UnitStringUI.Set(uiString, 1, 920084);            // 컴퓨터
        UnitStringUI.Set(uiString, 2, 920086);            // 랜덤 매치
        UnitStringUI.Set(uiString, 3, 929120);            // 무
        UnitStringUI.Set(uiString, 4, 929123);            // 패
        UnitStringUI.Set(uiString, 5, 929120);            // 무
        UnitStringUI.Set(uiString, 6, 929123);            // 패
        UnitStringUI.Set(uiString, 7, 929120);            // 무
        UnitStringUI.Set(uiString, 8, 929123);            // 패
        UnitStringUI.Set(uiString, 9, 929125);            // 승률
   
        UnitStringUI.Set(uiString, 10, 929125);            // 승률
        UnitStringUI.Set(uiString, 11, 929125);            // 승률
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

        // On the first pass the three sub-panels are left as they are.
        if(isValid == false)
        {
            isValid = true;

            Singleton<DataGlobalProtocol>.Inst.OnSend_R_ACCOUNT_PLAYBOARD_QUICKMATCH(info.account.accountID);
        }
        else
        {
            // Index 0 goes to the computer panel, 1 to the random panel and 2 to the friend panel,
            // so quickMatchWLD must hold at least three entries by the time this branch runs.
            vsComUI.Apply(info.quickMatchWLD[0]);
            vsRandomUI.Apply(info.quickMatchWLD[1]);
            vsFriendUI.Apply(info.quickMatchWLD[2]);
        }
    }
}
