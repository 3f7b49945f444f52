/*
 * Static helpers for championship display text and round math, which look up text by string-table
 * ID.
 */
using UnityEngine;
using System;
using XmlData;

namespace Championship
{
	public static class Utility
	{
		private static ChampionshipManager champMgr { get { return Singleton<ChampionshipManager>.Inst; } }


		/// <summary>
		/// Teams left in a round, as a power of two: with maxRound 4, round 1 gives 2^4 = 16 and
		/// round 4 gives 2.
		/// </summary>
		public static Int32 GetRoundof(Int32 curRound, Int32 maxRound)
		{
			return (Int32)Mathf.Pow(2, maxRound - curRound + 1);
		}

		public static string GetChampionshipRoundOfName(Int32 roundOf)
		{
			// Any value of 2 or less uses the final-match string.
			if( 2 >= roundOf )
			{
				return Manage.Utility.GetString(950055);	// "결승전";
			}

			return Manage.Utility.GetStringFormat(950054, roundOf);		// "X강전"
		}
		public static string GetModeString(ModeType modeType)
		{
			if( modeType == ModeType.MyClub )
			{
				return Manage.Utility.GetString( 930172 );
			}
			return string.Empty;
		}
		public static Match.PlayModuleType GetChampMatchModuleType()
		{
			return Match.PlayModuleType.Max;
		}
	}
}
