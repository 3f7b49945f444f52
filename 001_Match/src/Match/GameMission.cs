using System.Collections.Generic;

namespace Match
{
	//-- Desc : the in-game missions of a match
	public class GameMission
	{
		public List<InGameMission> missions { get; private set; }

		public bool isUseMission { get { return missions.Count > 0; } }

		public GameMission()
		{
			missions = new List<InGameMission>();
		}

		//-- Desc : each mission checks its terms (counts) against the match
		public void Update(GameManager gm)
		{
			if (gm == null) return;
			for (int i = 0; i < missions.Count; ++i)
			{
				InGameMission.Terms terms = missions[i].GetTerms();
				if (terms != null) terms.Checking();
			}
		}
	}
}
