/*
 * Enums for the challenge period, the recorded stat kinds (None at 0 through PStrikeOut at 9, Max
 * at 10) and the achievement scope.
 */
using DG.Tweening;
using UDT;
using ClientCommon;
using UnityEngine;
using UnityEngine.UI;

namespace Challenge
{
	public enum Mode
	{
		None = 0,
		Daily,
		Weekly
	}

	public enum Record
	{
		None = 0,
		Win,
		Lose,
		Draw,
		Homerun,
		RBI,
		Run,
		Hit,
		Steal,
		PStrikeOut,
		Max
	}

    public enum Achievement
    {
        None = 0,
        My,
        AllUser,
    }
}
