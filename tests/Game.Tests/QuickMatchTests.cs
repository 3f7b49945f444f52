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

// Quick match through its scene and the clicks its prefabs wire, with the game server (and the match server) stand-ins
// in-process on free ports, their reply folders copied
public partial class QuickMatchTests : IDisposable
{
	readonly string dir = Path.Combine(Path.GetTempPath(), "quickmatch-tests-" + Guid.NewGuid().ToString("N"));
	GameServer game, match;

	QuickMatchManager quickMatchMgr { get { return Singleton<QuickMatchManager>.Inst; } }

	public QuickMatchTests()
	{
		foreach (string folder in new[] { "replies", "replies-match" })
			CopyReplies(StandInFolder(folder), Path.Combine(dir, folder));
	}

	public void Dispose()
	{
		EndServers(dir, new[] { SERVER_TYPE.ASERVER, SERVER_TYPE.GSERVER }, game, match);
	}

	bool Got(GameServer server, string name) { return server.received.Any(r => r.name == name); }

	//-- the game server connected and the quick match scene up on its mode screen, with the scene's first replies in
	void OpenScene()
	{
		Host.Reset();
		AppData.Initialize();
		DataCenter.Inst.Initialize();						// as the login leaves them
		quickMatchMgr.Initialize();
		game = StartServer(Path.Combine(dir, "replies"));
		ConnectGameServer(game.port);

		AppScene.Load(SceneType.QuickMatchScene, true);
		Assert.True(RunUntil(() => Got(game, "R_QUICKMATCH_INFO") && !Packet.IsLocked(PROTOCOL_TYPE.R_QUICKMATCH_INFO)));
		Host.RunFrames(2);
	}

	//-- the side's team picker: the next team after the first, chosen
	static void ChooseSecondTeam(string side)
	{
		Click(side + "/button_ChooseTeam");
		Click("uiTeamSelect/button_Next");
		Click("QuickMatchTeamSelectUI(Clone)/button_Select");
	}

	[Fact]
	public void VsAIStartsTheMatchWithTheTwoTeamsAndItsEndSendsTheResultAndShowsTheScore()
	{
		OpenScene();
		Click("button_vsCom");
		ChooseSecondTeam("homeTeamUI");				// 201802; the roster date's fixture (QuickMatchSchedule) gives 201801 as its opponent
		Assert.Equal(201802, quickMatchMgr.MyTeamTID);
		Assert.Equal(FieldType.Away, quickMatchMgr.MyTeamField);
		Assert.Equal(201801, quickMatchMgr.OpponentTeamTID);

		Click("button_Play");
		Assert.True(RunUntil(() => AppScene.sceneType == SceneType.GamePlayScene));
		Assert.True(Got(game, "N_QUICKMATCH_AI_MATCH_START"));
		Match.DataManager data = quickMatchMgr.matchDataMgr;
		Assert.Same(data, GameData.matchDataMgr);
		Assert.Equal(Match.GameSubMode.Quick_AI, data.gameSubMode);
		Assert.Equal(201802, data.teamMgr.GetTeam(FieldType.Away).teamTID);
		Assert.Equal(201801, data.teamMgr.GetTeam(FieldType.Home).teamTID);

		// the match's end as the engine reports it (GamePlayScene.OnGameEnd), away 2 : home 5
		Match.GameScoreboard score = new Match.GameScoreboard();
		score.SetInningScore(1, Match.InningType.Top, 2);
		score.SetInningScore(1, Match.InningType.Bottom, 5);
		data.gameResult.gameScore = score;
		data.gameResult.awayTeamRecord = new TeamRecord(1, 201802, true);
		data.gameResult.homeTeamRecord = new TeamRecord(2, 201801, false);
		Match.Instance.gameMgr.gameInterface.OnGameEnd(Match.GameMode.QuickMatch, Match.GameSubMode.Quick_AI, Match.PlayModuleType.SinglePlay);
		Assert.True(RunUntil(() => AppScene.sceneType == SceneType.QuickMatchScene && Got(game, "R_QUICKMATCH_AI_MATCH_END")));
		Assert.Equal("2", Text("QuickMatchResultUI(Clone)/txtAwayScore"));
		Assert.Equal("5", Text("QuickMatchResultUI(Clone)/txtHomeScore"));
	}

	//-- vs a random user: the queue joined with the second team, the match server (its port in E_MATCH_MATCHING) started
	void JoinRandomQueue()
	{
		OpenScene();
		match = StartServer(Path.Combine(dir, "replies-match"));
		string matching = Path.Combine(dir, "replies", "E_MATCH_MATCHING.txt");
		File.WriteAllText(matching, File.ReadAllText(matching).Replace("i16 17002", "u16 " + match.port));
		Click("button_vsUser");
		ChooseSecondTeam("homeTeamUI");
		Click("go_RandomMenu/button_VersusRandom");
		Assert.True(RunUntil(() => Got(game, "R_QUICKMATCH_RANDOM_Q_JOIN") && !Packet.IsLocked(PROTOCOL_TYPE.R_QUICKMATCH_RANDOM_Q_JOIN)));
		Assert.Equal(QuickMatch.State.Random_Search, quickMatchMgr.state);
	}

	[Fact]
	public void TheRandomQueueOnAPushedMatchJoinsTheMatchServerAndEntersItsRoom()
	{
		JoinRandomQueue();
		game.Push("E_MATCH_MATCHING");
		Assert.True(RunUntil(() => quickMatchMgr.state == QuickMatch.State.Random_ChangeLineup));
		GameServer.Received join = match.received.First();
		Assert.Equal("R_USER_JOIN", join.name);
		Assert.Equal(5001, BitConverter.ToInt32(join.body, join.body.Length - 4));		// the game number E_MATCH_MATCHING gave
		Assert.True(Got(match, "R_NETWORKMATCH_LOAD_USERLINEUP_DATA"));
		Assert.Equal(201801, quickMatchMgr.OpponentTeamTID);							// the room's other team
		Assert.True(quickMatchMgr.isOpponentReady);
	}

	//-- the random match started: the user home in the room, fielding first
	Match.GameManager StartRandomMatch()
	{
		JoinRandomQueue();
		Singleton<UserInfo>.Inst.account.accountID = 10001;		// the user of the reply files, home in the room
		game.Push("E_MATCH_MATCHING");
		Assert.True(RunUntil(() => quickMatchMgr.isOpponentReady));
		Click("button_Play");										// ready: the count down starts the match
		Assert.True(RunUntil(() => AppScene.sceneType == SceneType.GamePlayScene && Match.Instance.gameMgr?.GetGameState() == Match.GameStateType.MatchInfo, 15f));
		return Match.Instance.gameMgr;
	}

	[Fact]
	public void ARandomMatchPlaysItsFirstAtBatThroughTheMatchServer()
	{
		Match.GameManager gm = StartRandomMatch();

		// the room's other side does not play: this client runs its team and pitches once the match turns to watching
		int pitchTID = 0;
		for (int frame = 0; frame < 6000 && gm.awayTeam.curBattingOrder == 0 && gm.gameInfo.inningType == Match.InningType.Top; frame++)
		{
			Match.GameStateType before = gm.GetGameState();
			Host.RunFrames(1);
			if (frame % 20 == 0) System.Threading.Thread.Sleep(1);	// the match server's replies come in
			if (pitchTID == 0 && before != Match.GameStateType.ThrowStart && gm.GetGameState() == Match.GameStateType.ThrowStart)
				pitchTID = gm.gameInfo.pitchTID;
		}
		Assert.True(gm.gameInfo.mainClient);
		Assert.Equal(Match.ControlType.AI, gm.awayTeam.controlType);
		// the first pitch went out as the pitcher's report and came back as E_MATCH_THROW; the at-bat's end brought the next batter
		Assert.Contains(match.received.Where(r => r.name == "N_MATCH_PREPARE2THROW_PITCHER_COMPLETE"), r => BitConverter.ToInt32(r.body, 0) == pitchTID);
		Assert.True(Got(match, "N_MATCH_PREPARE2THROW_BATTER_COMPLETE"));
		Assert.Contains(match.received, r => r.name == "N_MATCH_STATUS" && r.body[0] == (byte)Match.MatchStatus.TurnEndComplete);
		Assert.Equal(Match.InningType.Top, gm.gameInfo.inningType);
		Assert.Equal(1, gm.awayTeam.curBattingOrder);
	}

	[Fact]
	public void TheUsersPitcherUntouchedPastTheActionTimeThrowsThePitchTheMatchChose()
	{
		Match.GameManager gm = StartRandomMatch();
		// no click: after VsUser_ActionLimitTime (15 s) the pitcher UI throws the pitch NetPlayModule chose, before the 60 s turn to watching
		for (int frame = 0; frame < 6000 && !Got(match, "N_MATCH_PREPARE2THROW_PITCHER_COMPLETE"); frame++)
		{
			Host.RunFrames(1);
			if (frame % 20 == 0) System.Threading.Thread.Sleep(1);	// the match server's replies come in
		}
		Assert.Equal(Match.PlayModuleType.NetPlay, gm.curModuleType);
		Assert.True(gm.homeTeam.isControl);
		Assert.Equal(gm.gameInfo.pitchTID, BitConverter.ToInt32(match.received.First(r => r.name == "N_MATCH_PREPARE2THROW_PITCHER_COMPLETE").body, 0));
	}

	[Fact]
	public void VsAIPlayedByTheUserToItsEndSendsItsScoreAndTheUsersRecordsAndShowsTheResult()
	{
		OpenScene();
		Click("button_vsCom");
		ChooseSecondTeam("homeTeamUI");
		GameSetting.UpdateSetting(SettingType.PlayOptionAutoDefense, true);
		GameSetting.UpdateSetting(SettingType.Ingame_Speed_3X, true);
		Click("button_Play");
		Assert.True(RunUntil(() => AppScene.sceneType == SceneType.GamePlayScene && Match.Instance.gameMgr != null));
		Assert.Equal(9, Match.Instance.gameInfo.inning);									// the play type's start (PlayTypeSetting)
		SinglePlayTests.PlayToTheEnd();												// the quick match's one inning (the 9th), and extra ones while tied
		GameSetting.UpdateSetting(SettingType.PlayOptionAutoDefense, false);
		GameSetting.UpdateSetting(SettingType.Ingame_Speed_3X, false);
		Match.GameResult result = quickMatchMgr.matchDataMgr.gameResult;
		Assert.True(RunUntil(() => AppScene.sceneType == SceneType.QuickMatchScene && Got(game, "R_QUICKMATCH_AI_MATCH_END"), 30f));

		BinaryReader end = new BinaryReader(new MemoryStream(game.received.Last(r => r.name == "R_QUICKMATCH_AI_MATCH_END").body));
		end.ReadBytes(4);																// 0, the innings (1), the user, the user's side
		Assert.Equal(201802, end.ReadInt32());
		end.ReadByte();
		Assert.Equal(201801, end.ReadInt32());
		Assert.Equal((result.homeScore, result.awayScore), (end.ReadInt16(), end.ReadInt16()));
		end.ReadBytes(1 + 12);															// won / lost / drawn, the three pitchers' decisions
		Assert.Equal(result.awayTeamRecord.batterRecords.Count, end.ReadByte());			// the user's (away) batters, 18 records each
		Assert.True(result.awayTeamRecord.batterRecords.Count >= 9);
		Assert.Equal(result.awayScore.ToString(), Text("QuickMatchResultUI(Clone)/txtAwayScore"));
		Assert.Equal(result.homeScore.ToString(), Text("QuickMatchResultUI(Clone)/txtHomeScore"));
	}
}
