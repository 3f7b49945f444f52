/*
 * Drives the club's scout screen: one text block for head coach, staff, equipment and the scout
 * timer, and one pooled row per scout slot. Open resets the recruit line, draws from the manager's
 * cached data, then asks the server for fresh scout info. Each reply comes back through
 * OnRecvMessage, which notes a recruited card and redraws the window only while it is active.
 * Slot, hire and equip clicks only send requests or open another box, so this screen changes only
 * after a reply arrives.
 */
using System.Text;
using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 팀 정보 (스카우트) : 감독과 스태프 (고용), 팀 장비 (유니폼 / 패치 목록으로), 스카우트 슬롯의 선수 (영입) 와 닫힌 슬롯 (확장).
/// 열 때 스카우트 정보를 받음.
/// </summary>
public class TeamInfoUI : UIBase
{
	[SerializeField] private Text		text_Info		= null;		//!< 감독, 스태프, 장비, 스카우트 남은 시간, 마지막 영입.
	[SerializeField] private GameObject	go_SlotRoot		= null;		//!< 스카우트 슬롯 목록.
	[SerializeField] private GameObject	go_ItemPrefab	= null;		//!< 목록 한 줄.

	/// <summary>
	/// Made once in Init and reused by every Refresh to lay out the slot rows, so Refresh depends
	/// on Init having run.
	/// </summary>
	private GameObjectPool	pool;
	/// <summary>
	/// Appended to the scout line. It is empty after Open and becomes a newline plus the card name
	/// when a recruit reply carries a card.
	/// </summary>
	private string			recruited;

	private static MyClubManager myClubMgr { get { return Singleton<MyClubManager>.Inst; } }

	public static TeamInfoUI Open()
	{
		var ret = MainUI.ActiveUI<TeamInfoUI>(UI.TeamInfoUI, new UIResc("MyClub", "TeamInfoUI"), 920, true);
		if (null != ret)
		{
			ret.recruited = string.Empty;
			ret.Refresh();
			// The request is sent after the first Refresh, so the window shows the cached scout
			// state until the reply redraws it.
			GProtocol.OnSend_R_MYCLUB_SCOUT_INFO();
		}
		return ret;
	}

	public override void Init()
	{
		base.Init();
		pool = MyClubListItemUI.MakePool(this, go_ItemPrefab);
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}

	public void Refresh()
	{
		// 계약이 끝난 스태프는 내보냄
		MyClub.TeamStaff staff = myClubMgr.teamStaff;
		// Before drawing, a staff slot with a nonzero uID whose matching buff flag is off is
		// cleared through the manager.
		if (0 < staff.farm.uID && !myClubMgr.isFarmBuff)		myClubMgr.ClearStorageCoach();
		if (0 < staff.scouter.uID && !myClubMgr.isTrainingBuff)	myClubMgr.ClearTrainingCoach();
		if (0 < staff.trainer.uID && !myClubMgr.isTrainerBuff)	myClubMgr.ClearTrainerCoach();

		MyClub.TeamOption option = myClubMgr.teamOption;
		// The name is looked up only when a head coach is hired. Without a table row, the raw uID
		// is printed instead.
		MyClubHeadCoachKindData headCoach = option.isHeadCoach ? MyClubHeadCoachKindTBL.GetData(option.headCoachUID) : null;
		StringBuilder sb = new StringBuilder();
		sb.AppendFormat("HEADCOACH {0} {1:d\\.hh\\:mm\\:ss}", (null != headCoach) ? headCoach.name : option.headCoachUID.ToString(), option.headCoachTimer.remainTime);
		sb.AppendFormat("\nFARM {0} {1} {2}", staff.farm.uID, myClubMgr.isFarmBuff, myClubMgr.farmRate);
		sb.AppendFormat("\nSCOUTER {0} {1} {2}", staff.scouter.uID, myClubMgr.isTrainingBuff, myClubMgr.trainingRate);
		sb.AppendFormat("\nTRAINER {0} {1} {2}", staff.trainer.uID, myClubMgr.isTrainerBuff, myClubMgr.trainerRate);
		sb.AppendFormat("\nUNIFORM {0} PATCH {1}", option.equip.uniform.uID, option.equip.patch.uID);
		// The escaped dot and colons in these formats are literal separators. The recruit note
		// from the last reply goes at the end of the scout line.
		sb.AppendFormat("\nSCOUT {0:hh\\:mm\\:ss}{1}", myClubMgr.faData.expireTimer.remainTime, recruited);
		UIUtil.SetText(text_Info, sb.ToString());

		// Each slot becomes one row, with SlotText for its label and OnClickSlot for its click.
		MyClubListItemUI.Fill(pool, go_SlotRoot, myClubMgr.faData.slots, SlotText, OnClickSlot);
	}

	private static string SlotText(MyClub.RecruitFASlot slot)
	{
		// A closed slot shows only its opening cost. An open slot shows the player name, or "-"
		// with no valid player, then the recruit cost and " SOLD" once it has been bought today.
		if (!slot.isOpen)
			return string.Format("SLOT {0} OPEN {1} {2}", slot.slotNo, slot.openMoneyType, slot.openMoney);
		return string.Format("SLOT {0} {1} {2} {3}{4}", slot.slotNo, slot.isVaildPlayer ? slot.slotPlayer.name : "-", slot.recruitMoneyType, slot.recruitMoney, slot.isBuyToday ? " SOLD" : string.Empty);
	}

	/// <summary>
	/// 슬롯 클릭 : 열린 슬롯은 그 선수를 영입, 닫힌 슬롯은 확장.
	/// </summary>
	private void OnClickSlot(MyClub.RecruitFASlot slot)
	{
		// Openness is taken from the manager's FA data rather than the row's own flag. A closed
		// slot asks to extend; an open slot sends a recruit request only if it has a valid player
		// not yet bought today, otherwise the click does nothing.
		if (!myClubMgr.faData.IsOpenSlot(slot.slotNo))
			GProtocol.OnSend_R_MYCLUB_SCOUT_SLOTEXTEND(slot.slotNo);
		else if (!slot.isBuyToday && slot.isVaildPlayer)
			GProtocol.OnSend_R_MYCLUB_SCOUT_RECRUIT(slot.slotNo);
	}

	/// <summary>
	/// (이벤트) 감독 / 스태프 (type : MyClubStaffConstData.Type) 고용 버튼 클릭됨.
	/// </summary>
	public void OnClickHeadCoach()			{ GProtocol.OnSend_R_MYCLUB_HEADCOACH_RECRUIT(myClubMgr.teamOption.isHeadCoach ? 0 : 1, 0); }
	/// <summary>
	/// The type goes straight to the request, always with a second argument of 1.
	/// </summary>
	public void OnClickStaff(int type)		{ GProtocol.OnSend_R_MYCLUB_STAFF_RECRUIT(type, 1); }

	/// <summary>
	/// (이벤트) 장비 (type : MyClub.EquipType) 버튼 클릭됨 : 그 장비 목록.
	/// </summary>
	public void OnClickEquip(int type)		{ MyClubTeamManageEquipListBoxUI.Open((MyClub.EquipType)type); }

	public void OnClickClose()
	{
		SetActive(false);
	}

	public static void RefreshOpen()
	{
		// Does nothing while the window is not created or is hidden.
		var ui = MainUI.GetUI<TeamInfoUI>(UI.TeamInfoUI);
		if (null != ui && ui.isActive)
			ui.Refresh();
	}

	/// <summary>
	/// 스카우트 / 고용 응답 (MyClubSceneProtocol 이 넘김) : 영입한 선수는 인벤토리에.
	/// </summary>
	public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		Result result;
		// Stays null unless the reply is a scout recruit, so only that reply can set the recruit
		// note.
		PlayerBase card = null;
		switch (type)
		{
		case PROTOCOL_TYPE.A_MYCLUB_SCOUT_INFO:			result = GProtocol.OnRecv_A_MYCLUB_SCOUT_INFO(reader); break;
		case PROTOCOL_TYPE.A_MYCLUB_SCOUT_SLOTEXTEND:	result = GProtocol.OnRecv_A_MYCLUB_SCOUT_SLOTEXTEND(reader); break;
		case PROTOCOL_TYPE.A_MYCLUB_SCOUT_RECRUIT:		result = GProtocol.OnRecv_A_MYCLUB_SCOUT_RECRUIT(reader, out card); break;
		case PROTOCOL_TYPE.A_MYCLUB_HEADCOACH_RECRUIT:	result = GProtocol.OnRecv_A_MYCLUB_HEADCOACH_RECRUIT(reader); break;
		// Any protocol type not listed above is read as a staff recruit reply.
		default:										result = GProtocol.OnRecv_A_MYCLUB_STAFF_RECRUIT(reader); break;
		}

		// A failed result shows a message box but still falls through to the redraw below.
		if (!result.isOK)
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());

		var ui = MainUI.GetUI<TeamInfoUI>(UI.TeamInfoUI);
		// The note is stored whenever the window exists, even when hidden. RefreshOpen then
		// redraws only an active window.
		if (null != ui && null != card)
			ui.recruited = "\nRECRUIT " + card.name;
		RefreshOpen();
	}
}
