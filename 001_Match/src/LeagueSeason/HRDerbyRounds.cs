/*
 * Keeps the derby's pairings for every round in one list; entrants are seated by entry number, a
 * whole round is finished in one call, and GetRounds filters the list by round.
 */
using System.Collections.Generic;

namespace LeagueSeason
{
	/// <summary>
	/// 홈런더비 대진표.
	/// </summary>
	public class HRDerbyRounds
	{
		public HRDerbyRounds()
		{
			rounds = new List<HRDerbyRound>();
		}

		public List<HRDerbyRound> rounds { get; private set; }

		public void AddRound(int round, int index, int player01, int player02)
		{
			rounds.Add(new HRDerbyRound(round, index, player01, player02));
		}

		//!< 참가 번호가 맞는 대진에 선수를 넣는다. 넣을 곳이 없으면 false.
		public bool SetPlayer(HRDerbyPlayer player)
		{
			bool isSet = false;
			// The loop doesn't stop at the first hit: an entrant whose number appears in several
			// rounds is seated in each of them.
			foreach (HRDerbyRound it in rounds)
			{
				if (it.SetPlayer(player))
					isSet = true;
			}
			return isSet;
		}

		//!< 라운드의 대진을 모두 끝낸다.
		public bool RoundFinish(int round)
		{
			bool isFinish = false;
			foreach (HRDerbyRound it in rounds)
			{
				if (it.round == round)
				{
					it.Finish();
					isFinish = true;
				}
			}
			return isFinish;
		}

		public List<HRDerbyRound> GetRounds(int round, bool isSkipUserCtrl)
		{
			// Returns a new list on each call, so callers may change it without touching the
			// bracket.
			List<HRDerbyRound> list = new List<HRDerbyRound>();
			foreach (HRDerbyRound it in rounds)
			{
				if (it.round != round)
					continue;
				if (isSkipUserCtrl && it.isUserCtrl)
					continue;
				list.Add(it);
			}
			return list;
		}
	}
}
