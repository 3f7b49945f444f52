/*
 * Holds the point entries of one position; PlayerPosRanking creates it on the first record of that
 * position and fills it, sorting only when asked.
 */
using System.Collections.Generic;
using Match;

namespace LeagueSeason
{
	/// <summary>
	/// 한 포지션의 선수 포인트 순위.
	/// </summary>
	public class PlayerPosInfo
	{
		public PlayerPosInfo(PlayerPosition position)
		{
			this.position = position;
			players = new List<PlayerPoint>();
		}

		public PlayerPosition position { get; private set; }
		public List<PlayerPoint> players { get; private set; }
	}
}
