namespace MyClub
{
	//-- Desc : one line of a club's versus match history
	public class VersusRecentRecord
	{
		public VersusRecentTeam teamInfo { get; private set; }

		public double dateTime { get { return teamInfo == null ? 0 : teamInfo.dateTime; } }

		public void SetTeamInfo(VersusRecentTeam team)
		{
			teamInfo = team;
		}
	}
}
