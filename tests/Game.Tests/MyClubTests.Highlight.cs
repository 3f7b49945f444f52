using System.Linq;
using Match;
using UnityEngine.StandIn;
using Xunit;
using static TestApp;

// A placement match of the club's highlight versus: the simulator carries the match to its key at-bats, the field plays them
public partial class MyClubTests
{
	[Fact]
	public void AHighlightMatchEndsWithTheSimulatedAndThePlayedRunsInOneScore()
	{
		MyClubScene scene = CreateClub();
		Singleton<UserInfo>.Inst.account.accountID = 10001;										// as the login's E_LOAD_GAMEINFO leaves it
		UnityEngine.Random.InitState(7);																	// a match where both score
		Click("btn_Versus");
		Assert.True(RunUntil(() => server.received.Count(r => r.name == "R_VERSUS_LOBBY_INFO") == 2, 10f));
		Click("btn_HighlightJoin");
		Click("btn_Start");
		Assert.True(RunUntil(() => null != Instance.gameMgr && !Instance.isLoading && Instance.gameMgr.gameModule != null, 30f));
		GameManager gm = Instance.gameMgr;
		Assert.Equal(PlayModuleType.SingleHighlight, gm.curModuleType);

		int played = 0, simulated = 0, score = 0, fieldTurns = 0;
		GameStateType last = GameStateType.None;
		for (int frame = 0; frame < 20000 && gm.GetGameState() != GameStateType.GameEnd && Host.exceptions.Count == 0; frame++)
		{
			Host.RunFrames(1);
			GameStateType state = gm.GetGameState();
			int now = gm.gameInfo.awayScore + gm.gameInfo.homeScore;
			if (state == GameStateType.Score) played += now - score;									// the field's runs (OnEnterScore)
			else simulated += now - score;
			if (state == GameStateType.Hit && last != GameStateType.Hit) ++fieldTurns;
			score = now;
			last = state;
		}
		Assert.Empty(Host.exceptions);
		Assert.Equal(GameStateType.GameEnd, gm.GetGameState());
		Assert.True(simulated > 0 && played > 0);
		int Recorded(Team team) => team.batters.Where(b => b != null && b.recorder != null).Sum(b => b.recorder.GetRecord(BatterRecord.Type.Runs));
		Assert.Equal(gm.gameInfo.awayScore, Recorded(gm.awayTeam));
		Assert.Equal(gm.gameInfo.homeScore, Recorded(gm.homeTeam));
	}
}
