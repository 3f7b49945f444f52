using System.Collections.Generic;

namespace LeagueSeason
{
	/// <summary>
	/// 홈런더비 참가 선수 목록.
	/// </summary>
	public class HRDerbyPlayers
	{
		public HRDerbyPlayers()
		{
			players = new List<HRDerbyPlayer>();
		}

		public List<HRDerbyPlayer> players { get; private set; }

		//!< 선수가 없거나 같은 참가 번호가 있으면 null.
		public HRDerbyPlayer AddPlayer(HRDerbyPlayer player)
		{
			if (null == player || null == player.playerBase)
				return null;
			foreach (HRDerbyPlayer it in players)
			{
				if (it.index == player.index)
					return null;
			}
			players.Add(player);
			return player;
		}
	}
}
