namespace Match
{
	//-- Desc : the runs of a team in one inning as the protocol carries them
	public class xInningScore
	{
		public int inning;
		public int score;

		public xInningScore(int inning, int score)
		{
			this.inning = inning;
			this.score = score;
		}
	}
}
