/***************************************************
** 팀대항 챌린지 - 주간전 결과(본게임 끝나고 처리용 종료 씬) UI
***************************************************/

using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;


public class ChallengeTieBreakWeeklyMatchResultSceneUI : UIBase
{
	#region 멤버변수

    /// <summary>
    /// Parent object under which Init builds the match result panel.
    /// </summary>
    [SerializeField] private GameObject go_RootResult;

	[SerializeField]	GameObject	go_Result;
	[SerializeField]	RewardUI	uiReward;

	/// <summary>
	/// Built in Init under go_RootResult and released in Clear; isVaild tests whether it exists.
	/// </summary>
	MatchResultUI	uiMatchResult;

	/// <summary>
	/// Apply moves this to Result, the first OK moves it to Reward, and the second OK calls
	/// onClickOk.
	/// </summary>
	Step step = Step.None;

	#endregion

	#region 이벤트

    [System.Serializable]
	public class RewardSlotUI
	{
		public UILabel	label_Record;
		public UILabel	label_Result;

		public GameObject go_This;

		/// <summary>
		/// The slot is enabled first, then hidden again for Record.None; a null record shows the
		/// type with value 0 and 0 points, otherwise the record's own type, value and points.
		/// </summary>
		public void Apply(Challenge.Record type, Challenge.TieBreak.MatchRecord record)
		{
			SetActive(true);
			if(type == Challenge.Record.None)
				SetActive(false);
			else if(record == null)
			{
				UIUtil.SetText(label_Record, Challenge.Utility.GetTieBreakMatchRecordString(type, 0));
				UIUtil.SetText(label_Result, Manage.Utility.GetMoneyText(0));
			}
			else
			{
				UIUtil.SetText(label_Record, Challenge.Utility.GetTieBreakMatchRecordString(record.record, record.value));
				UIUtil.SetText(label_Result, Manage.Utility.GetMoneyText(record.point));
			}
		}

		#region 간략화
		public void SetActive(bool isActive)
		{
			UIUtil.SetActive(go_This, isActive);
		}
		#endregion

	}

    [System.Serializable]
	public class RewardRecordUI
	{
		public	RewardSlotUI[]	uiSlots;

		/// <summary>
		/// Slot 0 shows the first Win, Lose or Draw record, and slots 1 to 6 show Homerun, RBI,
		/// Run, Hit, Steal and PStrikeOut in that fixed order, so uiSlots needs at least seven
		/// entries.
		/// </summary>
		public void Apply(Challenge.TieBreak.MatchReward reward)
		{
		    Challenge.TieBreak.MatchRecord matchResult = GetMatchResult(reward.records);
            // With no Win, Lose or Draw record, Record.None is passed and slot 0 is hidden.
            uiSlots[0].Apply(null == matchResult ? Challenge.Record.None : matchResult.record, matchResult);
			uiSlots[1].Apply(Challenge.Record.Homerun, GetValue(reward.records,	Challenge.Record.Homerun));
			uiSlots[2].Apply(Challenge.Record.RBI, GetValue(reward.records,	Challenge.Record.RBI));
			uiSlots[3].Apply(Challenge.Record.Run, GetValue(reward.records,	Challenge.Record.Run));
			uiSlots[4].Apply(Challenge.Record.Hit, GetValue(reward.records,	Challenge.Record.Hit));
			uiSlots[5].Apply(Challenge.Record.Steal, GetValue(reward.records,	Challenge.Record.Steal));
			uiSlots[6].Apply(Challenge.Record.PStrikeOut, GetValue(reward.records,	Challenge.Record.PStrikeOut));
		}

		/// <summary>
		/// Linear search that returns the first non-null record of the type, so any later duplicate
		/// is ignored; it returns null when none match.
		/// </summary>
		Challenge.TieBreak.MatchRecord GetValue(Challenge.TieBreak.MatchRecord[] records, Challenge.Record type)
		{
			for(int i = 0; i < records.Length; i++)
				if(null != records[i] && type == records[i].record)
					return records[i];
			return null;
		}

        /// <summary>
        /// Returns the first non-null record whose type is Win, Lose or Draw, or null if there is
        /// none.
        /// </summary>
        Challenge.TieBreak.MatchRecord GetMatchResult(Challenge.TieBreak.MatchRecord[] records)
        {
            var length = records.Length;
            for (int i = 0; i < length; i++)
            {
                if (null != records[i] && (records[i].record == Challenge.Record.Win || records[i].record == Challenge.Record.Lose || records[i].record == Challenge.Record.Draw))
                {
                    return records[i];
                }
            }
            return null;
        }
	}

    [System.Serializable]
	public class RewardUI
	{
		public Unit.UnitStringUI		stringUIs;
		public Unit.UnitItemUI			uiReward;
		public UILabel					label_ItemName;
		public UILabel					label_Total;
		public UILabel					label_Rank;

		public UILabel					label_AchieveType;
		public UILabel					label_AchieveValue;

		public RewardRecordUI			uiRecord;

		public GameObject				go_This;
        public GameObject               go_EmptyReward;

        /// <summary>
        /// The sections fill in this order; SetRecord and SetAchieve read reward directly, so
        /// reward is expected to be non-null here.
        /// </summary>
        public void Apply(Challenge.TieBreak.Weekly weeklyMgr, Challenge.TieBreak.MatchReward reward)
		{
			SetStrings(weeklyMgr);
			SetRecord(reward);
			SetItem(reward);
			SetRank();
			SetAchieve(reward.achieveType, reward.achieveValue);
		}

		private void SetStrings(Challenge.TieBreak.Weekly weeklyMgr)
		{
		    // Slots 0 and 1 put the weekly content's table name into two format strings; the other
		    // slots take fixed string IDs.
		    Unit.UnitStringUI.Set(stringUIs, 0, Manage.Utility.GetStringFormat(960540, Manage.Utility.GetString(weeklyMgr.tblData.nameID)));
			Unit.UnitStringUI.Set(stringUIs, 1, Manage.Utility.GetStringFormat(960541, Manage.Utility.GetString(weeklyMgr.tblData.nameID)));
			Unit.UnitStringUI.Set(stringUIs, 2, 960542);
			Unit.UnitStringUI.Set(stringUIs, 3, 960543);
			Unit.UnitStringUI.Set(stringUIs, 4, 960544);
			Unit.UnitStringUI.Set(stringUIs, 5, 960548);
			Unit.UnitStringUI.Set(stringUIs, 6, 960549);
			Unit.UnitStringUI.Set(stringUIs, 7, 960535);
			Unit.UnitStringUI.Set(stringUIs, 8, 960534);
		}

		private void SetRecord(Challenge.TieBreak.MatchReward reward)
		{
			// The record breakdown is optional, but the total point label is always set.
			if(null != uiRecord)
				uiRecord.Apply(reward);

			UIUtil.SetText(label_Total, Manage.Utility.GetMoneyText(reward.totalPoint));
		}

		private void SetItem(Challenge.TieBreak.MatchReward reward)
		{
			if(null == uiReward)
				return;

			// With no valid reward item, the name is cleared, the item icon is hidden and the
			// empty-reward placeholder is shown instead.
			if(null == reward || false == reward.reward.isValid)
			{
				UIUtil.SetText(label_ItemName, "");
				UIUtil.SetActive(uiReward, false);
                UIUtil.SetActive(go_EmptyReward, true);
			}
			else
			{
				UIUtil.SetActive(uiReward, true);
                UIUtil.SetActive(go_EmptyReward, false);

                UIUtil.SetText(label_ItemName, reward.reward.itemData.nameStringTID);
				uiReward.Apply(reward.reward, Unit.UnitItemUI.NameType.xCOUNT);
			}
		}

		private void SetRank()
		{
		    // The weekly rank is formatted as a number and placed into a format string.
		    UIUtil.SetText(label_Rank, Manage.Utility.GetStringFormat(960547, Manage.Utility.GetMoneyText(Singleton<ChallengeManager>.Inst.userInfo.weeklyRank)));
		}

		private void SetAchieve(Challenge.Record type, int value)
		{
			// The achievement type is cast to int to look up its display name.
			UIUtil.SetText(label_AchieveType,	Challenge.Utility.GetAchievementName((int)type));
			UIUtil.SetText(label_AchieveValue,	Manage.Utility.GetMoneyText(value));
		}

		#region 간략화
		public void SetActive(bool isActive)
		{
			UIUtil.SetActive(go_This, isActive);
		}
		#endregion

	}

    /// <summary>
    /// Page of the result screen; None shows neither the result page nor the reward page.
    /// </summary>
    public enum Step : int
	{
		None,
		Result,
		Reward
	}

	#region 프로퍼티
	ChallengeManager challengeMgr
	{
		get { return Singleton<ChallengeManager>.Inst; }
	}

	Challenge.TieBreak.Weekly weekly
	{
		get { return challengeMgr.tieBreakMgr.weekly; }
	}

	/// <summary>
	/// True once the match result panel has been built; Init checks it so the panel is not built
	/// twice.
	/// </summary>
	bool isVaild
	{
		get {	return null != uiMatchResult;	}
	}
	#endregion

	#region UI 생성, 파괴
	public override void Init()
	{
		base.Init();

		// The panel is built only when a root is assigned and none exists yet, so a repeated Init
		// reuses it.
		if(null != go_RootResult && false == isVaild)
		{
			uiMatchResult = MakeUI<MatchResultUI>(go_RootResult, new UIResc(9004), true);
		}

		if(null != uiMatchResult)
		{
			uiMatchResult.Init();
		}

		// Resetting to None matters because SetStep ignores a call with the current step, and the
		// later SetStep(Result) must take effect.
		step = Step.None;
	}

	public override void Clear()
	{
		if(null != uiMatchResult)
		{
			uiMatchResult.Clear();
			uiMatchResult = null;
		}
		// Reset here for the same reason, so the next Init and Apply start from None.
		step = Step.None;
		base.Clear();
	}

	#endregion

	#region 스텝
	/// <summary>
	/// Both panels are filled before the Result page is shown; the reward panel stays hidden until
	/// the step becomes Reward.
	/// </summary>
	public void Apply()
	{
		if(null != uiMatchResult)
		{
			uiMatchResult.SetResult(GameData.matchDataMgr);
		}

        if(null != uiReward)
			uiReward.Apply(weekly, weekly.matchReward);

		SetStep(Step.Result);
	}

	void SetStep(Step step)
	{
		// Calling with the current step returns without changing anything shown.
		if(this.step == step) return;
		this.step = step;

		// Both pages are hidden first and then only the page for the new step is shown; None
		// leaves both hidden.
		UIUtil.SetActive(go_Result, false);
        if (null != uiReward)
            uiReward.SetActive(false);

        switch (this.step)
        {
            case Step.Result:
                UIUtil.SetActive(go_Result, true);
                break;
            case Step.Reward:
                if (null != uiReward)
                    uiReward.SetActive(true);
                break;
        }
    }
	#endregion

	#region UIEvent

	public System.Action onClickOk;
	/// <summary>
	/// Two-press flow: from Result (or None) the first press shows the reward page, and only a
	/// press on the Reward page is passed on to onClickOk.
	/// </summary>
	public void OnClickOk()
	{
		if(Step.Reward == step)
		{
			if(null != onClickOk)
				onClickOk();
		}
		else
			SetStep(Step.Reward);
	}
    #endregion

    #endregion
}
