namespace Match
{
	//-- Desc : the simulator of a highlight match: the big moments (home runs, and with two out and runners in scoring
	//          position the hits that bring them home or the strike-outs that leave them there) are handed to the field,
	//          the rest is simulated (its runs too)
	public class MatchSimulatorHighlight : MatchSimulator
	{
		private bool playedOnField;		//!< the last turn was played on the field

		//-- Desc : after a highlight the runners on the field are the ones the simulation goes on with;
		//          before one, the field gets the simulated runners
		public override SimulationTurnResult GameUpdate()
		{
			if (playedOnField) ReadBases();
			SimulationTurnResult result = base.GameUpdate();
			playedOnField = result == SimulationTurnResult._HIGHLIGHT;
			if (playedOnField)
				gameMgr.SynchRunner(CardTID(bases[0]), CardTID(bases[1]), CardTID(bases[2]));
			return result;
		}

		protected override bool IsHighlight(GameSituationType result)
		{
			bool scoringPosition = bases[1] != null || bases[2] != null;
			switch (result)
			{
				case GameSituationType.HR:
					return true;
				case GameSituationType.HIT:
				case GameSituationType.HIT_2B:
				case GameSituationType.HIT_3B:
				case GameSituationType.SO:
					return scoringPosition && gameMgr.gameInfo.outCount == 2;
			}
			return false;
		}

		private void ReadBases()
		{
			if (gameMgr.playerMgr == null) return;
			bases[0] = gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_1B);
			bases[1] = gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_2B);
			bases[2] = gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_3B);
		}

		private static int CardTID(Player player)
		{
			return player == null ? 0 : player.cardTID;
		}
	}
}
