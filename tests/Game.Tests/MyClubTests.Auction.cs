using System;
using System.IO;
using System.Linq;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using static TestApp;

// The club's auction from the club's home, against the stand-in's reply files: the search, a bid, a listing, a pushed result
public partial class MyClubTests
{
	static Button[] Buttons(string path)
	{
		// A path matches either the bare button name or the parent's name and the button's joined
		// by a slash, as in positionKeys0/button_key.
		return UnityEngine.Object.FindObjectsOfType<Button>().Where(b => b.name == path || b.transform.parent.name + "/" + b.name == path).ToArray();
	}

	static Button Item(string name, string text)
	{
		// Single throws unless exactly one button matches, so the text must pick out one item.
		return Buttons(name).Single(b => b.GetComponentInChildren<Text>().text.Contains(text));
	}

	BinaryReader Sent(string name)
	{
		return new BinaryReader(new MemoryStream(server.received.Last(r => r.name == name).body));
	}

	[Fact]
	public void TheSearchListsTheRepliesTwoCardsABidSendsItsPriceTheReplyPutsOnTheCardAndAPushedResultIsShown()
	{
		CreateClub();
		MyClub.AuctionManager auction = Singleton<MyClubManager>.Inst.auctionMgr;
		Click("btn_Auction");
		Assert.True(RunUntil(() => 1 == Buttons("btnGoods(Clone)").Length, 10f));						// the default list
		Click("btn_Search");
		Click(Buttons("positionKeys0/button_key").Single());											// SP, the function key "all" unchecked
		Click("btn_Ok");
		Assert.True(RunUntil(() => 2 == Buttons("btnGoods(Clone)").Length, 10f));
		// The search request must match these bytes exactly.
		Assert.Equal(new byte[] { 1, 0, 10, 0, 0, 0, 2, 0, 1, 1, 0, 0, 0 }, server.received.Last(r => r.name == "R_AUCTION_SEARCH").body);

		Click(Item("btnGoods(Clone)", "PLAYER_20180201"));
		Assert.True(RunUntil(() => Text("txtPrice") == "12,000", 10f));									// from its highest bid
		Click(Buttons("uiKeypad/button_highestPriceKeypad").Single());								// the trades' highest price
		Click("btn_Bid");
		Assert.True(RunUntil(() => 40000 == auction.recruit.goods.Single(g => g.tradeNo == 2001).highPrice, 10f));
		BinaryReader bid = Sent("R_AUCTION_BID");
		// The bid body holds the trade number and then the price, both as 64-bit integers.
		Assert.Equal(new long[] { 2001, 40000 }, new[] { bid.ReadInt64(), bid.ReadInt64() });
		Assert.Contains("40,000 (3)", Item("btnGoods(Clone)", "PLAYER_20180201").GetComponentInChildren<Text>().text);

		MainUI.SettingUI();																			// the message box, as the login leaves it
		server.Push("E_AUCTION_BID_SUCCESSFUL");
		Assert.True(RunUntil(() => MessageBoxUI.main.gameObject.activeInHierarchy && Text("txtMessage") == "[E_AUCTION_BID_SUCCESSFUL] OK", 10f));
	}

	[Fact]
	public void AListedCardLeavesTheRosterForTheListingsWhereItIsCancelled()
	{
		CreateClub();
		MyClubManager myClubMgr = Singleton<MyClubManager>.Inst;
		Assert.NotNull(myClubMgr.roster.FindCard(20180120, RosterType.Inven));
		Click("btn_Auction");
		Click("btn_Regist");
		Assert.True(RunUntil(() => 1 == Buttons("btnRegistGoods(Clone)").Length, 10f));					// a sold listing
		Click(Item("btnCard(Clone)", "PLAYER_20180120"));
		Assert.True(RunUntil(() => Text("txtPrice") == "10,000", 10f));									// the base price
		Click("btn_RegistBid");
		Assert.True(RunUntil(() => 2 == Buttons("btnRegistGoods(Clone)").Length, 10f));
		Assert.Null(myClubMgr.roster.FindCard(20180120));
		Assert.DoesNotContain(Buttons("btnCard(Clone)"), b => b.GetComponentInChildren<Text>().text.Contains("PLAYER_20180120"));
		BinaryReader regist = Sent("R_AUCTION_REGIST");
		// The listing body is read as a 32-bit card id, a 64-bit price and two bytes, all widened
		// to long so one comparison covers them.
		Assert.Equal(new long[] { 20180120, 10000, 1, 0 }, new long[] { regist.ReadInt32(), regist.ReadInt64(), regist.ReadByte(), regist.ReadByte() });

		Click(Item("btnRegistGoods(Clone)", "PLAYER_20180120"));									// on sale: cancelled
		Assert.True(RunUntil(() => 1 == myClubMgr.auctionMgr.regist.goods.Count, 10f));
		// The cancel request carries the listing's number, 3002, as a 64-bit integer.
		Assert.Equal(3002, Sent("R_AUCTION_REGIST_CANCEL").ReadInt64());
	}
}
