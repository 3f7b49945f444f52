using System.Collections.Generic;

namespace TeamSelect
{
	// 팀 선택 UI 설정: 고를 수 있는 팀 목록과 처음 선택된 팀
	public class SetInfo
	{
		public List<TeamBase> lstTeams = new List<TeamBase>();	//!< 선택 가능한 팀
		public TeamBase startTeam = new TeamBase();				//!< 처음 선택된 팀

		public void Reset()
		{
			lstTeams.Clear();
			startTeam = new TeamBase();
		}
	}
}
