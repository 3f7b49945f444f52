using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 친구 초대 박스의 친구 한 명 : 이름, 초대 버튼.
/// </summary>
public class FriendInviteItemUI : MonoBehaviour
{
	[SerializeField] private Text		text_Name		= null;		//!< 닉네임.
	[SerializeField] private Button		button_Invite	= null;		//!< 초대 버튼.

	public Action<Friend>	onClickInvite;		//!< 초대 클릭 (친구).

	/// <summary>
	/// 보여주는 친구.
	/// </summary>
	public Friend friend { get; private set; }

	/// <summary>
	/// 친구 적용.
	/// </summary>
	public void Apply(Friend friend)
	{
		this.friend = friend;

		UIUtil.SetText(text_Name, (null != friend) ? friend.accountName : string.Empty);
		RefreshInvite();
	}

	/// <summary>
	/// 초대 버튼 : 초대 대기 시간이 지났을 때만 누를 수 있음.
	/// </summary>
	public void RefreshInvite()
	{
		bool canInvite = null != friend && friend.inviteTimer.isExpire;
		UIUtil.SetButtonEnabled(button_Invite, canInvite);
	}

	/// <summary>
	/// (이벤트) 초대 버튼 클릭됨.
	/// </summary>
	public void OnClickInvite()
	{
		if (null != friend && null != onClickInvite)
			onClickInvite(friend);
	}
}
