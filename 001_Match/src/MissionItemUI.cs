using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 미션 박스의 미션 하나 (일일 미션 또는 업적) : 이름, 진행도, 상태, 보상 받기 버튼 (받을 수 있을 때만).
/// </summary>
public class MissionItemUI : MonoBehaviour
{
	[SerializeField] private Text		text_Title	= null;		//!< 미션 이름.
	[SerializeField] private Text		text_Count	= null;		//!< 진행도.
	[SerializeField] private Text		text_State	= null;		//!< 상태.
	[SerializeField] private Button		button_Recv	= null;		//!< 보상 받기.

	/// <summary>
	/// 보여주는 일일 미션 (업적이면 null).
	/// </summary>
	public DailyMission.Item daily { get; private set; }

	/// <summary>
	/// 보여주는 업적 (일일 미션이면 null).
	/// </summary>
	public Achievement.Item achievement { get; private set; }

	public void Apply(DailyMission.Item daily)
	{
		this.daily = daily;
		achievement = null;

		UIUtil.SetText(text_Title, (null != daily.missionTBLData) ? daily.missionTBLData.TID.ToString() : string.Empty);
		UIUtil.SetText(text_Count, string.Format("{0}/{1}", daily.taskCount, daily.maxTaskCount));
		UIUtil.SetText(text_State, daily.missionState.ToString());
		UIUtil.SetActive(button_Recv, DailyMission.Item.State.EligibleReward == daily.missionState);
	}

	public void Apply(Achievement.Item achievement)
	{
		this.achievement = achievement;
		daily = null;

		UIUtil.SetText(text_Title, achievement.title);
		UIUtil.SetText(text_Count, string.Format("{0}/{1}", achievement.currentCountClampMax, achievement.maxCount));
		UIUtil.SetText(text_State, achievement.state.ToString());
		UIUtil.SetActive(button_Recv, MissionItem.State.Clear == achievement.state);
	}

	/// <summary>
	/// (이벤트) 보상 받기 버튼 클릭됨.
	/// </summary>
	public void OnClickRecv()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		if (null != daily)
		{
			MissionBoxUI.RecvDailyReward(new System.Collections.Generic.List<int> { daily.uiSlotNum });
		}
		else if (null != achievement)
		{
			Achievement.RewardSerialize serialize = Singleton<MissionManager>.Inst.achievement.GetRewardSerialize();
			serialize.lstAchievementInfo.Add(new Achievement.RewardSerialize.AchievementInfo { group = achievement.tblData.group, step = achievement.step });
			Net.GProtocol.OnSend_R_MISSION_ACHIEVEMENT_REWARD(serialize);
		}
	}
}
