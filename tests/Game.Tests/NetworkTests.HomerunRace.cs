using Match;
using Xunit;
using static TestApp;

// The home-run race from the challenge lobby: the AI pitches to the user's batter, whose swing at the pitch sends the ball out,
// and the module's reset brings the next pitch
public partial class NetworkTests
{
	[Fact]
	public void TheHomeRunRacesPitchesAreSwungAtAndEachSwingBringsTheNextPitch()
	{
		EnterChallengeLobby();
		Click("HomerunRace", frames: 0);
		Assert.True(InMatch(PlayModuleType.SingleDailyHomerunRace), Log());
		GameManager gameMgr = Instance.gameMgr;
		float farthest = 0f;
		for (int pitch = 0; pitch < 15 && farthest < 10f; pitch++)
		{
			Assert.True(RunUntil(() => gameMgr.GetGameState() == GameStateType.Ready2Hit), Log());
			Click("BatterUI(Clone)/button_Ready", frames: 0);
			Assert.True(RunUntil(() => gameMgr.GetGameState() == GameStateType.Throw), Log());
			Click("BatterUI(Clone)/uiPitchPoint/button_Course" + SinglePlayTests.CourseOf(Instance.gameInfo.pitchPos), frames: 1);
			Assert.True(RunUntil(() => gameMgr.ballMgr.pitchRatio >= 0.6f));
			Click("BatterUI(Clone)/button_Swing", frames: 0);
			Assert.True(Instance.gameInfo.isSwing);
			Assert.True(RunUntil(() =>
			{
				if (gameMgr.GetGameState() == GameStateType.Hit)
					farthest = UnityEngine.Mathf.Max(farthest, gameMgr.ballMgr.ballObject.transform.position.z);
				return gameMgr.GetGameState() == GameStateType.Ready2Hit;					// the module's reset: the next pitch
			}), Log());
		}
		Assert.True(farthest > 10f);																// a batted ball flew out to the field
	}
}
