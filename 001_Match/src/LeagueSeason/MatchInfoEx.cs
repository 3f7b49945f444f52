namespace LeagueSeason
{
	/// <summary>
	/// 서버가 보내는 포스트시즌 경기 결과 한 건.
	/// </summary>
	public class MatchInfoEx
	{
		public SeriesType seriesType { get; set; }
		public int roundNumber { get; set; }
		public int awayTeamID { get; set; }
		public int homeTeamID { get; set; }
		public int awayTeamScore { get; set; }
		public int homeTeamScore { get; set; }
		public int awayPitcherID { get; set; }
		public int homePitcherID { get; set; }
	}
}
