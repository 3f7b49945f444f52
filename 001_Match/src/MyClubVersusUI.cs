using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// 마이클럽 대전 홈 : 대전 시즌, 액션 / 하이라이트의 순위와 전적 (배치 고사 중이면 그 진행), 최근 경기. 대전 신청과 기록, 등급, 순위 버튼.
/// </summary>
public class MyClubVersusUI : UIBase
{
	[SerializeField] Text	txtSeason;		//!< 대전 시즌.
	[SerializeField] Text	txtAction;		//!< 액션 순위와 전적.
	[SerializeField] Text	txtHighlight;	//!< 하이라이트 순위와 전적.
	[SerializeField] Text	txtRecent;		//!< 최근 경기.
	[SerializeField] GameObject	go_Result;	//!< 경기 결과 (점수판, 확인 버튼).
	[SerializeField] Text	txtResult;		//!< 경기 결과의 포인트와 보상.

	MatchResultUI uiMatchResult;
	Action onClickResultOk;

	public Action<VersusType> onClickJoin;
	public Action<VersusType> onClickRecord;
	public Action onClickGrade;
	public Action onClickUserRank;

	public override void Init()
	{
		base.Init();
		UIUtil.SetActive(go_Result, false);
		UIUtil.SetActive(txtResult, false);
	}

	public void Apply(MyClubManager myClubMgr)
	{
		Versus versus = myClubMgr.versus;
		UIUtil.SetText(txtSeason, string.Format("{0} {1}", Manage.Utility.GetString(929115), versus.seasonNo));
		UIUtil.SetText(txtAction, GetInfoText(myClubMgr, versus.action));
		UIUtil.SetText(txtHighlight, GetInfoText(myClubMgr, versus.highlight));

		StringBuilder sb = new StringBuilder();
		foreach (VersusInfo info in new VersusInfo[] { versus.action, versus.highlight })
		{
			foreach (VersusRecentRecord recent in info.record.recentRecords)
			{
				VersusRecentTeam team = recent.teamInfo;
				if (null == team)
					continue;
				if (0 < sb.Length) sb.Append('\n');
				sb.AppendFormat("{0} {1} {2}:{3} {4}", info.type, team.team.name, team.awayScore, team.homeScore, team.isWin ? "W" : "L");
			}
		}
		UIUtil.SetText(txtRecent, sb.ToString());
	}

	/// <summary>
	/// 매치 서버에서 한 경기의 결과 : 두 팀의 점수, 포인트 (이전 -> 최종, 결과 / 연승) 와 보상. 확인 (onOk) 까지 보여준다.
	/// </summary>
	public void ApplyResult(Match.DataManager dataMgr, Net.MyClubVersusMatchResult result, Action onOk)
	{
		if (null == uiMatchResult && null != go_Result)
			uiMatchResult = MakeUI<MatchResultUI>(go_Result, new UIResc(9004), true);
		if (null != uiMatchResult)
			uiMatchResult.SetResult(dataMgr);
		UIUtil.SetText(txtResult, string.Format("{0} -> {1} (+{2} +{3}) {4} {5} {6}", result.prevPoint, result.totalPoint, result.resultPoint,
			result.successPoint, result.resultReward, result.extraReward, result.recordReward));
		onClickResultOk = onOk;
		UIUtil.SetActive(go_Result, true);
		UIUtil.SetActive(txtResult, true);
	}

	/// <summary>
	/// (버튼) 경기 결과 확인.
	/// </summary>
	public void OnClickResultOk()
	{
		UIUtil.SetActive(go_Result, false);
		UIUtil.SetActive(txtResult, false);
		if (null != onClickResultOk) onClickResultOk();
	}

	//-- 순위 (포인트), 승-무-패, 배치 고사 중이면 그 경기 수
	static string GetInfoText(MyClubManager myClubMgr, VersusInfo info)
	{
		string text = string.Format("#{0} ({1}) {2}-{3}-{4}", info.curRank.rank, info.curRank.winPoint, info.record.winCount, info.record.drawCount, info.record.loseCount);
		PlacementMatch placement = myClubMgr.placementMatchRec;
		if (placement.IsPlacement(info.type))
			text += string.Format(" [{0}/{1}]", placement.GetCurrRound(info.type), placement.action.Length);
		return text;
	}

	/// <summary>
	/// (버튼) 액션 대전 신청.
	/// </summary>
	public void OnClickActionJoin()		{ if (null != onClickJoin) onClickJoin(VersusType.Action); }

	/// <summary>
	/// (버튼) 하이라이트 대전 신청.
	/// </summary>
	public void OnClickHighlightJoin()	{ if (null != onClickJoin) onClickJoin(VersusType.Highlight); }

	/// <summary>
	/// (버튼) 액션 기록.
	/// </summary>
	public void OnClickActionRecord()	{ if (null != onClickRecord) onClickRecord(VersusType.Action); }

	/// <summary>
	/// (버튼) 하이라이트 기록.
	/// </summary>
	public void OnClickHighlightRecord()	{ if (null != onClickRecord) onClickRecord(VersusType.Highlight); }

	/// <summary>
	/// (버튼) 대전 등급.
	/// </summary>
	public void OnClickGrade()			{ if (null != onClickGrade) onClickGrade(); }

	/// <summary>
	/// (버튼) 유저 순위.
	/// </summary>
	public void OnClickUserRank()		{ if (null != onClickUserRank) onClickUserRank(); }
}
