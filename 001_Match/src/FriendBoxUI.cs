using System.Collections.Generic;
using FriendBox;
using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 친구 박스 : 친구 목록 (선물 주기, 받기, 삭제), 친구 요청 (받은 요청 수락, 거절 / 보낸 요청 취소), 검색과 추천 (친구 요청).
/// </summary>
public class FriendBoxUI : UIBase
{
	#region Serialize
	[SerializeField] private PopupFrameUI	frameUI			= null;		//!< ui 프레임.
	[SerializeField] private GameObject		go_ItemRoot		= null;		//!< (오브젝트) 친구 아이템 루트.
	[SerializeField] private GameObject		go_ItemPrefab	= null;		//!< (오브젝트) 친구 아이템 프리팹.
	[SerializeField] private GameObject		go_Empty		= null;		//!< 목록 없음 표시.
	[SerializeField] private Text			text_Count		= null;		//!< 친구 수 / 최대.
	[SerializeField] private InputField		input_Search	= null;		//!< 검색할 이름.
	#endregion Serialize

	public MainTab		curMainTab		{ get; private set; }
	public ReqSubTab	curReqSubTab	{ get; private set; }

	private GameObjectPool goPool;

	private FriendsManager friendMgr { get { return Singleton<FriendsManager>.Inst; } }

	#region UI
	/// <summary>
	/// 친구 박스 열기 : 가진 목록을 바로 보여주고, 친구 정보 전부를 요청함 (응답이 보여줄 탭을 알려줌).
	/// </summary>
	public static FriendBoxUI Open(MainTab tab)
	{
		var ret = MainUI.ActiveUI<FriendBoxUI>(UI.FriendBoxUI, new UIResc("In_Common", "BoxUI", "FriendBoxUI"), 920, true);
		if (null != ret)
		{
			ret.curMainTab = tab;
			ret.Refresh();
			GProtocol.OnSend_R_FRIEND_INFO((int)tab);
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
			goPool = GameObjectPool.MakeComponent(gameObject, go_ItemPrefab, 10);
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}

	/// <summary>
	/// 고른 탭의 목록 표시.
	/// </summary>
	public void Refresh()
	{
		List<FriendBase> list = new List<FriendBase>();
		switch (curMainTab)
		{
		case MainTab.Friend:
			for (int i = 0; i < friendMgr.friendCount; ++i)
				list.Add(friendMgr.GetFriend(i));
			break;
		case MainTab.Request:
			list.AddRange((ReqSubTab.Recv == curReqSubTab) ? friendMgr.reqRecvList : friendMgr.reqSendList);
			break;
		case MainTab.Search:
			list.AddRange(friendMgr.searchedList);
			break;
		}

		if (null != goPool && null != go_ItemRoot)
		{
			goPool.Remove(go_ItemRoot);
			for (int i = 0; i < list.Count; ++i)
			{
				var item = goPool.AddChild<FriendItemUI>(go_ItemRoot.transform);
				if (null != item)
					item.Apply(list[i], curMainTab, curReqSubTab);
			}
		}

		UIUtil.SetText(text_Count, string.Format("{0} / {1}", friendMgr.friendCount, FriendDefineTBL.GetData(FriendDefineData.ListMax)));
		UIUtil.SetActive(go_Empty, 0 == list.Count);
	}

	private void SelectTab(MainTab tab, ReqSubTab subTab)
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		curMainTab		= tab;
		curReqSubTab	= subTab;
		Refresh();
	}

	//-- the friends a gift can be sent to / taken from now
	private List<Friend> FindFriends(System.Predicate<Friend> match)
	{
		List<Friend> list = new List<Friend>();
		for (int i = 0; i < friendMgr.friendCount; ++i)
		{
			if (match(friendMgr.GetFriend(i)))
				list.Add(friendMgr.GetFriend(i));
		}
		return list;
	}

	#region Event
	/// <summary>
	/// (이벤트) 탭 클릭됨 : 그 목록을 새로 요청함 (검색 탭은 추천, 검색 결과를 그대로 보여줌).
	/// </summary>
	public void OnClickTabFriend()
	{
		SelectTab(MainTab.Friend, curReqSubTab);
		GProtocol.OnSend_R_FRIEND_LIST();
	}

	public void OnClickTabRecv()
	{
		SelectTab(MainTab.Request, ReqSubTab.Recv);
		GProtocol.OnSend_R_FRIEND_REQUEST_RECV_LIST();
	}

	public void OnClickTabSend()
	{
		SelectTab(MainTab.Request, ReqSubTab.Send);
		GProtocol.OnSend_R_FRIEND_REQUEST_SEND_LIST();
	}

	public void OnClickTabSearch()
	{
		SelectTab(MainTab.Search, curReqSubTab);
	}

	/// <summary>
	/// (이벤트) 검색 버튼 클릭됨 : 이름이 없으면 추천 목록으로 돌아감.
	/// </summary>
	public void OnClickSearch()
	{
		string name = (null != input_Search && null != input_Search.text) ? input_Search.text.Trim() : string.Empty;
		if (string.IsNullOrEmpty(name))
			friendMgr.SetSearchMode(false);
		else
			GProtocol.OnSend_R_FRIEND_SEARCH(name);

		SelectTab(MainTab.Search, curReqSubTab);
	}

	/// <summary>
	/// (이벤트) 모두 선물 주기 / 받기, 받은 요청 모두 거절, 보낸 요청 모두 취소 버튼 클릭됨.
	/// </summary>
	public void OnClickGiftSendAll()
	{
		List<Friend> list = FindFriends(f => 2 == f.sendGiftState);
		if (0 < list.Count)
			GProtocol.OnSend_R_FRIEND_GIFT_SEND_ALL(list);
	}

	public void OnClickGiftRecvAll()
	{
		List<Friend> list = FindFriends(f => 2 == f.recvRewardState);
		if (0 < list.Count)
			GProtocol.OnSend_R_FRIEND_GIFT_RECV_REWARD_ALL(list);
	}

	public void OnClickDenyAll()
	{
		if (0 < friendMgr.reqRecvList.Count)
			GProtocol.OnSend_R_FRIEND_REQUEST_RECV_DENY_ALL();
	}

	public void OnClickCancelAll()
	{
		if (0 < friendMgr.reqSendList.Count)
			GProtocol.OnSend_R_FRIEND_REQUEST_SEND_CANCEL_ALL();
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
	/// 친구 응답 (어느 씬에서나 GlobalProtocol 이 넘김) : 목록은 FriendsManager 에 채워지고 박스가 다시 그림.
	/// 수락과 선물 주기는 친구 목록을 다시 요청함 (응답에 바뀐 친구가 없음).
	/// </summary>
	public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		int popupType = -1;
		FriendBase friend;
		Result result;
		switch (type)
		{
		case PROTOCOL_TYPE.A_FRIEND_INFO:					result = GProtocol.OnRecv_A_FRIEND_INFO(reader, out popupType); break;
		case PROTOCOL_TYPE.A_FRIEND_LIST:					result = GProtocol.OnRecv_A_FRIEND_LIST(reader); break;
		case PROTOCOL_TYPE.A_FRIEND_REQUEST_RECV_LIST:		result = GProtocol.OnRecv_A_FRIEND_REQUEST_RECV_LIST(reader); break;
		case PROTOCOL_TYPE.A_FRIEND_REQUEST_SEND_LIST:		result = GProtocol.OnRecv_A_FRIEND_REQUEST_SEND_LIST(reader); break;
		case PROTOCOL_TYPE.A_FRIEND_SEARCH:					result = GProtocol.OnRecv_A_FRIEND_SEARCH(reader); break;
		case PROTOCOL_TYPE.A_FRIEND_REQUEST_RECV_CONFIRM:	result = GProtocol.OnRecv_A_FRIEND_REQUEST_RECV_CONFIRM(reader); break;
		case PROTOCOL_TYPE.A_FRIEND_REQUEST_RECV_DENY:		result = GProtocol.OnRecv_A_FRIEND_REQUEST_RECV_DENY(reader); break;
		case PROTOCOL_TYPE.A_FRIEND_REQUEST_SEND:			result = GProtocol.OnRecv_A_FRIEND_REQUEST_SEND(reader, out friend); break;
		case PROTOCOL_TYPE.A_FRIEND_REQUEST_SEND_CANCEL:	result = GProtocol.OnRecv_A_FRIEND_REQUEST_SEND_CANCEL(reader); break;
		case PROTOCOL_TYPE.A_FRIEND_GIFT_SEND:				result = GProtocol.OnRecv_A_FRIEND_GIFT_SEND(reader); break;
		case PROTOCOL_TYPE.A_FRIEND_GIFT_RECV_REWARD:		result = GProtocol.OnRecv_A_FRIEND_GIFT_RECV_REWARD(reader); break;
		case PROTOCOL_TYPE.A_FRIEND_REMOVE:					result = GProtocol.OnRecv_A_FRIEND_REMOVE(reader, out friend); break;
		default:
			return;
		}

		if (!result.isOK)
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
		else if (PROTOCOL_TYPE.A_FRIEND_REQUEST_RECV_CONFIRM == type || PROTOCOL_TYPE.A_FRIEND_GIFT_SEND == type)
			GProtocol.OnSend_R_FRIEND_LIST();

		var ui = MainUI.GetUI<FriendBoxUI>(UI.FriendBoxUI);
		if (null == ui || false == ui.isActive)
			return;

		if (0 <= popupType)
			ui.curMainTab = (MainTab)popupType;
		ui.Refresh();
	}
	#endregion Protocol
}
