extern alias StandIn;

using System;
using System.Linq;
using Match;
using Net;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using GameServer = StandIn::GameServerStandIn.GameServer;
using static TestApp;

// The challenge mode against the game-server stand-in: its lobby from TBL/ChallengeContent and the lobby reply, the daily
// tie-break to the match and back through the game's end path to its result, the home-run race
public partial class NetworkTests
{
	//-- the README's guest login, then the main menu's challenge button
	void EnterChallengeLobby()
	{
		Host.Reset();
		TestApp.NewSingleton<AppScene>();
		UnityEngine.Application.persistentDataPath = System.IO.Path.Combine(replies, "persistent");
		server = new GameServer(0, replies);
		server.log = line => serverLog.Enqueue(line);
		server.Start();
		UnityEngine.Object.DontDestroyOnLoad(new UnityEngine.GameObject("g_AppManager", typeof(g_AppManager)));
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoginScene");
		Host.RunFrames(60);
		UseServer(server.port);
		LoginScene login = UnityEngine.Object.FindObjectOfType<LoginScene>();
		login.sceneUI.OnClickGuest();
		MessageBoxUI.main.OnOk();
		Assert.True(RunUntil(() => login.isLoadComplete), Log());
		login.sceneUI.OnClickTouch();
		Assert.True(RunUntil(() => UnityEngine.Object.FindObjectsOfType<Button>().Any(b => b.name == "btn_Challenge")), Log());
		Click("btn_Challenge", frames: 0);
		Assert.True(RunUntil(() => Text("weeklyUI/text_PlayCount") == "4"), Log());				// 5 plays, 1 used (the reply)
	}

	//-- the game scene with the match data of the mode's module (the match engine plays it: its own tests)
	bool InMatch(PlayModuleType module)
	{
		return RunUntil(() => AppScene.sceneType == SceneType.GamePlayScene && Instance.gameMgr != null) && Instance.dataMgr.moduleType == module;
	}

	[Fact]
	public void TheChallengeLobbyShowsItsContentsAndTheDailyTieBreakPlaysToItsResult()
	{
		EnterChallengeLobby();
		Assert.Equal(Manage.Utility.GetString(970302), Text("weeklyUI/text_Title"));				// weekly content 2
		Assert.Equal(Manage.Utility.GetString(970301), Text("TieBreakDaily/text_Title"));			// daily content 1

		Click("TieBreakDaily", frames: 0);
		Assert.True(RunUntil(() => server.received.Any(r => r.protocol == (int)PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER && BitConverter.ToInt32(r.body, 0) == 1)), Log());
		Assert.True(RunUntil(() => UnityEngine.Object.FindObjectOfType<ChallengeTieBreakCommonUI>() != null), Log());
		Click("button_Recommend", frames: 0);
		Click("button_Difficults1", frames: 0);
		Click("button_Start", frames: 0);
		Assert.True(InMatch(PlayModuleType.SingleDailyExInning), Log());

		SinglePlayTests.PlayToTheEndWithAutoDefenseAtTripleSpeed();										// the tie-break's inning, played by the user
		Assert.True(RunUntil(() => Text("ChallengeTieBreakDailyMatchResultSceneUI(Clone)/label_Total") == "200"), Log());	// the reply's points
		Assert.Contains(server.received, r => r.protocol == (int)PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_DAILY_INGAME_END);
		Click("button_Ok", frames: 0);																			// the match result, then the reward
		Click("button_Ok", frames: 0);
		Assert.True(RunUntil(() => Text("TieBreakDaily/text_Title") != null), Log());
	}

	[Fact]
	public void TheHomeRunRaceStartsWithItsModuleForAUserWithoutAClub()
	{
		EnterChallengeLobby();
		Click("HomerunRace", frames: 0);
		Assert.True(InMatch(PlayModuleType.SingleDailyHomerunRace), Log());
		Assert.NotEmpty(Instance.awayTeam.teamInfo.players);								// the recommended line-up of the daily tie-break
	}
}
