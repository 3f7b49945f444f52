/*
 * Describes one planned defensive action: who acts, the target player and base, start times, and
 * choices about the throw and catch. ReachTime is private and read through GetReachTime, which
 * returns an absolute time counted from StartTime, or from the caller's current time when OnIdle
 * is set.
 */
using System;
using UnityEngine;

public class DBaseDefenseTimeInfo
{
	public DEFENSE_STATE_TYPE Type;

	public DPlayer Player;
	public DPlayer Target;

	public DEFENSE_ACTION_BASE Base;

	// 捕球開始時間
	public float StartTime;
	public float ActionStartTime;

	// 送球開始から到着するまでの時間
	private float ReachTime;

	// 届くまでの猶予時間(余裕を持っている場合はマイナス)
	public float TimeDiff;

	// 中継した時の時間
	public float RelayExpectTime;

	// それはそこにあるのかどうか
	public bool OnIdle;

	// 送球のワイド選択
	public bool ThrowWide;

	//送球のバウンド選択
	public bool ThrowBound;

	// 我慢してから投げるかどうか
	public bool Hold;

	// トスしてから投げるかどうか
	public bool Toss;

	// 捕球するプレイヤーは走っているかどうか
	public bool PlayerOnRunningCatch;

	// 送球先は走力捕球かどうか
	public bool ThrowTargetRunCatch;

	public bool CancelDelay;

	// 走りながらタッチ
	public bool RunForTag;

	public Vector3 RunCatchMoveVector;

	public DBaseDefenseTimeInfo()
	{
		Init();
	}

	public void Init()
	{
		Type = DEFENSE_STATE_TYPE.None;
		Player = null;
		Target = null;
		Base = DEFENSE_ACTION_BASE.None;
		StartTime = 0f;
		ActionStartTime = 0f;
		ReachTime = 0f;
		TimeDiff = 0f;
		RelayExpectTime = 0f;
		OnIdle = false;
		ThrowWide = false;
		ThrowBound = false;
		CancelDelay = false;
		Toss = false;
		Hold = false;
		RunForTag = false;
		ThrowTargetRunCatch = false;
		PlayerOnRunningCatch = false;
		RunCatchMoveVector = Vector3.zero;
	}

	public void SetReachTime(float fTime)
	{
		ReachTime = fTime;
	}

	/// <summary>
	/// For example, StartTime 1.0 and ReachTime 0.8 give 1.8; with OnIdle set and CurTime 1.5 they
	/// give 2.3.
	/// </summary>
	public float GetReachTime(float CurTime)
	{
		float t = StartTime + ReachTime;

		if ( OnIdle )
		{
			t = CurTime + ReachTime;
		}
		return t;
	}

	public float GetReachTime()
	{
		return ReachTime;
	}

	/// <summary>
	/// Moves the reach time by the same amount as the start; old 0.2, new 0.5 and reach 1.0 give
	/// 1.3.
	/// </summary>
	public void ReCalcBallStartTime( float ballStartTime )
	{
		float oldStart = ActionStartTime;
		ActionStartTime = ballStartTime;

		SetReachTime(ReachTime - oldStart + ActionStartTime);
	}

	public float GetReachTimeFromNow(float CurTime, bool bRunnerForce = false, bool bLog = false)
	{
		float tmp = GetReachTime(CurTime) - CurTime;

		// Tag ready time is added except for tag actions or when the runner is forced.
		if ( !bRunnerForce && Type != DEFENSE_STATE_TYPE.Tag )
		{
			tmp += DDefine.Default_Tag_Ready_Time;
		}

		return tmp;
	}

	public float GetRelayExpectTimeFromNow(float CurTime, bool bRunnerForce = false, bool bLog = false)
	{
		float tmp = RelayExpectTime - CurTime;

		if ( !bRunnerForce && Type != DEFENSE_STATE_TYPE.Tag )
		{
			tmp += DDefine.Default_Tag_Ready_Time;
		}

		return tmp;
	}
}
