using System.Collections.Generic;
using AlarmBox;
using Net;
using UnityEngine;

/// <summary>
/// 친구 초대 박스 : 친구 목록에서 골라 퀵매치 친선전이나 챔피언쉽 방으로 초대함.
/// 받은 퀵매치 친선전 초대는 알림 박스로 물음 (OnRecvMessage).
/// </summary>
public class FriendInviteBoxUI : UIBase
{
	/// <summary>
	/// 메인 탭.
	/// </summary>
	public enum MainTab
	{
		Friend,			//!< 친구.
	}

	/// <summary>
	/// 무엇에 초대하는지.
	/// </summary>
	public enum InviteType
	{
		QuickMatch,		//!< 퀵매치 친선전.
		Championship,	//!< 챔피언쉽 방.
	}

	/// <summary>
	/// 친구 초대 박스에 넘기는 정보.
	/// </summary>
	public class SetInfo
	{
		public MainTab		curMainTab;		//!< 처음 보여줄 탭.
		public InviteType	inviteType;		//!< 초대 종류.

		public void Reset()
		{
			curMainTab	= MainTab.Friend;
			inviteType	= InviteType.QuickMatch;
		}
	}

	/// <summary>
	/// 한 친구에게 다시 초대할 수 있을 때까지 (초).
	/// </summary>
	private const float INVITE_COOL_TIME = 30f;

	#region Serialize
	[SerializeField] private PopupFrameUI	frameUI			= null;		//!< ui 프레임.
	[SerializeField] private GameObject		go_PoolObject	= null;		//!< (오브젝트) 되돌릴 오브젝트 풀.
	[SerializeField] private GameObject		go_ItemRoot		= null;		//!< (오브젝트) 친구 아이템 루트.
	[SerializeField] private GameObject		go_ItemPrefab	= null;		//!< (오브젝트) 친구 아이템 프리팹.
	[SerializeField] private GameObject		go_Empty		= null;		//!< 친구 없음 표시.
	#endregion Serialize

	/// <summary>
	/// 지금 보여주는 정보.
	/// </summary>
	public SetInfo info { get; private set; }

	private GameObjectPool				goPool;
	private List<FriendInviteItemUI>	itemList	= new List<FriendInviteItemUI>();
	private bool						isWaitList;		//!< 친구 목록 응답을 기다리는 중.

	private FriendsManager friendMgr { get { return Singleton<FriendsManager>.Inst; } }

	#region UI
	public static FriendInviteBoxUI Open(SetInfo info)
	{
		UI type = (InviteType.Championship == info.inviteType) ? UI.ChampionshipFriendInviteBoxUI : UI.QuickMatchFriendInviteBoxUI;
		var ret = MainUI.ActiveUI<FriendInviteBoxUI>(type, new UIResc("In_Common", "BoxUI", "FriendInviteBoxUI"), 920, true);
		if (null != ret)
			ret.Apply(info);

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
			goPool = GameObjectPool.MakeComponent(go_PoolObject != null ? go_PoolObject : gameObject, go_ItemPrefab, 10);
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}

	/// <summary>
	/// 정보 적용 : 가진 목록을 바로 보여주고, 새 친구 목록을 요청함.
	/// </summary>
	public void Apply(SetInfo info)
	{
		this.info = info;

		Refresh();

		if (Net.GProtocol.OnSend_R_FRIEND_LIST().isOK)
			isWaitList = true;
	}

	/// <summary>
	/// 친구 목록 표시.
	/// </summary>
	public void Refresh()
	{
		itemList.Clear();
		if (null != goPool && null != go_ItemRoot)
			goPool.Remove(go_ItemRoot);

		for (int i = 0; i < friendMgr.friendCount; ++i)
		{
			Friend friend = friendMgr.GetFriend(i);
			if (null == friend || null == goPool || null == go_ItemRoot)
				continue;

			var item = goPool.AddChild<FriendInviteItemUI>(go_ItemRoot.transform);
			if (null != item)
			{
				item.Apply(friend);
				item.onClickInvite = OnClickInvite;
				itemList.Add(item);
			}
		}

		UIUtil.SetActive(go_Empty, 0 == friendMgr.friendCount);
	}

	private void Update()
	{
		// 친구 목록 응답이 오면 (잠금이 풀리면) 다시 그림.
		if (isWaitList && false == Net.Packet.IsLocked(Net.PROTOCOL_TYPE.R_FRIEND_LIST))
		{
			isWaitList = false;
			Refresh();
		}

		for (int i = 0; i < itemList.Count; ++i)
			itemList[i].RefreshInvite();
	}

	/// <summary>
	/// 친구를 초대함 : 보낸 뒤 그 친구는 잠시 다시 초대할 수 없음.
	/// </summary>
	private void OnClickInvite(Friend friend)
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		if (null == friend || null == info)
			return;

		Net.Result result = Net.Result.Failed;
		switch (info.inviteType)
		{
		case InviteType.QuickMatch:
			{
				QuickMatchManager quickMatchMgr = Singleton<QuickMatchManager>.Inst;
				PlayTypeSettingData data = PlayTypeSettingTBL.GetData(quickMatchMgr.PlayRuleType);
				if (null != data)
				{
					// 2 : 친구 대전, 마지막 0 : 새 초대 (1 은 재대결).
					result = Net.GProtocol.OnSend_R_QUICKMATCH_EXERCISE_INVITE(2, data.TID, friend.accountID, 0);
				}
			}
			break;
		case InviteType.Championship:
			result = Net.GProtocol.OnSend_R_CHAMP_INVITE(friend.accountID);
			break;
		}

		if (result.isOK)
		{
			friend.SetInviteTimer(friend.accountID);
			friend.ActiveInviteTimer(INVITE_COOL_TIME);
		}
	}

	/// <summary>
	/// (이벤트) 닫기 버튼 클릭됨.
	/// </summary>
	public void OnClickClose()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		SetActive(false);
	}

	#region Protocol
	/// <summary>
	/// 퀵매치 친선전 초대의 응답과 이벤트 (어느 씬에서나 GlobalProtocol 이 넘김) : 받은 초대는 알림 박스로 묻고 (확인 : 수락, 취소 : 거절),
	/// 보낸 이가 거두면 알림 박스를 닫음. 수락하면 서버가 경기를 잡아줌 (E_MATCH_MATCHING).
	/// </summary>
	public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		Result result;
		switch (type)
		{
		case PROTOCOL_TYPE.A_QUICKMATCH_EXERCISE_INVITE:
			{
				QuickMatchInvite invite;
				result = GProtocol.OnRecv_A_QUICKMATCH_EXERCISE_INVITE(reader, out invite);
			}
			break;
		case PROTOCOL_TYPE.A_QUICKMATCH_EXERCISE_ANSWER:
			result = GProtocol.OnRecv_A_QUICKMATCH_EXERCISE_ANSWER(reader);
			break;
		case PROTOCOL_TYPE.E_QUICKMATCH_EXERCISE_INVITE:
			{
				byte matchQType, modeType;
				int playTypeTID;
				string sendUserName;
				GProtocol.OnRecv_E_QUICKMATCH_EXERCISE_INVITE(reader, out matchQType, out playTypeTID, out sendUserName, out modeType);

				// 답은 이 초대의 경기 종류로 보냄.
				Singleton<QuickMatchManager>.Inst.SetMatchQType(matchQType, playTypeTID);
				AlarmBoxUI.OnFriendInvite(sendUserName, Manage.Utility.GetString(920063), (id) =>
					Singleton<DataGlobalProtocol>.Inst.OnSend_R_QUICKMATCH_EXERCISE_ANSWER((byte)(ButtonID.Ok == id ? 1 : 0), 0));
			}
			return;
		case PROTOCOL_TYPE.E_QUICKMATCH_EXERCISE_INVITE_DENY:
			result = GProtocol.OnRecv_E_QUICKMATCH_EXERCISE_INVITE_DENY(reader);
			if (null != AlarmBoxUI.instance && AlarmBoxUI.instance.isInviting)
				AlarmBoxUI.Close(false);
			return;
		default:
			return;
		}

		if (!result.isOK)
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
	}
	#endregion Protocol
}
