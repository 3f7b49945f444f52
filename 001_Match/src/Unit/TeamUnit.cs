namespace Unit
{
	/// <summary>
	/// 팀 유니트 : 팀 UI 가 보여줄 팀 정보.
	/// </summary>
	public class TeamUnit
	{
		public int	teamTID		{ get; private set; }	//!< 팀 TID.

		/// <summary>
		/// 팀 TID 로 만든다 (테이블에 없는 팀이면 null).
		/// </summary>
		public static TeamUnit Build(int teamTID)
		{
			if (null == TeamListTBL.GetData(teamTID))
			{
				return null;
			}

			return new TeamUnit { teamTID = teamTID };
		}
	}
}
