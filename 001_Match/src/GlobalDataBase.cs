/*
 * Writes SQL to the local database through the Lorrotix DB manager. Each method gets a writer from
 * ReadyCommand, selects the database with UseDB, builds the statement line by line and runs it
 * with ExecuteEx. One method creates the GameRecord table, and another adds a season game's player
 * records to it with an update and then an insert for each player. Read results arrive through
 * OnReadDataBase, which only logs the key.
 */
using UnityEngine;
using System.Collections.Generic;

using Lorrotix.DB;

public class GlobalDataBase : Singleton<GlobalDataBase>
{
	private Lorrotix.DB.DataBaseManager dbMgr { get { return Lorrotix.DB.DataBaseManager.Inst; } }

	/// <summary>
	/// Casts the numeric key to DATABASE_KEY and logs it; no data is read from the reader.
	/// </summary>
	public void OnReadDataBase( int key, Lorrotix.DB.DataBaseReader reader)
	{
		DATABASE_KEY _gameKey = (DATABASE_KEY)key;
		
		Debug.LogFormat("[ DATABASE ] Read DataBase >> {0} !!", key.ToString() );
		Debug.LogWarning("##DataBase Read : " + key.ToString() );
	}

	public void OnExec_CREATE_GAMERECORD()
	{
		Lorrotix.DB.DataBaseWriter dbWrite = dbMgr.ReadyCommand( 10001 );
		dbMgr.UseDB( "KBO3_LocaL_DataBase" );

		// IF NOT EXISTS lets this run on every start without failing once the table is there.
		dbWrite.Line( "CREATE TABLE IF NOT EXISTS GameRecord (" );
		dbWrite.Line( "GameIndex BIGINT NOT NULL, ");
		dbWrite.Line( "GameMode TINYINT NOT NULL, ");
		dbWrite.Line( "GameSubMode TINYINT NOT NULL, ");
		dbWrite.Line( "CardUID INT NOT NULL, ");
		dbWrite.Line( "CardTID INT NOT NULL, ");
		dbWrite.Line( "Rec01 INT DEFAULT 0, " );
		dbWrite.Line( "Rec02 INT DEFAULT 0, " );
		dbWrite.Line( "Rec03 INT DEFAULT 0, " );
		dbWrite.Line( "Rec04 INT DEFAULT 0, " );
		dbWrite.Line( "Rec05 INT DEFAULT 0, " );
		dbWrite.Line( "Rec06 INT DEFAULT 0, " );
		dbWrite.Line( "Rec07 INT DEFAULT 0, " );
		dbWrite.Line( "Rec08 INT DEFAULT 0, " );
		dbWrite.Line( "Rec09 INT DEFAULT 0, " );
		dbWrite.Line( "Rec10 INT DEFAULT 0, " );
		dbWrite.Line( "Rec11 INT DEFAULT 0, " );
		dbWrite.Line( "Rec12 INT DEFAULT 0, " );
		dbWrite.Line( "Rec13 INT DEFAULT 0, " );
		dbWrite.Line( "Rec14 INT DEFAULT 0, " );
		dbWrite.Line( "Rec15 INT DEFAULT 0, " );
		dbWrite.Line( "Rec16 INT DEFAULT 0, " );
		dbWrite.Line( "Rec17 INT DEFAULT 0, " );
		dbWrite.Line( "Rec18 INT DEFAULT 0, " );
		// One row per account, game mode, sub mode and card; Rec01 to Rec18 hold totals that start
		// at 0 and grow with each update.
		dbWrite.Line( "CONSTRAINT PK_GameRecord PRIMARY KEY (GameIndex, GameMode, GameSubMode, CardUID) )" );

		dbMgr.ExecuteEx(true);
	}

	public void OnExec_UPDATE_GAMERECORD()
	{
	}

	public void OnExec_UPDATE_MYCLUB_SEASON_RECORD(int league)
	{
		// 첫경기 실행 이후 불려야 합니다.
		// ScheduleManager->pennantRace->matchPlaying-> GatherPlayerRecords
		LeagueSeason.ScheduleManager scheduleMgr 
			= Singleton<MyClubManager>.Inst.season.scheduleMgr;
		
		// accountID fills the GameIndex column, so rows are kept per account rather than per game.
		int accountID = Singleton<UserInfo>.Inst.accountID;
		int gameMode = 2; // MYCLUB
		int gameSubMode = 11;

		List<BatterRecord> batters = null;
		List<PitcherRecord> pitchers = null;

		LeagueSeason.MatchPlaying matchPlaying = scheduleMgr.pennantRace.matchPlaying;

		// Records for the given league are gathered into the two lists from the match being
		// played.
		if ( matchPlaying.GatherPlayerRecords( out batters, out pitchers, league ) == false )
		{
			Debug.LogError("[ MyClub::Season ] User's player record isn't gather!");
		}

		// 둘다 카운트 0이면 할게 없다.
		if( batters.Count == 0 && pitchers.Count == 0 )
			return;

		Lorrotix.DB.DataBaseWriter dbWr = dbMgr.ReadyCommand( 10002 );
		dbMgr.UseDB( "KBO3_LocaL_DataBase" );

		// 투수

		foreach (PitcherRecord pitcher in pitchers)
		{
			// Reset empties the writer so each statement starts from nothing.
			dbWr.Reset();
			dbWr.Line( "UPDATE OR IGNORE GameRecord SET " );
			// recIndex 0 to 17 become Rec01 to Rec18 through the d2 format; e.g. index 0 with
			// value 3 writes 'Rec01 = Rec01 + 3, '.
			for (int recIndex = 0; recIndex < 18; recIndex++)
				dbWr.Line("Rec{0:d2} = Rec{0:d2} + {1}, ", recIndex + 1, pitcher[recIndex]);
			// Each SET line ends in a comma and a space; Delete(2) runs before the WHERE line so
			// the clause does not end with them.
			dbWr.Delete(2);
			dbWr.Line(" WHERE GameIndex = {0} AND GameMode = {1} AND GameSubMode = {2} AND CardUID = {3}", accountID, gameMode, gameSubMode, pitcher.uniqueID);
			dbMgr.ExecuteEx(true);

			// The update and the insert together act as an upsert on the primary key. If a row
			// exists, the update adds this game to it and the insert is ignored. If no row exists,
			// the update touches nothing and the insert creates the row with this game's values.
			// In the reverse order, a new player's first game would be counted twice.
			dbWr.Reset();
			dbWr.Line("INSERT OR IGNORE INTO GameRecord( GameIndex, GameMode, GameSubMode, CardUID, CardTID" );
			dbWr.Line(", Rec01, Rec02, Rec03, Rec04, Rec05, Rec06, Rec07, Rec08, Rec09");
			dbWr.Line(", Rec10, Rec11, Rec12, Rec13, Rec14, Rec15, Rec16, Rec17, Rec18 )");
			dbWr.Line(" VALUES ( {0}, {1}, {2}, {3}, {4}", accountID, gameMode, gameSubMode, pitcher.uniqueID, pitcher.cardTID );
			for (int recIndex = 0; recIndex < 18; recIndex++)
				dbWr.Line(", {0}", pitcher[recIndex]);
			dbWr.Line(")");
			dbMgr.ExecuteEx(true);
		}
		
		// 타자
		foreach (BatterRecord batter in batters)
		{
			dbWr.Reset();
			dbWr.Line( "UPDATE OR IGNORE GameRecord SET " );
			for (int recIndex = 0; recIndex < 18; recIndex++)
				dbWr.Line("Rec{0:d2} = Rec{0:d2} + {1}, ", recIndex + 1, batter[recIndex]);
			dbWr.Delete(2);
			dbWr.Line(" WHERE GameIndex = {0} AND GameMode = {1} AND GameSubMode = {2} AND CardUID = {3}", accountID, gameMode, gameSubMode, batter.uniqueID);
			dbMgr.ExecuteEx(true);

			dbWr.Reset();
			dbWr.Line("INSERT OR IGNORE INTO GameRecord( GameIndex, GameMode, GameSubMode, CardUID, CardTID" );
			dbWr.Line(", Rec01, Rec02, Rec03, Rec04, Rec05, Rec06, Rec07, Rec08, Rec09");
			dbWr.Line(", Rec10, Rec11, Rec12, Rec13, Rec14, Rec15, Rec16, Rec17, Rec18 )");
			dbWr.Line(" VALUES ( {0}, {1}, {2}, {3}, {4}", accountID, gameMode, gameSubMode, batter.uniqueID, batter.cardTID );
			for (int recIndex = 0; recIndex < 18; recIndex++)
				dbWr.Line(", {0}", batter[recIndex]);
			dbWr.Line(")");
			dbMgr.ExecuteEx(true);
		}
	}
}
