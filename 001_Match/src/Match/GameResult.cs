/*
 * Holds the outcome of a finished match: the score board, both team records, the situation list,
 * the play pattern and the pitcher decisions. GatherBy pulls these from a GameManager, taking the
 * records and pitcher ids from its recorder. CopyTo assigns every field to another result, and
 * Reset sets all of them to null or zero.
 */
namespace Match
{
	//-- Desc : the result of a finished match: score board, team records, pitcher decisions and situations
	public class GameResult
	{
		public const int Win = 1;		//!< result of a team (xTeamRecentRecord.state)
		public const int Lose = 2;
		public const int Draw = 3;

		public GameScoreboard gameScore { get; set; }
		public TeamRecord awayTeamRecord { get; set; }
		public TeamRecord homeTeamRecord { get; set; }
		public GameSituation gameSituation { get; set; }
		public UserPlayPattern userPlayPattern { get; set; }

		public int winPitcherTID { get; set; }
		public int losePitcherTID { get; set; }
		public int savePitcherTID { get; set; }
		public int awayStarterTID { get; set; }
		public int homeStarterTID { get; set; }

		/// <summary>
		/// winUserID and loseUserID return 0 unless the board and both team records are set.
		/// </summary>
		public bool isValid { get { return gameScore != null && awayTeamRecord != null && homeTeamRecord != null; } }

		public int awayScore { get { return gameScore == null ? 0 : gameScore.awayScore; } }
		public int homeScore { get { return gameScore == null ? 0 : gameScore.homeScore; } }
		/// <summary>
		/// Example: away 5 and home 3 give awayDeltaScore 2 and homeDeltaScore -2. A tie gives 0
		/// for both.
		/// </summary>
		public int awayDeltaScore { get { return awayScore - homeScore; } }		//!< > 0 : the away team won
		public int homeDeltaScore { get { return homeScore - awayScore; } }

		public int winUserID
		{
			get
			{
				// A tie and an incomplete result both return 0, so this value alone can't tell
				// them apart.
				if (!isValid || awayScore == homeScore) return 0;
				return awayScore > homeScore ? awayTeamRecord.userID : homeTeamRecord.userID;
			}
		}

		public int loseUserID
		{
			get
			{
				if (!isValid || awayScore == homeScore) return 0;
				return awayScore > homeScore ? homeTeamRecord.userID : awayTeamRecord.userID;
			}
		}

		public void Reset()
		{
			gameScore = null;
			awayTeamRecord = null;
			homeTeamRecord = null;
			gameSituation = null;
			userPlayPattern = null;
			winPitcherTID = losePitcherTID = savePitcherTID = 0;
			awayStarterTID = homeStarterTID = 0;
		}

		//-- Desc : takes the result from the match that just ended
		public void GatherBy(GameManager gm)
		{
			if (gm == null) return;
			gameScore = gm.gameInfo.gameScore;
			gameSituation = gm.gameSituation;
			userPlayPattern = gm.userPlayPattern;
			GameRecorder recorder = gm.gameRecorder;
			// Without a recorder, the team records and pitcher ids keep whatever values they held
			// before. Call Reset first if stale values must not survive.
			if (recorder != null)
			{
				awayTeamRecord = recorder.awayTeam.record;
				homeTeamRecord = recorder.homeTeam.record;
				winPitcherTID = recorder.winPitcherTID;
				losePitcherTID = recorder.losePitcherTID;
				savePitcherTID = recorder.savePitcherTID;
				awayStarterTID = recorder.awayStarterTID;
				homeStarterTID = recorder.homeStarterTID;
			}
		}

		public void CopyTo(GameResult dst)
		{
			if (dst == null) return;
			dst.gameScore = gameScore;
			dst.awayTeamRecord = awayTeamRecord;
			dst.homeTeamRecord = homeTeamRecord;
			dst.gameSituation = gameSituation;
			dst.userPlayPattern = userPlayPattern;
			dst.winPitcherTID = winPitcherTID;
			dst.losePitcherTID = losePitcherTID;
			dst.savePitcherTID = savePitcherTID;
			dst.awayStarterTID = awayStarterTID;
			dst.homeStarterTID = homeStarterTID;
		}
	}
}
