using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Net;

//-- Desc : the club auction's weekly hot issue, on the auction's recruit screen: the players the week's trades put on top (A_AUCTION_RECV_HOT_ISSUE_PLAYER),
//          a slot each; AuctionHotIssueInfo.lstPlayerDatas holds the slots
public class MyClubAuctionHotIssueScene : MonoBehaviour
{
	//-- one player slot of the hot issue list: what it ranks (the item's type), the card and its value
	public class SlotData
	{
		public byte			type;
		public PlayerBase	player;
		public long			value;
	}

	[SerializeField] Text	txtHotIssue;		//!< the week, then a slot a line

	//-- the hot issue reply: its items become the week's slots
	public void Apply(AuctionHotIssueInfo info, List<AuctionHotIssueItemInfo> items)
	{
		info.lstPlayerDatas = items.ConvertAll(i => new SlotData { type = i.type, player = PlayerFactory.BuildNewCard(i.cardTID), value = i.value });

		StringBuilder sb = new StringBuilder(string.Format("{0} ~ {1}", info.startDate, info.nowDate));
		foreach (SlotData slot in info.lstPlayerDatas)
		{
			if (null != slot.player)
				sb.AppendFormat("\n{0}. {1} {2}", slot.type, slot.player.name, Manage.Utility.GetNumberString(slot.value));
		}
		UIUtil.SetText(txtHotIssue, sb.ToString());
	}
}
