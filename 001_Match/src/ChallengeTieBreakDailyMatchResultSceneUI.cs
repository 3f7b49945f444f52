/***************************************************
** 팀대항 챌린지 - 일일도전 결과(본게임 끝나고 처리용 종료 씬) UI : 경기 결과, 다음에 기록별 포인트와 보상
***************************************************/

using UnityEngine;
using Lorrotix.UI;


/// <summary>
/// Shows the end of the daily match in two steps: Apply shows the match result, the first OK
/// switches to the points and reward step, and only the second OK raises onClickOk. The Step enum
/// and RewardRecordUI are borrowed from the weekly result UI.
/// </summary>
public class ChallengeTieBreakDailyMatchResultSceneUI : UIBase
{
	#region 멤버변수

	[SerializeField]	GameObject		go_RootResult;
	[SerializeField]	GameObject		go_Result;
	[SerializeField]	GameObject		go_Reward;

	[SerializeField]	ChallengeTieBreakWeeklyMatchResultSceneUI.RewardRecordUI	uiRecord;
	[SerializeField]	UILabel			label_Total;
	[SerializeField]	Unit.UnitItemUI	uiReward;
	[SerializeField]	UILabel			label_ItemName;
	[SerializeField]	GameObject		go_EmptyReward;

	MatchResultUI	uiMatchResult;

	ChallengeTieBreakWeeklyMatchResultSceneUI.Step step = ChallengeTieBreakWeeklyMatchResultSceneUI.Step.None;

	#endregion

	#region UI 생성, 파괴
	public override void Init()
	{
		base.Init();

		// The match result UI is made once under go_RootResult and reused afterwards, and its Init
		// runs on every Init call.
		if(null != go_RootResult && null == uiMatchResult)
			uiMatchResult = MakeUI<MatchResultUI>(go_RootResult, new UIResc(9004), true);

		if(null != uiMatchResult)
			uiMatchResult.Init();

		step = ChallengeTieBreakWeeklyMatchResultSceneUI.Step.None;
	}

	public override void Clear()
	{
		if(null != uiMatchResult)
		{
			uiMatchResult.Clear();
			uiMatchResult = null;
		}
		step = ChallengeTieBreakWeeklyMatchResultSceneUI.Step.None;
		base.Clear();
	}
	#endregion

	#region 스텝
	public void Apply(Challenge.TieBreak.MatchReward reward)
	{
		if(null != uiMatchResult)
			uiMatchResult.SetResult(GameData.matchDataMgr);

		// With a null reward, the record and total keep whatever they showed before.
		if(null != reward)
		{
			if(null != uiRecord)
				uiRecord.Apply(reward);
			UIUtil.SetText(label_Total, Manage.Utility.GetMoneyText(reward.totalPoint));
		}

		// Without a valid item, the empty-reward object is shown instead. The item name is cleared
		// first so that no earlier name stays on screen.
		bool isItem = (null != reward && reward.reward.isValid);
		UIUtil.SetActive(uiReward, isItem);
		UIUtil.SetActive(go_EmptyReward, !isItem);
		UIUtil.SetText(label_ItemName, string.Empty);
		if(isItem)
		{
			UIUtil.SetText(label_ItemName, reward.reward.itemData.nameStringTID);
			if(null != uiReward)
				uiReward.Apply(reward.reward, Unit.UnitItemUI.NameType.xCOUNT);
		}

		SetStep(ChallengeTieBreakWeeklyMatchResultSceneUI.Step.Result);
	}

	void SetStep(ChallengeTieBreakWeeklyMatchResultSceneUI.Step step)
	{
		this.step = step;
		UIUtil.SetActive(go_Result, ChallengeTieBreakWeeklyMatchResultSceneUI.Step.Result == step);
		UIUtil.SetActive(go_Reward, ChallengeTieBreakWeeklyMatchResultSceneUI.Step.Reward == step);
	}
	#endregion

	#region UIEvent
	public System.Action onClickOk;
	public void OnClickOk()
	{
		// Example: after Apply the step is Result, one OK sets it to Reward, and a second OK calls
		// onClickOk. A step of None also moves to Reward on OK.
		if(ChallengeTieBreakWeeklyMatchResultSceneUI.Step.Reward == step)
		{
			if(null != onClickOk)
				onClickOk();
		}
		else
			SetStep(ChallengeTieBreakWeeklyMatchResultSceneUI.Step.Reward);
	}
	#endregion
}
