using System.Collections.Generic;
using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 숙련 박스 : 숙련 페이지마다 남은 포인트, 스킬과 레벨 (레벨업), 페이지 초기화 (재화로, 포인트를 돌려받음).
/// 열면 서버에 숙련 정보 (플레이보드) 를 요청함.
/// </summary>
public class MasteryEffectBoxUI : UIBase
{
	#region Serialize
	[SerializeField] private PopupFrameUI	frameUI			= null;		//!< ui 프레임.
	[SerializeField] private Text			text_Point		= null;		//!< 페이지마다 남은 포인트.
	[SerializeField] private GameObject		go_ItemRoot		= null;		//!< (오브젝트) 스킬 아이템 루트.
	[SerializeField] private GameObject		go_ItemPrefab	= null;		//!< (오브젝트) 스킬 아이템 프리팹.
	#endregion Serialize

	private GameObjectPool	goPool;
	private Mastery.Type	page		= Mastery.Type.MyClub;		//!< 초기화할 페이지 (고른 페이지).

	private static User.MasteryManager masteryMgr { get { return UserInfo.Inst.masteryMgr; } }

	#region UI
	public static MasteryEffectBoxUI Open()
	{
		var ret = MainUI.ActiveUI<MasteryEffectBoxUI>(UI.MasteryEffectBoxUI, new UIResc("In_Common", "BoxUI", "MasteryEffectBoxUI"), 930, true);
		if (null != ret)
		{
			ret.Refresh();
			GProtocol.OnSend_R_ACCOUNT_PLAYBOARD_MASTERY(UserInfo.Inst.accountID);
		}

		return ret;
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
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}

	/// <summary>
	/// 가진 숙련 정보 표시.
	/// </summary>
	public void Refresh()
	{
		Mastery.InfoCacheData info = masteryMgr.infoCacheData;
		UIUtil.SetText(text_Point, (null != info) ? string.Join(",", info.arr_masteryPoint) : string.Empty);

		if (null != goPool && null != go_ItemRoot)
		{
			goPool.Remove(go_ItemRoot);
			for (int i = 0; null != info && i < info.lstSkillCustomKey.Count; ++i)
				goPool.AddChild<MasterySkillItemUI>(go_ItemRoot.transform).Apply(info.lstSkillCustomKey[i]);
		}
	}

	#region Event
	/// <summary>
	/// (이벤트) 페이지 버튼 클릭됨 : 박스가 포인트를 보이는 페이지 (Mastery.Type) 를 초기화할 페이지로.
	/// </summary>
	public void OnClickPage(int type)
	{
		Mastery.InfoCacheData info = masteryMgr.infoCacheData;
		if (null != info && (int)Mastery.Type.None < type && type < info.arr_masteryPoint.Length)
			page = (Mastery.Type)type;
	}

	/// <summary>
	/// (이벤트) 페이지 초기화 버튼 클릭됨.
	/// </summary>
	public void OnClickReset()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		GProtocol.OnSend_R_ACCOUNT_MASTERY_PAGE_RESET((int)page);
	}

	/// <summary>
	/// (이벤트) 닫기 버튼 클릭됨.
	/// </summary>
	public void OnClickClose()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		SetActive(false);
	}
	#endregion Event

	#region Protocol
	/// <summary>
	/// 숙련 응답 (어느 씬에서나 GlobalProtocol 이 넘김) : 숙련 정보를 바꾸고 박스를 다시 그림.
	/// </summary>
	public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		Result result;
		switch (type)
		{
		case PROTOCOL_TYPE.A_ACCOUNT_PLAYBOARD_MASTERY:
			{
				Mastery.InfoCacheData info;
				result = GProtocol.OnSend_A_ACCOUNT_PLAYBOARD_MASTERY(reader, out info);
				if (result.isOK)
					masteryMgr.CacheMasteryInfo(info);
			}
			break;
		case PROTOCOL_TYPE.A_ACCOUNT_MASTERY_LEVELUP:
			{
				Mastery.LevelupCacheData levelup;
				result = GProtocol.OnSend_A_ACCOUNT_MASTERY_LEVELUP(reader, out levelup);
				if (result.isOK)
					masteryMgr.ApplyLevelup(levelup);
			}
			break;
		case PROTOCOL_TYPE.A_MASTERY_PAGE_RESET:
			{
				Mastery.ResetCacheData reset;
				result = GProtocol.OnSend_R_ACCOUNT_MASTERY_PAGE_RESET(reader, out reset);
				if (result.isOK)
				{
					masteryMgr.ApplyReset(reset);
					UserInfo.Inst.SetMoney(reset.costType, UserInfo.Inst.GetMoney(reset.costType) - reset.costValue);
					// 초기화된 스킬은 숙련 정보를 다시 받아 보여줌.
					GProtocol.OnSend_R_ACCOUNT_PLAYBOARD_MASTERY(UserInfo.Inst.accountID);
				}
			}
			break;
		default:
			return;
		}

		if (!result.isOK)
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());

		var ui = MainUI.GetUI<MasteryEffectBoxUI>(UI.MasteryEffectBoxUI);
		if (null != ui && ui.isActive)
			ui.Refresh();
	}
	#endregion Protocol
}
