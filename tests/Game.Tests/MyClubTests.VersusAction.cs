using System.IO;
using System.Linq;
using Net;
using UnityEngine.StandIn;
using Xunit;
using static TestApp;

// The club's action versus match on the match server (a second instance with replies-match-myclub): the room loads the
// match with the club's lineup, and at its end the match server's result is read and shown, then the versus screen
public partial class MyClubTests
{
	[Fact]
	public void AnActionMatchsEndReadsTheMatchServersResultShowsItAndGoesBackToTheVersusScreen()
	{
		string matchReplies = Path.Combine(replies, "match");
		CopyReplies(StandInFolder("replies-match-myclub"), matchReplies);
		matchServer = StartServer(matchReplies);
		MyClubScene scene = CreateClub();
		Singleton<UserInfo>.Inst.account.accountID = 10001;										// as the login's E_LOAD_GAMEINFO leaves it
		string found = Path.Combine(replies, "A_VERSUS_ACTION_Q_MATCH_CONTINUE.txt");
		File.WriteAllText(found, File.ReadAllText(found).Replace("i16 17002", "i16 " + (short)matchServer.port));

		Click("btn_Versus");
		Assert.True(RunUntil(() => server.received.Count(r => r.name == "R_VERSUS_LOBBY_INFO") == 2, 10f));
		Click("btn_ActionJoin");
		Click("btn_Ok");
		Assert.True(RunUntil(() => AppScene.sceneType == SceneType.GamePlayScene && Match.Instance.gameMgr?.GetGameState() == Match.GameStateType.MatchInfo, 20f));
		Match.TeamInfo club = GameData.matchDataMgr.teamMgr.GetTeam(FieldType.Home);
		Assert.True(club.myTeam);
		Assert.Equal(201801, club.teamTID);
		Assert.Contains(club.players, p => p.cardUID == 20180126);								// a card of the club's lineup (A_MYCLUB_INFO)

		// the match's end as the engine reports it: the scene comes back at VS_Ending, which tells the match server it left
		Match.Instance.gameMgr.gameInterface.OnGameEnd(Match.GameMode.MyClub, Match.GameSubMode.MyClub_Versus, Match.PlayModuleType.NetPlay);
		Assert.True(RunUntil(() => (scene = UnityEngine.Object.FindObjectOfType<MyClubScene>()) != null && Text("txtResult") != null && Text("txtResult").Length > 0, 20f), string.Join("\n", Host.exceptions));
		Assert.Equal(MyClubScene.Type.VS_Ending, scene.subScene);
		Assert.Contains(matchServer.received, r => r.name == "N_MATCH_STATUS" && r.body[0] == (byte)Match.MatchStatus.Exit);
		Assert.Equal("Rival", Text("text_AwayName"));
		Assert.Equal("Rookie", Text("text_HomeName"));
		Assert.Equal("0", Text("text_HomeScore"));
		Assert.StartsWith("1500 -> 1520 (+20 +0) 500", Text("txtResult"));							// the points after the role's part of the result
		Assert.Equal(50500, Singleton<UserInfo>.Inst.GetMoney(MoneyType.Gold));

		int lobby = server.received.Count(r => r.name == "R_VERSUS_LOBBY_INFO");
		Click("btn_ResultOk");
		Assert.True(RunUntil(() => scene.subScene == MyClubScene.Type.VS_Home && server.received.Count(r => r.name == "R_VERSUS_LOBBY_INFO") > lobby, 10f));
		Assert.Null(Text("txtResult"));
	}
}
