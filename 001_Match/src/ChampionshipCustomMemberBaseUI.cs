using System;
using UnityEngine;
using UnityEngine.UI;

//-- Desc : the shared display of one custom-room member: level and name, manager and own marks
public class ChampionshipCustomMemberBaseUI : UIBase
{
	[SerializeField]	private Text		text_UserName	= null;	//!< Lv. 이름
	[SerializeField]	private GameObject	go_Manager		= null;	//!< 방장 표시
	[SerializeField]	private GameObject	go_IsMy			= null;	//!< 자신 표시
	[SerializeField]	private GameObject	go_Ready		= null;	//!< 준비 완료

	public Action<int, int>	onDetailUser;	//!< accountID, accountDivision

	private Championship.User	user;

	public void Apply(Championship.User user, bool isManager)
	{
		this.user = user;
		if (user == null)
		{
			UIUtil.SetText(text_UserName, string.Empty);
			UIUtil.SetActive(go_Manager, false);
			UIUtil.SetActive(go_IsMy, false);
			UIUtil.SetActive(go_Ready, false);
			return;
		}

		UIUtil.SetText(text_UserName, 950061, user.accountLV, user.accountName);
		UIUtil.SetActive(go_Manager, isManager);
		UIUtil.SetActive(go_IsMy, user.isUser);
		UIUtil.SetActive(go_Ready, user.isReady);
	}

	public void OnClickDetail()
	{
		if (user == null || onDetailUser == null)
			return;

		onDetailUser(user.accountID, user.accountDivision);
	}
}
