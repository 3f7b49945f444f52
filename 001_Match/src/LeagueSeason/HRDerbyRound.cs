/*
 * One derby pairing: the round and slot it belongs to, the entry numbers of its two sides, and the
 * entrants seated there once SetPlayer matches their numbers; Finish marks it done and nothing
 * clears that flag.
 */
namespace LeagueSeason
{
	/// <summary>
	/// 홈런더비 한 대진 : 라운드, 대진 번호, 두 참가 번호와 선수.
	/// </summary>
	public class HRDerbyRound
	{
		public HRDerbyRound(int round, int index, int awayPlayerNo, int homePlayerNo)
		{
			this.round = round;
			this.index = index;
			this.awayPlayerNo = awayPlayerNo;
			this.homePlayerNo = homePlayerNo;
		}

		public int round { get; private set; }
		public int index { get; private set; }
		public int awayPlayerNo { get; private set; }
		public int homePlayerNo { get; private set; }
		public HRDerbyPlayer awayPlayer { get; private set; }
		public HRDerbyPlayer homePlayer { get; private set; }
		public bool isFinish { get; private set; }

		public bool isUserCtrl
		{
			// Unseated sides count as not user-controlled, so a pairing becomes a user pairing
			// only after a user entrant is seated.
			get { return (null != awayPlayer && awayPlayer.isUserCtrl) || (null != homePlayer && homePlayer.isUserCtrl); }
		}

		//!< 참가 번호가 맞는 자리에 앉힌다.
		public bool SetPlayer(HRDerbyPlayer player)
		{
			// The away slot is checked first, so if both numbers were equal only awayPlayer would
			// be filled.
			if (player.index == awayPlayerNo)
			{
				awayPlayer = player;
				return true;
			}
			if (player.index == homePlayerNo)
			{
				homePlayer = player;
				return true;
			}
			return false;
		}

		public void Finish()
		{
			isFinish = true;
		}
	}
}
