using System.Collections.Generic;
using Mission;
using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 미션 박스 : 탭마다 일일 미션 (보상 받기, 모두 받기, 재화로 바꾸기), 업적 (단계 보상 받기), 성장 미션 (GrowthMissionUI : 시즌, 미션, 보상 받기).
/// 일일 미션과 업적은 탭을 열 때 서버에 요청함.
/// </summary>
public class MissionBoxUI : UIBase
{
	public enum Tab
	{
		Daily,
		Achievement,
		Growth,
	}

	#region Serialize
	[SerializeField] private PopupFrameUI		frameUI			= null;		//!< ui 프레임.
	[SerializeField] private GameObject			go_ItemRoot		= null;		//!< (오브젝트) 미션 아이템 루트.
	[SerializeField] private GameObject			go_ItemPrefab	= null;		//!< (오브젝트) 미션 아이템 프리팹.
	[SerializeField] private GameObject			go_Daily		= null;		//!< 일일 미션 탭에서만 보이는 것 (모두 받기, 바꾸기).
	[SerializeField] private Text				text_Reset		= null;		//!< 남은 바꾸기 횟수.
	[SerializeField] private GrowthMissionUI	growthUI		= null;		//!< 성장 미션.
	#endregion Serialize

	private GameObjectPool	goPool;
	private Tab				tab;

	/// <summary>
	/// 보상을 요청한 일일 미션 슬롯 (응답이 오면 받음으로 표시).
	/// </summary>
	private static List<int> recvSlots = new List<int>();

	private static MissionManager missionMgr { get { return Singleton<MissionManager>.Inst; } }

	#region UI
	/// <summary>
	/// 미션 박스 열기 : 일일 미션 탭.
	/// </summary>
	public static MissionBoxUI Open()
	{
		var ret = MainUI.ActiveUI<MissionBoxUI>(UI.MissionBoxUI, new UIResc("Mission", "MissionBoxUI"), 920, true);
		if (null != ret)
			ret.SetTab(Tab.Daily);

		return ret;
	}

	/// <summary>
	/// 열려 있으면 다시 보여줌.
	/// </summary>
	public static void Refresh()
	{
		var ui = MainUI.GetUI<MissionBoxUI>(UI.MissionBoxUI);
		if (null != ui && ui.isActive)
			ui.Apply();
	}

	/// <summary>
	/// 일일 미션 보상 요청.
	/// </summary>
	public static void RecvDailyReward(List<int> slots)
	{
		if (0 == slots.Count)
			return;

		recvSlots = slots;
		GProtocol.OnSend_R_MISSION_DAILY_RECV_REWARD(slots);
	}
	#endregion UI

	public override void Init()
	{
		base.Init();

		if (null != frameUI)
			frameUI.Init();

		// 아이템 프리팹은 보이지 않고 풀이 복사해서 씀.
		UIUtil.SetActive(go_ItemPrefab, false);
		if (null != go_ItemPrefab)
			goPool = GameObjectPool.MakeComponent(gameObject, go_ItemPrefab, 5);

		if (null != growthUI)
		{
			growthUI.Init();
			growthUI.onClickSlotAction = OnClickGrowthSlot;
		}
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}

	private void SetTab(Tab tab)
	{
		this.tab = tab;
		UIUtil.SetActive(go_ItemRoot, Tab.Growth != tab);
		UIUtil.SetActive(go_Daily, Tab.Daily == tab);
		UIUtil.SetActive(growthUI, Tab.Growth == tab);

		switch (tab)
		{
		case Tab.Daily:			GProtocol.OnSend_R_MISSION_DAILY_INFO(); break;
		case Tab.Achievement:	GProtocol.OnSend_R_MISSION_ACHIEVEMENT_INFO(); break;
		case Tab.Growth:		if (null != growthUI) growthUI.Apply(); break;
		}
		Apply();
	}

	/// <summary>
	/// 고른 탭의 미션 표시.
	/// </summary>
	public void Apply()
	{
		if (Tab.Growth == tab)
		{
			if (null != growthUI)
				growthUI.Refresh();
			return;
		}

		if (null != goPool && null != go_ItemRoot)
		{
			goPool.Remove(go_ItemRoot);
			if (Tab.Daily == tab)
			{
				foreach (DailyMission.Item mission in missionMgr.dailyMission.sortMissionList)
					goPool.AddChild<MissionItemUI>(go_ItemRoot.transform).Apply(mission);
			}
			else if (null != missionMgr.achievement.lstRoot)
			{
				foreach (Achievement.Item mission in missionMgr.achievement.noReceiveItems)
					goPool.AddChild<MissionItemUI>(go_ItemRoot.transform).Apply(mission);
			}
		}

		UIUtil.SetText(text_Reset, missionMgr.dailyMission.totalRemainReset.ToString());
	}

	#region Event
	/// <summary>
	/// (이벤트) 탭 클릭됨.
	/// </summary>
	public void OnClickTabDaily()		{ SetTab(Tab.Daily); }
	public void OnClickTabAchievement()	{ SetTab(Tab.Achievement); }
	public void OnClickTabGrowth()		{ SetTab(Tab.Growth); }

	/// <summary>
	/// (이벤트) 일일 미션 모두 받기 버튼 클릭됨.
	/// </summary>
	public void OnClickRecvAll()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		RecvDailyReward(missionMgr.dailyMission.eligibleRewardSlotNumberList);
	}

	/// <summary>
	/// (이벤트) 일일 미션 바꾸기 버튼 클릭됨 : 남은 횟수가 있으면 (무료, 다음은 재화로) 새 미션을 받음.
	/// </summary>
	public void OnClickReset()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		if (missionMgr.dailyMission.isAbleReset)
			GProtocol.OnSend_R_MISSION_DAILY_RESET();
	}

	/// <summary>
	/// (이벤트) 닫기 버튼 클릭됨.
	/// </summary>
	public void OnClickClose()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		SetActive(false);
	}

	/// <summary>
	/// 성장 미션 슬롯의 버튼 : 보상을 받을 미션이면 그 시즌의 보상을 요청함.
	/// </summary>
	private void OnClickGrowthSlot(GrowthBase data)
	{
		if (null == data || GrowthState.Reward != data.state)
			return;

		foreach (var season in missionMgr.growthMission.dicMissions)
		{
			if (season.Value.Contains(data))
				GProtocol.OnSend_R_MISSION_GROW_REWARD(season.Key);
		}
	}
	#endregion Event

	#region Protocol
	/// <summary>
	/// 미션 응답 (어느 씬에서나 GlobalProtocol 이 넘김) : 미션 정보를 채우고, 받은 보상을 보여주고, 박스와 미션 가이드를 다시 그림.
	/// </summary>
	public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		Result result;
		switch (type)
		{
		case PROTOCOL_TYPE.A_MISSION_DAILY_INFO:
			result = GProtocol.OnRecv_A_MISSION_DAILY_INFO(reader);
			if (result.isOK)
				missionMgr.dailyMission.Refresh();
			break;
		case PROTOCOL_TYPE.A_MISSION_DAILY_RECV_REWARD:
			{
				List<DailyMissionRewardTBLData> rewards;
				result = GProtocol.OnRecv_A_MISSION_DAILY_RECV_REWARD(reader, out rewards);
				if (result.isOK)
				{
					ItemUnits items = new ItemUnits();
					foreach (DailyMissionRewardTBLData reward in rewards)
						foreach (DailyMissionRewardTBLData.RewardItem item in reward.rewardItemList)
							items.Add(new ItemUnitEx(item.itemTID, item.itemCount));
					foreach (int slot in recvSlots)
					{
						DailyMission.Item mission = missionMgr.dailyMission.FindMissionBaseFromSlotNum(slot);
						if (null != mission)
							mission.isRewardReceived = true;
					}
					missionMgr.dailyMission.Refresh();
					MessageBoxUI.Open(MsgType.Ok, null, items, Manage.Utility.GetString(990809));
				}
				recvSlots = new List<int>();
			}
			break;
		case PROTOCOL_TYPE.A_MISSION_DAILY_RECV_RESET:
			result = GProtocol.OnRecv_A_MISSION_DAILY_RESET(reader);
			// 바뀐 미션은 정보를 다시 받아 보여줌.
			if (result.isOK)
				GProtocol.OnSend_R_MISSION_DAILY_INFO();
			break;
		case PROTOCOL_TYPE.A_MISSION_ACHIEVEMENT_INFO:
			{
				List<Achievement.ItemPacket> items;
				result = GProtocol.OnRecv_A_MISSION_ACHIEVEMENT_INFO(reader, out items);
				if (result.isOK)
					missionMgr.achievement.SetItems(items);
			}
			break;
		case PROTOCOL_TYPE.A_MISSION_ACHIEVEMENT_REWARD:
			{
				Achievement.RewardPacket reward;
				result = GProtocol.OnRecv_A_MISSION_ACHIEVEMENT_REWARD(reader, out reward);
				if (result.isOK)
					missionMgr.achievement.CompleteAchievement(reward);
			}
			break;
		case PROTOCOL_TYPE.A_MISSION_GROW_REWARD:
			{
				MissionGrowReward reward;
				result = GProtocol.OnRecv_A_MISSION_GROW_REWARD(reader, out reward);
				if (result.isOK)
				{
					RewardEffectBoxUI.SetInfo setInfo = RewardEffectBoxUI.setInfo;
					setInfo.Clear();
					setInfo.expSetInfo.startExp = reward.startExp;
					setInfo.expSetInfo.endExp = (int)reward.endExp;
					setInfo.expSetInfo.prevExp = reward.prevExp;
					setInfo.expSetInfo.startLevel = reward.startLevel;
					setInfo.expSetInfo.endLevel = reward.endLevel;
					setInfo.expSetInfo.Apply();
					setInfo.SetLevelUp();
					RewardEffectBoxUI.Open(setInfo, null);
				}
			}
			break;
		case PROTOCOL_TYPE.E_PROGRESS_MISSION_GROW:
			{
				int seasonTID, tID;
				bool isReward;
				result = GProtocol.OnRecv_E_PROGRESS_MISSION_GROW(reader, out seasonTID, out tID, out isReward);
			}
			break;
		default:
			return;
		}

		if (!result.isOK)
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());

		Refresh();
		MissionGuideUI.Refresh();
	}
	#endregion Protocol
}
