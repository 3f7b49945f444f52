namespace Match
{
	//-- Desc : one situation of a game (a hit, a walk, an out, a change ...) of a player
	public class GameSituationInfo
	{
		public int sequence;						//!< order in the game
		public int cardTID;
		public int inning;
		public InningType inningType;
		public GameSituationType situation;
		public PlayerPosition position;
		public int index;							//!< batting order
		public int overall;
		public int extraValue;					//!< runs scored on it

		public override string ToString()
		{
			return string.Format("[SITUATION] #{0} card:{1} {2}{3} {4} pos:{5} idx:{6} ovr:{7} extra:{8}",
				sequence, cardTID, inning, inningType, situation, position, index, overall, extraValue);
		}
	}
}
