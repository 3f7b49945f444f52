/*
 * Declares quick-match enums: the opponent mode, screen states grouped by mode prefix, and
 * statistic categories.
 */
using UnityEngine;
using System;
using UnitEnum;
using Net;

namespace QuickMatch
{
	public enum Mode
	{
		vsCom = 0,
		vsUser,
		vsFriend,
		/// <summary>
		/// Max equals 3, the count of real modes.
		/// </summary>
		Max
	}

	public enum State
	{
		AI,

		AI_MatchStart,

		AI_Result,
        
		Random,

		Random_Search,

		Random_ChangeLineup,

		Random_MatchStart,

		Random_Result,

		Friend,

		Friend_Invite,

		Friend_ChangeLineup,

		Friend_MatchStart,

		Friend_Result,

		Max,
	}

	public enum StatisticType
	{
		Most_Pick,
		Most_Win_Rate,
		Most_Hit,
		Most_Homerun,
		Least_ERA,
		Most_K
	}
}
