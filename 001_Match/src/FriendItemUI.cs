using FriendBox;
using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 친구 박스의 한 명 : 이름과, 그 탭에서 할 수 있는 일의 버튼 (친구 : 선물 주기, 받기, 삭제 / 받은 요청 : 수락, 거절 /
/// 보낸 요청 : 취소 / 검색, 추천 : 친구 요청).
/// </summary>
public class FriendItemUI : MonoBehaviour
{
	[SerializeField] private Text		text_Name		= null;		//!< 닉네임.
	[SerializeField] private Button		button_GiftSend	= null;		//!< 선물 주기.
	[SerializeField] private Button		button_GiftRecv	= null;		//!< 선물 받기.
	[SerializeField] private Button		button_Remove	= null;		//!< 친구 삭제.
	[SerializeField] private Button		button_Confirm	= null;		//!< 받은 요청 수락.
	[SerializeField] private Button		button_Deny		= null;		//!< 받은 요청 거절.
	[SerializeField] private Button		button_Cancel	= null;		//!< 보낸 요청 취소.
	[SerializeField] private Button		button_Request	= null;		//!< 친구 요청.

	/// <summary>
	/// 보여주는 계정.
	/// </summary>
	public FriendBase friend { get; private set; }

	public void Apply(FriendBase friend, MainTab tab, ReqSubTab subTab)
	{
		this.friend = friend;
		Friend myFriend = friend as Friend;
		FriendSearch search = friend as FriendSearch;
		bool isRecv = MainTab.Request == tab && ReqSubTab.Recv == subTab;

		UIUtil.SetText(text_Name, friend.accountName);
		UIUtil.SetActive(button_GiftSend, null != myFriend && 2 == myFriend.sendGiftState);
		UIUtil.SetActive(button_GiftRecv, null != myFriend && 2 == myFriend.recvRewardState);
		UIUtil.SetActive(button_Remove, null != myFriend);
		UIUtil.SetActive(button_Confirm, isRecv);
		UIUtil.SetActive(button_Deny, isRecv);
		UIUtil.SetActive(button_Cancel, MainTab.Request == tab && !isRecv);
		UIUtil.SetActive(button_Request, null != search && !search.isFriend && !search.isRequest);
	}

	#region Event
	/// <summary>
	/// (이벤트) 각 버튼 클릭됨 : 이 계정에 그 요청을 보냄.
	/// </summary>
	public void OnClickGiftSend()	{ AppSound.PlayUISound(UIEffectSound.Ok); GProtocol.OnSend_R_FRIEND_GIFT_SEND(friend.accountID, friend.division); }
	public void OnClickGiftRecv()	{ AppSound.PlayUISound(UIEffectSound.Ok); GProtocol.OnSend_R_FRIEND_GIFT_RECV_REWARD(friend.accountID, friend.division); }
	public void OnClickRemove()		{ AppSound.PlayUISound(UIEffectSound.Ok); GProtocol.OnSend_R_FRIEND_REMOVE(friend.accountID, friend.division); }
	public void OnClickConfirm()	{ AppSound.PlayUISound(UIEffectSound.Ok); GProtocol.OnSend_R_FRIEND_REQUEST_RECV_CONFIRM(friend.accountID, friend.division); }
	public void OnClickDeny()		{ AppSound.PlayUISound(UIEffectSound.Ok); GProtocol.OnSend_R_FRIEND_REQUEST_RECV_DENY(friend.accountID, friend.division); }
	public void OnClickCancel()		{ AppSound.PlayUISound(UIEffectSound.Ok); GProtocol.OnSend_R_FRIEND_REQUEST_SEND_CANCEL(friend.accountID, friend.division); }
	public void OnClickRequest()	{ AppSound.PlayUISound(UIEffectSound.Ok); GProtocol.OnSend_R_FRIEND_REQUEST_SEND(friend.accountID, friend.division); }
	#endregion Event
}
