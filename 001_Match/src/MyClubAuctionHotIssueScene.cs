using UnityEngine;

//-- Desc : the club auction's weekly hot issue screen; its player slots are what AuctionHotIssueInfo.lstPlayerDatas holds
public class MyClubAuctionHotIssueScene : MonoBehaviour
{
	//-- one player slot of the hot issue list
	public class SlotData
	{
	}
}
