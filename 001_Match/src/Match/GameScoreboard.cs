namespace Match
{
	//-- Desc : the match score board: runs of each half inning, totals and the hits/balls/errors of both teams
	public class GameScoreboard
	{
		//-- Desc : hits, walks and errors of one team (the H/B/E columns of the board)
		public class TeamScore
		{
			public int hits { get; private set; }
			public int balls { get; private set; }
			public int errors { get; private set; }

			public void SetHits(int value) { hits = value; }
			public void SetBalls(int value) { balls = value; }
			public void SetErrors(int value) { errors = value; }
			public void Reset() { hits = 0; balls = 0; errors = 0; }
		}

		private int[,] inningScores = new int[0, (int)InningType.Max];	//!< [inning - 1, half] runs

		public int inning { get; private set; }
		public InningType inningType { get; private set; }
		public int maxInning { get; private set; }
		public int awayScore { get { return SumScore(InningType.Top); } }		//!< the away team bats in the top half
		public int homeScore { get { return SumScore(InningType.Bottom); } }
		public TeamScore awayRecord { get; private set; }
		public TeamScore homeRecord { get; private set; }

		public GameScoreboard()
		{
			awayRecord = new TeamScore();
			homeRecord = new TeamScore();
			Reset(1, 12);
		}

		public void Reset(int startInning, int limitInning)
		{
			maxInning = limitInning;
			inningScores = new int[limitInning, (int)InningType.Max];
			inning = startInning;
			inningType = InningType.Top;
			awayRecord.Reset();
			homeRecord.Reset();
		}

		public void SetInning(int value) { inning = value; }
		public void SetInningType(InningType type) { inningType = type; }

		//-- Desc : top → bottom of the same inning, bottom → top of the next
		public void ChangeInning()
		{
			if (inningType == InningType.Top)
			{
				inningType = InningType.Bottom;
			}
			else
			{
				inningType = InningType.Top;
				++inning;
			}
		}

		//-- Desc : runs scored in the current inning by the side batting in half type
		public void AddScore(int score, InningType type)
		{
			SetInningScore(inning, type, GetInningScore(inning, type) + score);
		}

		public void SetInningScore(int inningNo, InningType type, int score)
		{
			if (inningNo < 1 || type >= InningType.Max) return;
			if (inningNo > inningScores.GetLength(0)) Grow(inningNo);
			inningScores[inningNo - 1, (int)type] = score;
		}

		public int GetInningScore(int inningNo, InningType type)
		{
			if (inningNo < 1 || inningNo > inningScores.GetLength(0) || type >= InningType.Max) return 0;
			return inningScores[inningNo - 1, (int)type];
		}

		private int SumScore(InningType type)
		{
			int sum = 0;
			for (int i = 0; i < inningScores.GetLength(0); ++i) sum += inningScores[i, (int)type];
			return sum;
		}

		//-- Desc : extra innings past the limit keep their runs
		private void Grow(int inningCount)
		{
			int[,] grown = new int[inningCount, (int)InningType.Max];
			for (int i = 0; i < inningScores.GetLength(0); ++i)
				for (int t = 0; t < (int)InningType.Max; ++t) grown[i, t] = inningScores[i, t];
			inningScores = grown;
		}
	}
}
