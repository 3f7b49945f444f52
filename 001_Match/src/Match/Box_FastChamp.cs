/*
 * Enums for home-run derby status and game results; the results run from Hit at 0 to PoleHit at 6,
 * with Max at 7.
 */
using UDT;
using UnityEngine;
using UnityEngine.UI;
using ClientCommon;
using DG.Tweening;
using UnityEngine.Events;
using LitJson;
using Coffee.UIExtensions;
using Base;

namespace Match
{
	public enum HRDerbyStatus
	{
		Waiting = 0,
		Playing,
		Ending
	}

	public enum HRGameResult
	{
		Hit = 0,
		Homerun,
		Combo,
		Crash,
		Cycling,
		BullsEye,
		PoleHit,
		Max
	}
}
