using System;
using System.Collections.Generic;
using System.IO;
using LeagueSeason;
using Match;
using Microsoft.Data.Sqlite;
using UnityEngine.StandIn;
using Xunit;

// The local database: opened at the start, it keeps the records of the user's players after a My Club season match
public class LocalDataBaseTests
{
	[Fact]
	public void AMyClubSeasonMatchLeavesTheUsersPlayersRecordsInTheDatabase()
	{
		Host.Reset();
		AppData.Initialize();														// opens the database and makes its table
		TestApp.NewSingleton<MyClubManager>();
		Singleton<MyClubManager>.Inst.Initialize();
		MyClub.Season season = Singleton<MyClubManager>.Inst.season;
		ScheduleManager schedule = season.scheduleMgr;
		int user = 9001, cardUID = new Random().Next(1, int.MaxValue - 1);
		schedule.Start(user, 1);
		schedule.Reset(SeriesType.PennantRace, 1);

		// the round the pennant race plays, the user's match in it (the season's schedule maker comes with the My Club flow)
		MatchPlaying playing = new MatchPlaying(1);
		typeof(PennantRace).GetProperty("matchPlaying").SetValue(schedule.pennantRace, playing);
		playing.ApplyNextRound(1, new List<MatchInfo> { new MatchInfo(1, 1, user, 9002, true, 0, 0) });

		// the match as it ended in the season's match data
		DataManager match = schedule.matchDataMgr;
		match.setInfo.gameNo = 101;
		match.teamMgr.AddTeam(new TeamInfo { userCode = 1, fieldType = FieldType.Away, teamTID = user, myTeam = true });
		match.teamMgr.AddTeam(new TeamInfo { userCode = 2, fieldType = FieldType.Home, teamTID = 9002 });
		match.gameResult.gameScore = new GameScoreboard();
		match.gameResult.awayTeamRecord = new TeamRecord(1, user, true);
		match.gameResult.homeTeamRecord = new TeamRecord(2, 9002, false);
		BatterRecord batter = match.gameResult.awayTeamRecord.MakeBatterRecord(cardUID, 20180101, user);
		batter[0] = 4;
		batter[(int)BatterRecord.Type.Homerun] = 2;
		match.gameResult.awayTeamRecord.MakePitcherRecord(cardUID + 1, 20180102, user)[0] = 27;
		match.gameResult.homeTeamRecord.MakeBatterRecord(cardUID + 2, 20180103, 9002)[0] = 3;

		season.OnMatchState(MatchState.Finish);										// what GamePlayScene.OnGameEnd does for it

		using SqliteConnection db = new SqliteConnection("Data Source=" + Path.Combine(UnityEngine.Application.dataPath, "KBO3_LocaL_DataBase.s3db"));
		db.Open();
		SqliteCommand select = db.CreateCommand();
		select.CommandText = "SELECT CardUID, CardTID, Rec01, Rec07 FROM GameRecord WHERE GameMode = 2 AND GameSubMode = 11 AND CardUID >= $uid AND CardUID <= $uid + 2 ORDER BY CardUID";
		select.Parameters.AddWithValue("$uid", cardUID);
		List<string> rows = new List<string>();
		using (SqliteDataReader reader = select.ExecuteReader())
			while (reader.Read())
				rows.Add(string.Join(",", reader.GetInt64(0) - cardUID, reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3)));
		Assert.Equal(new[] { "0,20180101,4,2", "1,20180102,27,0" }, rows);		// the user's batter and pitcher, not the other team's
	}
}
