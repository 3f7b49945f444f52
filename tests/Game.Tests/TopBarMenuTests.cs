extern alias StandIn;

using System;
using System.IO;
using System.Linq;
using Net;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using GameServer = StandIn::GameServerStandIn.GameServer;
using static TestApp;
using Object = UnityEngine.Object;

// The main menu's top bar and the boxes its buttons open, with the game-server stand-in in-process and its reply files
public class TopBarMenuTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test writes its prefs to its own folder
	/// and none reads another's.
	/// </summary>
	readonly string persistent = Path.Combine(Path.GetTempPath(), "topbar-tests-" + Guid.NewGuid().ToString("N"));
	readonly GameServer server;

	public TopBarMenuTests()
	{
		Host.Reset();
		Application.persistentDataPath = persistent;
		// AppData stays loaded across tests in the process, so it is loaded only the first time.
		if (!AppData.isValid)
			AppData.Initialize();																// as the login's patch step does
		server = StartServer(StandInFolder("replies"));
		ConnectGameServer(server.port);

		Singleton<UserInfo>.Inst.account.accountName = "루키";
		// The 50,000 is the base the money checks count from: the mail test expects 51,000 after a
		// receive, and the shop test expects 45,000 after a purchase.
		Singleton<UserInfo>.Inst.SetMoneyWithoutSave(MoneyType.Gold, 50000);
		Object.DontDestroyOnLoad(new GameObject("g_AppManager", typeof(g_AppManager)));
		AppScene.Load(SceneType.MainMenuScene, true);
		// These frames let the loaded scene build its UI, the top bar among it, before a test
		// clicks.
		Host.RunFrames(3);
	}

	public void Dispose()
	{
		EndServers(persistent, new[] { SERVER_TYPE.GSERVER }, server);
	}

	/// <summary>
	/// Matches a name alone or "parent/name", one level up only. First takes the first match and
	/// throws when there is none.
	/// </summary>
	static T Find<T>(string path) where T : Component
	{
		return Object.FindObjectsOfType<T>().First(c => c.name == path || (c.transform.parent.name + "/" + c.name) == path);
	}

	static string TopBar(string text) { return Find<Text>("MainTopUI(Clone)/" + text).text; }

	/// <summary>
	/// Only components whose direct parent is go_ItemRoot count, so the box's rows are counted and
	/// not other parts of the box that carry the same type.
	/// </summary>
	static T[] Items<T>(UIBase box) where T : Component { return box.GetComponentsInChildren<T>().Where(i => i.transform.parent.name == "go_ItemRoot").ToArray(); }

	[Fact]
	public void TheNameIsCheckedThenChangedAndTheTopBarShowsTheNewName()
	{
		Click("go_UserInfo", frames: 1);
		Click("button_NameChange", frames: 1);
		Find<InputField>("input_Name").text = "슬러거";
		Click("button_Change", frames: 1);														// not checked yet: nothing goes
		Click("button_Check", frames: 1);
		// Change becomes interactable once the check's reply arrives.
		Assert.True(RunUntil(() => Find<Button>("button_Change").interactable));
		Click("button_Change", frames: 1);

		Assert.True(RunUntil(() => TopBar("text_AccountName") == "슬러거"));		// A_ACCOUNT_CHANGE_NAME.txt's name
		Assert.Equal("슬러거", Find<Text>("UserInfoBoxUI(Clone)/text_AccountName").text);
		// Single shows that the early click sent no request.
		Assert.Single(server.received, r => r.protocol == (int)PROTOCOL_TYPE.R_ACCOUNT_CHANGE_NAME);
		Assert.False(MainUI.IsActiveUI(UI.UserNameChangeBoxUI));
	}

	[Fact]
	public void TheMailListShowsTwoMailsAndReceivingOneChangesTheMoney()
	{
		Click("button_Mail", frames: 1);
		MailInvenBoxUI box = MainUI.GetUI<MailInvenBoxUI>(UI.MailInvenBoxUI);
		Assert.True(RunUntil(() => Items<MailItemUI>(box).Length == 2));
		Assert.Equal(new[] { 1001, 1002 }, Items<MailItemUI>(box).Select(i => i.mail.mailUID));
		// Team SP is set before the receive, so the check after it shows that the receive left it
		// alone.
		Singleton<UserInfo>.Inst.SetMoney(MoneyType.MyClubTeamSP, 300);

		Click(Items<MailItemUI>(box)[0].GetComponentsInChildren<Button>().Single(b => b.name == "button_Recv"), frames: 1);
		// This is 50,000 plus the mail's 1,000, shown with a thousands separator.
		Assert.True(RunUntil(() => TopBar("text_Gold") == "51,000"));
		Assert.Equal(300, Singleton<UserInfo>.Inst.GetMoney(MoneyType.MyClubTeamSP));		// the reply carries no team SP
		// The received mail leaves the list and the other one stays.
		Assert.Equal(1002, Items<MailItemUI>(box).Single().mail.mailUID);
	}

	[Fact]
	public void TheFriendListShowsTwoFriendsAFoundAccountIsRequestedAndTheInviteBoxListsTheFriends()
	{
		// A fresh FriendsManager, so friends and requests from earlier tests in the process do not
		// count here.
		TestApp.NewSingleton<FriendsManager>();
		Click("button_Friend", frames: 1);
		FriendBoxUI box = MainUI.GetUI<FriendBoxUI>(UI.FriendBoxUI);
		Assert.True(RunUntil(() => Items<FriendItemUI>(box).Length == 2));
		Assert.Equal(new[] { "강타자", "마무리" }, Items<FriendItemUI>(box).Select(i => i.friend.accountName));

		// A search replaces the rows with the one account found, 10007.
		Find<InputField>("input_Search").text = "포수";
		Click("button_Search", frames: 1);
		Assert.True(RunUntil(() => Items<FriendItemUI>(box).Length == 1 && Items<FriendItemUI>(box)[0].friend.accountID == 10007));
		Click(Items<FriendItemUI>(box)[0].GetComponentsInChildren<Button>().Single(b => b.name == "button_Request"), frames: 1);
		// The request counts as sent once the manager can find 10007 among its sent requests.
		Assert.True(RunUntil(() => Singleton<FriendsManager>.Inst.FindReqSendFriend(10007) != null));

		FriendInviteBoxUI invite = FriendInviteBoxUI.Open(new FriendInviteBoxUI.SetInfo());	// asks for the friend list
		Assert.True(RunUntil(() => Items<FriendInviteItemUI>(invite).Length == 3));						// A_FRIEND_LIST.txt's
	}

	[Fact]
	public void AnOptionSetInTheOptionBoxIsKeptForALaterStart()
	{
		Click("button_Option", frames: 1);
		// The value is read before the click, and the click is expected to toggle it.
		bool before = GameSetting.GetSetting_Bool(SettingType.Vibrate);
		Click("button_Settings4", frames: 1);															// OptionUI's fifth: Vibrate

		Application.persistentDataPath = Path.Combine(persistent, "another");				// the prefs are read again from the file
		// With another folder the value is still the old one, so the toggle is kept in the file
		// under persistent and not only in memory.
		Assert.Equal(before, GameSetting.GetSetting_Bool(SettingType.Vibrate));
		Application.persistentDataPath = persistent;
		Assert.Equal(!before, GameSetting.GetSetting_Bool(SettingType.Vibrate));
		// The label shows 1 for on and 0 for off, here after the toggle.
		Assert.Equal("Vibrate : " + (before ? 0 : 1), Find<Text>("text_Settings4").text);
	}

	[Fact]
	public void AFriendsQuickMatchInvitationIsAskedAndAnsweredForItsMatchType()
	{
		server.Push("E_QUICKMATCH_EXERCISE_INVITE");
		Assert.True(RunUntil(() => AlarmBoxUI.instance.isInviting));
		Assert.StartsWith("강타자", Find<Text>("AlarmBoxUI(Clone)/text_Desc").text);
		// OK accepts the invitation, which sends the answer checked below.
		Click("AlarmBoxUI(Clone)/button_Ok", frames: 1);

		Assert.True(RunUntil(() => server.received.Any(r => r.protocol == (int)PROTOCOL_TYPE.R_QUICKMATCH_EXERCISE_ANSWER)));
		byte[] answer = server.received.Single(r => r.protocol == (int)PROTOCOL_TYPE.R_QUICKMATCH_EXERCISE_ANSWER).body;
		Assert.Equal(new byte[] { 1, 2, 4, 0, 0, 0, 0 }, answer);						// agreed, the invitation's type 2 and play type 4, no refusal
	}

	[Fact]
	public void AShopPurchaseChangesTheMoneyAndTheCardPackItGaveOpensItsCardsFromTheInventory()
	{
		Click("button_Shop", frames: 1);
		ShopBoxUI shop = MainUI.GetUI<ShopBoxUI>(UI.ShopBoxUI);
		Assert.True(RunUntil(() => Items<ShopGoodsItemUI>(shop).Length == 2));							// A_SHOP_LIST.txt's, category 1
		Click(Items<ShopGoodsItemUI>(shop)[0].GetComponentsInChildren<Button>().Single(b => b.name == "button_Goods"), frames: 1);
		Click("button_Buy0", frames: 1);

		// This is 50,000 less the goods' 5,000.
		Assert.True(RunUntil(() => TopBar("text_Gold") == "45,000"));
		Assert.Equal(new byte[] { 189, 2, 0, 0, 0 }, server.received.Single(r => r.protocol == (int)PROTOCOL_TYPE.R_SHOP_BUY).body);	// goods 701, option 0
		// The purchase's reply adds item 5002 to ItemManager, and that is the pack opened below.
		Assert.Equal(42000001, Singleton<ItemManager>.Inst.GetItemByUID(5002).itemTID);

		Click("button_Mail", frames: 1);
		// The inventory tab of the same box lists the items.
		Click("button_TabInven", frames: 1);
		MailInvenBoxUI box = MainUI.GetUI<MailInvenBoxUI>(UI.MailInvenBoxUI);
		InvenItemUI pack = box.GetComponentsInChildren<InvenItemUI>().Single(i => i.item.itemUID == 5002);
		// Using the pack opens CardPackOpenUI once the reply to the open arrives.
		Click(pack.GetComponentsInChildren<Button>().Single(b => b.name == "button_ItemUse"), frames: 1);
		Assert.True(RunUntil(() => MainUI.IsActiveUI(UI.CardPackOpenUI)));
		Assert.Equal(3, MainUI.GetUI<CardPackOpenUI>(UI.CardPackOpenUI).GetComponentsInChildren<PlayerCard_Large>().Length);	// E_CARDPACK_OPEN.txt's
		Assert.Equal("PLAYER_20180101", Text("goCardRoots0/PlayerCard_Large(Clone)/cards1/unit_Player/playerName/txtName"));	// the first card's player,
		Assert.Equal("73", Text("goCardRoots0/PlayerCard_Large(Clone)/cards1/text_Overall"));								// on the detail card of its card kind
		// The opened pack is gone from the items.
		Assert.Null(Singleton<ItemManager>.Inst.GetItemByUID(5002));
	}

	[Fact]
	public void ADailyMissionsRewardIsReceivedAndTheMissionMarked()
	{
		Click("button_Mission", frames: 1);
		MissionBoxUI box = MainUI.GetUI<MissionBoxUI>(UI.MissionBoxUI);
		Assert.True(RunUntil(() => Items<MissionItemUI>(box).Length == 3));								// A_MISSION_DAILY_INFO.txt's
		// Slot 1 is the mission whose reward can be taken.
		MissionItemUI done = Items<MissionItemUI>(box).Single(i => i.daily.uiSlotNum == 1);
		Assert.Equal(DailyMission.Item.State.EligibleReward, done.daily.missionState);
		Click(done.GetComponentsInChildren<Button>().Single(b => b.name == "button_Recv"), frames: 1);

		Assert.True(RunUntil(() => DailyMission.Item.State.Completed == Singleton<MissionManager>.Inst.dailyMission.FindMissionBaseFromSlotNum(1).missionState));
		Assert.Equal(new byte[] { 1, 1 }, server.received.Single(r => r.protocol == (int)PROTOCOL_TYPE.R_MISSION_DAILY_RECV_REWARD).body);
		// After the reward, no row offers a receive button.
		Assert.DoesNotContain(Items<MissionItemUI>(box), i => i.GetComponentsInChildren<Button>().Any(b => b.name == "button_Recv"));
	}

	[Fact]
	public void TheGrowthTabShowsItsSeasonsAfterOtherTabs()
	{
		Click("button_Mission", frames: 1);
		MissionBoxUI box = MainUI.GetUI<MissionBoxUI>(UI.MissionBoxUI);
		// Four round trips, then a fifth visit. If the two seasons were added again on each visit,
		// five visits would make ten tabs, past the six that show next.
		for (int visit = 0; visit < 4; visit++)
		{
			Click("button_TabGrowth", frames: 1);
			Click("button_TabDaily", frames: 1);
		}
		Click("button_TabGrowth", frames: 1);

		// TBL/MissionGrowGroup's two seasons, each visit's anew: no "next" (shown past six tabs)
		Assert.False(box.GetComponentsInChildren<Transform>(true).Single(t => t.name == "sprite_Next").gameObject.activeSelf);
	}

	[Fact]
	public void AMasterySkillLevelledUpShowsItsNewLevel()
	{
		Click("go_UserInfo", frames: 1);
		Click("button_Mastery", frames: 1);
		MasteryEffectBoxUI box = MainUI.GetUI<MasteryEffectBoxUI>(UI.MasteryEffectBoxUI);
		Assert.True(RunUntil(() => Items<MasterySkillItemUI>(box).Length == 2));						// A_ACCOUNT_PLAYBOARD_MASTERY.txt's
		// Skill 101 is the one levelled up, and the other skill is left as it is.
		MasterySkillItemUI skill = Items<MasterySkillItemUI>(box).Single(i => i.skill.listTID == 101);
		Click(skill.GetComponentsInChildren<Button>().Single(b => b.name == "button_LevelUp"), frames: 1);

		// Polls the rows, rebuilt from the reply, until skill 101 shows level 2.
		Assert.True(RunUntil(() => Items<MasterySkillItemUI>(box).Single(i => i.skill.listTID == 101).skill.level == 2));
		Assert.Equal("0,4", Find<Text>("text_Point").text);
		// Skip(4) drops the account's bytes, so only the skill and the level are compared.
		Assert.Equal(new byte[] { 101, 0, 0, 0, 2, 0, 0, 0 }, server.received.Single(r => r.protocol == (int)PROTOCOL_TYPE.R_ACCOUNT_MASTERY_LEVELUP).body.Skip(4));	// the account, skill 101, level 2
	}
}
