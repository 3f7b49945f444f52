/*
 * Drives the shared tie-break team panel: it shows my team, the opponent difficulty buttons and
 * the start button, and turns clicks into events that carry the current mode. It makes no choices
 * itself. The owner handles each event and calls Refresh_MyTeam or Refresh_Opponent back with the
 * result, which stores the rosters and TIDs that later clicks report. Apply resets both sides to
 * empty and must run first, since the difficulty and lineup clicks rely on the mode and difficults
 * it sets.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;

/// <summary>
/// 퐁당퐁당 공용 UI : 내 팀 (마이클럽 / 추천팀), 상대팀 난이도 선택, 시작 버튼
/// </summary>
public class ChallengeTieBreakCommonUI : UIBase
{
	#region 멤버변수

	[SerializeField]	UILabel			label_MyTeamName		= null;
	[SerializeField]	UILabel			label_MyTeamOverall		= null;
	[SerializeField]	GameObject		go_MyTeamEmpty			= null;	//!< 내 팀 미선택
	[SerializeField]	GameObject		go_MyClubSelected		= null;	//!< 마이클럽 탭 선택
	[SerializeField]	GameObject		go_RecommendSelected	= null;	//!< 추천팀 탭 선택

	[SerializeField]	UILabel			label_OpponentName		= null;
	[SerializeField]	GameObject		go_OpponentEmpty		= null;	//!< 상대팀 미선택
	/// <summary>
	/// Indexed like difficults: button i stands for difficults[i]. label_Difficults and
	/// go_DifficultSelected use the same index and may be shorter.
	/// </summary>
	[SerializeField]	Button[]		button_Difficults		= null;	//!< 난이도 버튼 (difficults 순서)
	[SerializeField]	UILabel[]		label_Difficults		= null;
	[SerializeField]	GameObject[]	go_DifficultSelected	= null;

	[SerializeField]	Button			button_Start			= null;

	Challenge.Mode					mode;
	int								curDifficult;
	int[]							difficults;
	Challenge.TieBreak.TeamType		myTeamType;
	Roster							myRoster;
	int								myTeamTID;
	Roster							opponentRoster;
	int								opponentTeamTID;

	#endregion
	#region 이벤트

	public Action<Challenge.Mode, Challenge.TieBreak.TeamType> onClickMyClub;
	public Action onClickRecommendTab;
	public Action<Challenge.Mode, Challenge.TieBreak.TeamType, int> onClickRecommend;		//!< mode, type, lineupTID
	public Action<Challenge.Mode, Challenge.TieBreak.TeamType, int> onClickLineupMyTeam;	//!< mode, type, teamTID

	public Action<Challenge.Mode, int> onClickDifficult;						//!< mode, difficult
	public Action<Challenge.Mode, int, int> onClickLineupOpponentTeam;			//!< mode, difficult, teamTID
	public Action onClickStart;

	#endregion

	#region Apply

	public void Apply(Challenge.Mode mode, int curDifficult, int[] difficults)
	{
		this.mode			= mode;
		this.curDifficult	= curDifficult;
		this.difficults		= difficults;

		// The -1 team TID and overall leave both labels empty, because GetTeamName and the overall
		// check treat them as unset.
		Refresh_MyTeam(Challenge.TieBreak.TeamType.None, null, -1, -1);
		Refresh_Opponent(curDifficult, null, -1);
	}

	public void Refresh_MyTeam(Challenge.TieBreak.TeamType type, Roster roster, int teamTID, int overall)
	{
		myTeamType	= type;
		myRoster	= roster;
		myTeamTID	= teamTID;

		UIUtil.SetActive(go_MyClubSelected, type == Challenge.TieBreak.TeamType.MyClub);
		UIUtil.SetActive(go_RecommendSelected, type == Challenge.TieBreak.TeamType.Recommend);
		UIUtil.SetActive(go_MyTeamEmpty, null == roster);
		UIUtil.SetText(label_MyTeamName, null == roster ? string.Empty : GetTeamName(teamTID));
		// A roster with a negative overall still shows its name but leaves the overall blank.
		UIUtil.SetText(label_MyTeamOverall, (null == roster || overall < 0) ? string.Empty : overall.ToString());

		Refresh_StartButton();
	}

	public void Refresh_Opponent(int difficult, Roster roster, int teamTID)
	{
		curDifficult	= difficult;
		opponentRoster	= roster;
		opponentTeamTID	= teamTID;

		UIUtil.SetActive(go_OpponentEmpty, null == roster);
		UIUtil.SetText(label_OpponentName, null == roster ? string.Empty : GetTeamName(teamTID));
		ApplyDifficults();

		Refresh_StartButton();
	}

	//-- 내 팀과 상대팀이 모두 정해져야 시작할 수 있다
	public void Refresh_StartButton()
	{
		if (null != button_Start)
			button_Start.interactable = (null != myRoster && null != opponentRoster);
	}

	void ApplyDifficults()
	{
		// The loop runs over the buttons, not over difficults. With difficults {1, 3, 0} and four
		// buttons, buttons 0 and 1 show 1 and 3, button 2 is hidden for its 0, and button 3 is
		// hidden because it lies past the array.
		int count = (null == button_Difficults) ? 0 : button_Difficults.Length;
		for (int i = 0; i < count; ++i)
		{
			bool isValid = (null != difficults && i < difficults.Length && 0 < difficults[i]);
			UIUtil.SetActive(button_Difficults[i], isValid);

			if (null != label_Difficults && i < label_Difficults.Length)
				UIUtil.SetText(label_Difficults[i], isValid ? difficults[i].ToString() : string.Empty);
			if (null != go_DifficultSelected && i < go_DifficultSelected.Length)
				UIUtil.SetActive(go_DifficultSelected[i], isValid && difficults[i] == curDifficult && null != opponentRoster);
		}
	}

	static string GetTeamName(int teamTID)
	{
		// TIDs of 0 or below skip the lookups and give an empty name, and a TID missing from
		// either table does the same.
		TeamListData data = (0 < teamTID) ? TeamListTBL.GetData(teamTID) : null;
		TeamGroupData group = (null != data) ? TeamGroupTBL.GetData(data.teamGroupTID) : null;
		return (null == group) ? string.Empty : Manage.Utility.GetString(group.teamNameFullNo);
	}

	#endregion
	#region UI 이벤트

	public void OnClickMyClub()
	{
		if (null != onClickMyClub)
			onClickMyClub(mode, Challenge.TieBreak.TeamType.MyClub);
	}

	public void OnClickRecommendTab()
	{
		if (null != onClickRecommendTab)
			onClickRecommendTab();
	}

	public void OnClickRecommend(int lineupTID)
	{
		if (null != onClickRecommend)
			onClickRecommend(mode, Challenge.TieBreak.TeamType.Recommend, lineupTID);
	}

	public void OnClickLineupMyTeam()
	{
		// The lineup view opens only after Refresh_MyTeam has stored a roster.
		if (null == myRoster)
			return;

		if (null != onClickLineupMyTeam)
			onClickLineupMyTeam(mode, myTeamType, myTeamTID);
	}

	public void OnClickDifficult(int index)
	{
		// The event carries the difficulty value at this index, not the index itself.
		if (null == difficults || index < 0 || index >= difficults.Length)
			return;

		if (null != onClickDifficult)
			onClickDifficult(mode, difficults[index]);
	}

	public void OnClickLineupOpponentTeam()
	{
		if (null == opponentRoster)
			return;

		if (null != onClickLineupOpponentTeam)
			onClickLineupOpponentTeam(mode, curDifficult, opponentTeamTID);
	}

	public void OnClickStart()
	{
		if (null != onClickStart)
			onClickStart();
	}

	#endregion
}
