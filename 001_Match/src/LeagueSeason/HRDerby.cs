/*
 * Holds one home run derby: its progress info, its bracket of pairings and its entrants, with the
 * current round read from the info. isRoundEnd and GetPlayerRound look only at the pairings whose
 * round equals info.round, and GetPlayerRound returns the first user pairing found or null.
 */
namespace LeagueSeason
{
	/// <summary>
	/// 홈런더비 : 진행 상태, 대진표, 참가 선수.
	/// </summary>
	public class HRDerby
	{
		public HRDerby(int maxRound)
		{
			this.maxRound = maxRound;
			info = new HRDerbyInfo();
			rounds = new HRDerbyRounds();
			players = new HRDerbyPlayers();
		}

		public int maxRound { get; private set; }
		public HRDerbyInfo info { get; private set; }
		public HRDerbyRounds rounds { get; private set; }
		public HRDerbyPlayers players { get; private set; }

		public int roundNumber { get { return info.round; } }

		//!< 현재 라운드의 대진이 모두 끝났는가.
		public bool isRoundEnd
		{
			get
			{
				var list = rounds.GetRounds(roundNumber, false);
				// A round with no pairings counts as not ended, so an empty bracket never reports
				// a finished round.
				if (0 == list.Count)
					return false;
				foreach (HRDerbyRound it in list)
				{
					if (!it.isFinish)
						return false;
				}
				return true;
			}
		}

		//!< 현재 라운드에서 유저가 치는 대진.
		public HRDerbyRound GetPlayerRound()
		{
			foreach (HRDerbyRound it in rounds.GetRounds(roundNumber, false))
			{
				if (it.isUserCtrl)
					return it;
			}
			return null;
		}
	}
}
