using System;
using System.IO;
using System.Linq;
using Match;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using static TestApp;

// A SinglePlay match from GamePlayScene: the user's team (201802) against the AI's (201801), played through the buttons
// the module UIs' .prefab files wire
public partial class SinglePlayTests
{
	static GameManager gameMgr { get { return Instance.gameMgr; } }
	static GameInfo gameInfo { get { return Instance.gameInfo; } }
	static GameStateType state { get { return null == gameMgr ? GameStateType.None : gameMgr.GetGameState(); } }

	//-- the user's team at bat first (away) or in the field first (home), the match of endInning innings
	static void Play(FieldType myField, int endInning = 9)
	{
		Host.Reset();
		AppConfig.Setting();													// the tables the teams are built from, as GamePlayScene loads them
		AppString.Initialize();
		AppData.Initialize();
		MainUI.SettingUI();
		DataCenter.Inst.Initialize();											// as the login leaves it: a new recording
		UnityEngine.Random.InitState(7);
		DataManager data = new DataManager(GameMode.Editor);
		data.setInfo.stadiumTID = 200001;										// the KBO stadium, as the scene's test data
		data.setInfo.endInning = endInning;
		TeamFactory.BuildQuickMatchTeam(data, 201802, myField, 201802, 0, null, 0, 0, true);
		TeamFactory.BuildQuickMatchTeam(data, 201801, FieldType.Away == myField ? FieldType.Home : FieldType.Away, 201801, 0, null, 0, 0, false);
		data.SetModuleType(PlayModuleType.SinglePlay);
		GameData.OnMatchMode(data, GameMode.Editor);
		UnityEngine.Object.DontDestroyOnLoad(new GameObject("g_AppManager", typeof(g_AppManager)));
		SceneManager.LoadScene("GamePlayScene");
	}

	static bool RunUntil(Func<bool> done, int frames = 6000)
	{
		for (int i = 0; i < frames && !done(); i++)
			Host.RunFrames(1);
		return done();
	}

	static Button Active(string path)
	{
		return UnityEngine.Object.FindObjectsOfType<Button>().SingleOrDefault(b => b.isActiveAndEnabled && PathOf(b.transform).EndsWith("/" + path));
	}

	//-- the course (PitchCourse, 3x3 over the zone) whose cell holds the point, and whether the point is in the zone
	internal static int CourseOf(Vector2 p)
	{
		Rect zone = MatchUtility.strikeZoneSize;
		int col = Mathf.Clamp((int)((p.x - zone.xMin) / (zone.width / 3f)), 0, 2);
		int row = Mathf.Clamp(2 - (int)((p.y - zone.yMin) / (zone.height / 3f)), 0, 2);
		return row * 3 + col;
	}

	static bool InZone(Vector2 p) { return MatchUtility.strikeZoneSize.Contains(p); }

	//-- the user's batter gets ready: the AI's pitch is chosen and thrown
	static void BatterReady()
	{
		Assert.True(RunUntil(() => state == GameStateType.Ready2Hit && Active("BatterUI(Clone)/button_Ready") != null));
		Click("BatterUI(Clone)/button_Ready", frames: 1);
		Assert.True(RunUntil(() => state == GameStateType.Throw));
	}

	//-- the user's team takes each pitch at bat and pitches at each course in turn, until the match is over (GameExit, or the
	//   scene is left); the pitches
	internal static int PlayToTheEnd(int frames = 150000)
	{
		int pitches = 0;
		Assert.True(RunUntil(() => gameMgr != null));
		for (int frame = 0; frame < frames && gameMgr != null && state != GameStateType.GameExit; frame++)
		{
			Host.RunFrames(1);
			if (state != GameStateType.Ready2Hit) continue;
			if (Active("PitcherUI(Clone)/uiPitchPoint/button_Pitch") != null)
			{
				Click("PitcherUI(Clone)/uiPitchPoint/button_Course" + pitches % 9, frames: 1);
				Click("PitcherUI(Clone)/uiPitchPoint/button_Pitch", frames: 1);
				pitches++;
			}
			else if (Active("BatterUI(Clone)/button_Ready") != null)
			{
				Click("BatterUI(Clone)/button_Ready", frames: 1);
				pitches++;
			}
		}
		return pitches;
	}

	//-- PlayToTheEnd with the user's auto defense and triple speed on (the fielders throw by themselves, a third of the frames),
	//   both off again after
	internal static int PlayToTheEndWithAutoDefenseAtTripleSpeed(int frames = 150000)
	{
		GameSetting.UpdateSetting(SettingType.PlayOptionAutoDefense, true);
		GameSetting.UpdateSetting(SettingType.Ingame_Speed_3X, true);
		int pitches = PlayToTheEnd(frames);
		GameSetting.UpdateSetting(SettingType.PlayOptionAutoDefense, false);
		GameSetting.UpdateSetting(SettingType.Ingame_Speed_3X, false);
		return pitches;
	}

	[Fact]
	public void TheUsersSwingAtTheCourseOfThePitchMakesContactAndTheBallIsInPlay()
	{
		Play(FieldType.Away);
		for (int pitch = 0; pitch < 8 && (pitch == 0 || !gameInfo.isHit); pitch++)
		{
			BatterReady();
			Click("BatterUI(Clone)/uiPitchPoint/button_Course" + CourseOf(gameInfo.pitchPos), frames: 1);
			Assert.True(RunUntil(() => state != GameStateType.Throw || gameMgr.ballMgr.pitchRatio >= 0.6f));
			Click("BatterUI(Clone)/button_Swing", frames: 1);
			Assert.True(gameInfo.isSwing);
			RunUntil(() => state != GameStateType.Throw);
		}
		Assert.True(gameInfo.isHit);
		Assert.True(RunUntil(() => state == GameStateType.Hit || state == GameStateType.Control || state == GameStateType.ThrowEnd || state == GameStateType.TurnEnd));
	}

	[Fact]
	public void ASwingWhoseBatComesRoundAfterTheBallHasPassedMissesAndThePitchEnds()
	{
		Play(FieldType.Away);
		BatterReady();
		Click("BatterUI(Clone)/uiPitchPoint/button_Course" + CourseOf(gameInfo.pitchPos), frames: 1);
		float motion = Singleton<GameGlobal>.Inst.hitMotionTime / gameInfo.ballSpeed;		// the pitch's run while the bat comes round
		Assert.True(RunUntil(() => state != GameStateType.Throw || gameMgr.ballMgr.pitchRatio + motion > 1f));
		Assert.Equal(GameStateType.Throw, state);
		Click("BatterUI(Clone)/button_Swing", frames: 1);
		Assert.True(gameInfo.isSwing && !gameInfo.isHit);
		Assert.True(RunUntil(() => state == GameStateType.ThrowEnd));
	}

	[Fact]
	public void APitchTheUserTakesOutsideTheZoneIsABallAndInsideItAStrike()
	{
		Play(FieldType.Away);
		UnityEngine.Random.InitState(2);										// a first half-inning whose pitches miss the zone too
		bool ball = false, strike = false;
		for (int pitch = 0; pitch < 40 && !(ball && strike); pitch++)
		{
			BatterReady();
			int balls = gameInfo.ballCount, strikes = gameInfo.strikeCount;
			Assert.True(RunUntil(() => state == GameStateType.ThrowEnd));
			Vector2 at = gameMgr.ballMgr.splineZeroPos;								// where the pitch crossed the plate
			if (gameInfo.isHitByPitch || gameInfo.wildPitch || balls == 3 || strikes == 2)
				continue;		// the at-bat ends, or a runner may take a base
			Assert.False(gameInfo.isSwing);
			if (InZone(at)) { Assert.Equal((balls, strikes + 1), (gameInfo.ballCount, gameInfo.strikeCount)); strike = true; }
			else { Assert.Equal((balls + 1, strikes), (gameInfo.ballCount, gameInfo.strikeCount)); ball = true; }
		}
		Assert.True(ball);
	}

	[Fact]
	public void TheUsersIntentionalWalkPutsTheBatterOnFirstWhoseRunnerThePitcherThenHolds()
	{
		Play(FieldType.Home);
		Assert.True(RunUntil(() => state == GameStateType.Ready2Hit && Active("PitcherUI(Clone)/uiPitchPoint/button_IBB") != null));
		Assert.Null(Active("PitcherUI(Clone)/button_Hold0"));					// no runner to hold
		Player batter = gameMgr.attackTeam.curBatter;
		Click("PitcherUI(Clone)/uiPitchPoint/button_IBB", frames: 1);
		Assert.True(RunUntil(() => Instance.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_1B) == batter));
		Assert.True(RunUntil(() => state == GameStateType.Ready2Hit && Active("PitcherUI(Clone)/button_Hold0") != null));
		Assert.Null(Active("PitcherUI(Clone)/button_Hold1"));
		Click("PitcherUI(Clone)/button_Hold0", frames: 1);
		Assert.Equal(BaseType.Base_1, gameInfo.holdBase);						// the throw to first (Hold; Control on the AI's runner stealing)
		Assert.NotEqual(GameStateType.Ready2Hit, state);
	}

	[Fact]
	public void TheUsersDefenseShiftTakesTheFormationAndShowsIt()
	{
		Play(FieldType.Home);
		Assert.True(RunUntil(() => state == GameStateType.Ready2Hit && Active("PitcherUI(Clone)/uiPitchPoint/button_Formation2") != null));
		Assert.Equal("1", Text("PitcherUI(Clone)/text_Formation"));				// the normal one, chosen by itself
		Click("PitcherUI(Clone)/uiPitchPoint/button_Formation2", frames: 1);
		Assert.Equal(2, gameMgr.defenseTeam.defenseForm.formationTID);
		Assert.Equal("2", Text("PitcherUI(Clone)/text_Formation"));
	}

	[Fact]
	public void TheAIsFailedReleaseIsACarelessPitchOnlyByItsChance()
	{
		Play(FieldType.Away);													// the AI's team in the field
		BatterReady();
		gameMgr.gameInfo.pitchPos = new Vector2(0f, 0.1f);						// low: the wild pitch's weight counts too
		CarelessPitchType[] results = Enumerable.Range(0, 200).Select(i => gameMgr.aiPlayerFunc.CalcCarelessPitch()).ToArray();
		Assert.Contains(CarelessPitchType.Max, results);						// mostly none: the tables' weights are percents
		Assert.Contains(results, r => r != CarelessPitchType.Max);
	}

	[Fact]
	public void TheAIsStarterTiredPastHisPitchLimitIsRelievedAtTheNextBatterByTheTeamsFirstReliever()
	{
		Play(FieldType.Away);													// the AI's team (201801, built from the Quick Match table) in the field
		BatterReady();
		Team ai = gameMgr.defenseTeam;
		Player starter = ai.pitcher;
		Assert.Equal(20180101, starter.cardTID);								// its starter slot (0)
		for (int pitch = 0; pitch < 100; pitch++)								// a long game's pitches: past his pitch limit (80), tired
			starter.IncPitchCount();
		for (int pitch = 0; pitch < 10 && ai.pitcher == starter; pitch++)		// the user's batter takes the pitches until the next one comes up
		{
			RunUntil(() => state != GameStateType.Throw);
			BatterReady();
		}
		Assert.Equal(20180106, ai.pitcher.cardTID);								// the first reliever (slot 5)
		Assert.Same(ai.pitchers[5], ai.pitcher);
	}

	[Fact]
	public void AGameTheUserPlaysToItsEndLeavesAReplayOfItsPitchesThatLoadReadsBack()
	{
		GameSetting.UpdateSetting(SettingType.PlayOptionAutoDefense, true);		// the fielders throw by themselves
		GameSetting.UpdateSetting(SettingType.PlayOptionAutoRunning, true);
		GameSetting.UpdateSetting(SettingType.Ingame_Speed_3X, true);
		Play(FieldType.Home, 1);
		string[] before = DataCenter.Inst.replayMgr.dicReplay.Keys.ToArray();
		int pitches = PlayToTheEnd();
		GameSetting.UpdateSetting(SettingType.PlayOptionAutoDefense, false);
		GameSetting.UpdateSetting(SettingType.PlayOptionAutoRunning, false);
		GameSetting.UpdateSetting(SettingType.Ingame_Speed_3X, false);
		Assert.Equal(GameStateType.GameExit, state);

		// the replay saved at GameEnd, read back by a new manager's Load: a clip for each pitch, the user's pitches at their courses
		string saved = DataCenter.Inst.replayMgr.dicReplay.Keys.Except(before).Single();
		DataCenter.ReplayData replay = new DataCenter.ReplayManager().GetData(saved);
		Assert.Equal(pitches, replay.clips.Count);
		Assert.All(replay.clips, c => Assert.True(c.pitcher.pitchTID > 0 && c.pitcher.TID > 0 && c.batter.TID > 0));
		Assert.Equal(pitches - 1, replay.clips.Last().order);
		string file = Directory.GetFiles(Path.Combine(Application.dataPath, "[ExportFiles]", "[Replay]"), saved, SearchOption.AllDirectories).Single();
		Directory.Delete(Path.GetDirectoryName(file), true);
	}

	//-- the substitution screen's row (in the list under root) of the player
	static Button Row(string root, int cardTID)
	{
		return UnityEngine.Object.FindObjectsOfType<Button>().Single(b => b.isActiveAndEnabled && PathOf(b.transform).Contains(root + "/") && b.GetComponentInChildren<Text>().text.EndsWith("_" + cardTID));
	}

	[Fact]
	public void TheUserCallsTimeAtBatAndABenchBatterPinchHitsForTheBatter()
	{
		Play(FieldType.Away);
		Assert.True(RunUntil(() => state == GameStateType.Ready2Hit && Active("BatterUI(Clone)/button_ChangePlayer") != null));
		Team mine = gameMgr.attackTeam;
		int batter = mine.curBatter.cardTID;
		Click("BatterUI(Clone)/button_ChangePlayer", frames: 1);
		Assert.Equal(GameStateType.Pause, state);
		MatchPlayerChangeUI screen = UnityEngine.Object.FindObjectOfType<MatchPlayerChangeUI>();
		Assert.True(screen.isActive);

		// the batter picked twice: Change refuses (no position change at bat), the OK sends nothing and the screen stays
		Click(Row("go_MainRoot", batter), 1);
		Click(Row("go_MainRoot", batter), 1);
		Click("PlayerChangeUI(Clone)/button_Ok", frames: 1);
		Assert.True(screen.isActive && state == GameStateType.Pause && mine.curBatter.cardTID == batter);

		// the batter out, a bench batter (20180220, no position: "-") in: he bats next
		Assert.Equal("- PLAYER_20180220", Row("go_SubRoot", 20180220).GetComponentInChildren<Text>().text);
		Click(Row("go_MainRoot", batter), 1);
		Click(Row("go_SubRoot", 20180220), 1);
		Click("PlayerChangeUI(Clone)/button_Ok", frames: 1);
		Assert.False(screen.isActive);
		Assert.Equal(GameStateType.ChangePlayer, state);
		Assert.True(RunUntil(() => state == GameStateType.Ready2Hit));
		Assert.Equal(20180220, mine.curBatter.cardTID);
	}
}
