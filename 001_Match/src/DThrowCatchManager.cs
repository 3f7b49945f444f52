/*
 * Prepares the receiving side of a throw: who catches, from which direction, when the ball arrives
 * and which catch animation plays. DThrowCatchManager.Setup fills a DThrowCatchInfo from local
 * defense timing, and Setup_By_Network fills it from received values. The local path chooses the
 * motion through DThrowCatchFunc.SelectMotion, while the network path looks it up by id. Both then
 * call SetupMotion, which writes the motion's parameter and end time onto the catching player.
 * SelectMotion checks condition-table rows in order and keeps the first row whose conditions all
 * hold.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class DThrowCatchFunc
{

	// モーションを選択する
	public static DThrowCatchMotionInfo SelectMotion(DThrowCatchInfo catchInfo)
	{
		// The null checks return null rather than the fallback motion.
		if ( null == catchInfo )
		{
			return null;
		}

		if ( null == catchInfo.Player )
		{
			return null;
		}

		if ( null == catchInfo.Player.GetPlayer() )
		{
			return null;
		}

		// 複数のモーションが条件にあうかのリスト
		List<DThrowCatchMotionInfo>			motions = new List<DThrowCatchMotionInfo>();

		// 選択可能なモーションリスト
		List<DThrowCatchMotionCondition>	motionList = DThrowCatchMotionConditionTBL.GetData();

		for ( int i=0; i<motionList.Count; i++ )
		{
			bool badMotion = false;
			for ( int j=0; j<motionList[i].Count; j++ )
			{
				// For each direction condition, a param of 1 requires that exact Dir and any other
				// value forbids it. Dir stays None unless a running catch computed it, so param-1
				// direction rows never match other catches.
				switch ( motionList[i].ConditionType[j] )
				{
				case THROW_CATCH_CONDITION_TYPE.Front:
					if( 1 == motionList[i].ConditionParam[j] )
					{
						if ( DEFENSE_DIRECTION.Front != catchInfo.Dir )
						{
							badMotion = true;
						}
					}
					else
					{
						if ( DEFENSE_DIRECTION.Front == catchInfo.Dir )
						{
							badMotion = true;
						}
					}
					break;
				case THROW_CATCH_CONDITION_TYPE.Back:
					if( 1 == motionList[i].ConditionParam[j] )
					{
						if ( DEFENSE_DIRECTION.Back != catchInfo.Dir )
						{
							badMotion = true;
						}
					}
					else
					{
						if ( DEFENSE_DIRECTION.Back == catchInfo.Dir )
						{
							badMotion = true;
						}
					}
					break;
				case THROW_CATCH_CONDITION_TYPE.ForeHand:
					if( 1 == motionList[i].ConditionParam[j] )
					{
						if ( DEFENSE_DIRECTION.ForeHand != catchInfo.Dir )
						{
							badMotion = true;
						}
					}
					else
					{
						if ( DEFENSE_DIRECTION.ForeHand == catchInfo.Dir )
						{
							badMotion = true;
						}
					}
					break;
				case THROW_CATCH_CONDITION_TYPE.BackHand:
					if( 1 == motionList[i].ConditionParam[j] )
					{
						if ( DEFENSE_DIRECTION.BackHand != catchInfo.Dir )
						{
							badMotion = true;
						}
					}
					else
					{
						if ( DEFENSE_DIRECTION.BackHand == catchInfo.Dir )
						{
							badMotion = true;
						}
					}
					break;
				// Stat and time conditions are accepted without any check.
				case THROW_CATCH_CONDITION_TYPE.DefenseStatMin :
					break;
				case THROW_CATCH_CONDITION_TYPE.DefenseStatMax :
					break;
				case THROW_CATCH_CONDITION_TYPE.MinCatchTime :
					break;
				case THROW_CATCH_CONDITION_TYPE.MaxCatchTime :
					break;
				case THROW_CATCH_CONDITION_TYPE.RunnerReachTimeMin :
					break;
				case THROW_CATCH_CONDITION_TYPE.RunnerReachTimeMax :
					break;
				case THROW_CATCH_CONDITION_TYPE.HeightMin :
					// HeightMin rejects catches below the param, and HeightMax rejects catches
					// above it.
					if( motionList[i].ConditionParam[j] > catchInfo.Height )
					{
						badMotion = true;
					}
					break;
				case THROW_CATCH_CONDITION_TYPE.HeightMax :
					if( motionList[i].ConditionParam[j] < catchInfo.Height )
					{
						badMotion = true;
					}
					break;
				case THROW_CATCH_CONDITION_TYPE.OnBaseCatch :
					// Param 0 forbids an on-base catch, 1 requires one, and any other value
					// imposes nothing; RunCatch and Relay below follow the same pattern.
					int onBaseCatchParam = motionList[i].ConditionParam[j];
					switch (onBaseCatchParam)
					{
						case 0 :
							if(catchInfo.OnBaseCatch)
							{
								badMotion = true;
							}
							break;

						case 1 :
							if(!catchInfo.OnBaseCatch)
							{
								badMotion = true;
							}
							break;
					}
					break;
				case THROW_CATCH_CONDITION_TYPE.RunCatch :
					int runCatchParam = motionList[i].ConditionParam[j];
					switch ( runCatchParam )
					{
						case 0 :
							if(catchInfo.RunCatch)
							{
								badMotion = true;
							}
							break;

						case 1 :
							if(!catchInfo.RunCatch)
							{
								badMotion = true;
							}
							break;
					}
					break;
					
					
				case THROW_CATCH_CONDITION_TYPE.Relay :
					switch ( motionList[i].ConditionParam[j] )
					{
					case 0 :
						if ( catchInfo.TargetBase == DEFENSE_ACTION_BASE.Relay )
						{
							badMotion = true;
						}
						break;
					case 1 :
						if ( catchInfo.TargetBase != DEFENSE_ACTION_BASE.Relay )
						{
							badMotion = true;
						}
						break;
					}
					break;
				}

				if ( badMotion )
				{
					break;
				}
			}

			if ( !badMotion )
			{
				// A row's Result is its motion id in the motion table.
				DThrowCatchMotionInfo tmp = DThrowCatchMotionInfoTBL.GetData( motionList[i].Result );
				motions.Add( tmp );
			}
		}

		if ( 0 < motions.Count )
		{
			return motions[0];
		}

		// When no row matches, motion 2 is used.
		return DThrowCatchMotionInfoTBL.GetData(2);
	}

}

/// <summary>
/// Per-catch state read by SelectMotion and SetupMotion, cleared by Init before each setup.
/// </summary>
public class DThrowCatchInfo
{
	public float ActionTime;
	public float ReachTime;
	public float CatchAnimationStartTime;
	public DPlayer		Player;
	public DPlayer		ThrowPlayer;
	public DEFENSE_ACTION_BASE		TargetBase;

	public bool			OnBaseCatch;
	public bool			RunCatch;

	public bool			throwWide;			//送球のワイド選択

	public float		Dist;

	public DEFENSE_DIRECTION	Dir;
	public float				Height;
	public DThrowCatchMotionInfo		MotionInfo;
	public bool			catchMiss;

	public DThrowCatchInfo()
	{
		Init ();
	}
	
	public void Init()
	{
		// -1 marks the times as unset.
		ActionTime = ReachTime = -1f;

		Player = null;
		ThrowPlayer = null;
		TargetBase = DEFENSE_ACTION_BASE.None;
		OnBaseCatch = false;
		
		Dist = 0f;
		Dir = DEFENSE_DIRECTION.None;

		CatchAnimationStartTime = 0f;

		throwWide = false;
		catchMiss = false;

		RunCatch = false;

		MotionInfo = null;
	}
}

public class DThrowCatchManager
{
	private DCoreManager coreManager;

	public DThrowCatchManager(DCoreManager cm)
	{
		coreManager = cm;
		Reset();
	}

	public bool SetupDone { get; set; }
	public bool PlayDone { get; set; }

	public DThrowCatchInfo Info = new DThrowCatchInfo();

	/// <summary>
	/// Reports the ball's arrival, which SetActionTime does not move.
	/// </summary>
	public float Time { get { return Info.ReachTime; } }
	public DPlayer Player { get { return Info.Player; } }
	public DEFENSE_ACTION_BASE Base { get { return Info.TargetBase; } }

	public void Reset()
	{
		SetupDone = false;
		PlayDone = false;

		Info.Init();
	}

	public void Setup(DBaseDefenseTimeInfo DefenseInfo, float CurTime, bool onBaseCatch,
		bool throwWide)
	{
		Reset();

		if ( DefenseInfo == null || null == DefenseInfo.Player || null == DefenseInfo.Target )
		{
			return;
		}

		// Roles swap here: the defense info's Target is the catcher and its Player is the thrower.
		Info.Player = DefenseInfo.Target;
		Info.ThrowPlayer = DefenseInfo.Player;

		// Both times are absolute: StartTime plus the reach time, or the current time plus it when
		// the action is idle.
		Info.ActionTime = DefenseInfo.GetReachTime(CurTime);
		Info.ReachTime = DefenseInfo.GetReachTime(CurTime);

		Info.TargetBase = DefenseInfo.Base;
		Info.Dist = Vector3.Distance(Info.Player.FootStepPos, Info.ThrowPlayer.FootStepPos);

		Info.OnBaseCatch = onBaseCatch;
		Info.throwWide = throwWide;

		Info.RunCatch = DefenseInfo.ThrowTargetRunCatch;

		// Only a running catch gets a direction, measured from the receiver toward the target base
		// relative to the thrower's position.
		if ( Info.RunCatch )
		{
			Vector3 basePos = Match.MatchUtility.GetBasePos(Info.TargetBase);

			float distx;
			Info.Dir = DPlayerFunc.CalcDirection(
				basePos - Info.Player.FootStepPos,
				Info.Player.GetPlayer().isLeftHand, Info.ThrowPlayer.FootStepPos,
				out distx
				);
		}

		// Selection needs Dir, OnBaseCatch, RunCatch and TargetBase filled in above, and
		// SetupMotion reads the chosen MotionInfo, so the order matters.
		SelectMotion();

		SetupMotion();

		SetupDone = true;
	}

	public void SelectMotion()
	{
		Info.MotionInfo = DThrowCatchFunc.SelectMotion(Info);
	}

	public void Setup_By_Network( E_PLAYER_POSITION throwPlayerRole, E_PLAYER_POSITION throwTargetRole,
		DEFENSE_ACTION_BASE targetBase, float fBallReachTime, bool bThrowWide, bool bOnBaseCatch,
		bool bRunCatch, int motionParameter )
	{
		Reset();

		DPlayer player = coreManager.GetPlayer(throwPlayerRole);
		DPlayer target = coreManager.GetPlayer(throwTargetRole);
		if ( null == player || null == target )
		{
			return;
		}

		Info.Player = target;
		Info.ThrowPlayer = player;
		
		Info.ActionTime = fBallReachTime;
		Info.ReachTime  = fBallReachTime;
		
		Info.TargetBase = targetBase;

		Info.Dist = Vector3.Distance(Info.Player.FootStepPos, Info.ThrowPlayer.FootStepPos);

		Info.OnBaseCatch = bOnBaseCatch;

		Info.throwWide = bThrowWide;

		Info.RunCatch = bRunCatch;
		if ( Info.RunCatch )
		{
			Vector3 basePos = Match.MatchUtility.GetBasePos(Info.TargetBase);

			float distx;
			Info.Dir = DPlayerFunc.CalcDirection(
				basePos - Info.Player.FootStepPos,
				Info.Player.GetPlayer().isLeftHand, Info.ThrowPlayer.FootStepPos,
				out distx
				);
		}

		// Unlike SelectMotion's fallback of 2, an unknown network id falls back to motion 1.
		Info.MotionInfo = DThrowCatchMotionInfoTBL.GetData(motionParameter);
		if ( null == Info.MotionInfo )
		{
			Info.MotionInfo = DThrowCatchMotionInfoTBL.GetData(1);
		}

		SetupMotion();

		SetupDone = true;
	}

	/// <summary>
	/// Only ActionTime changes; the player's StateEndTime keeps its old value until SetupMotion
	/// runs again.
	/// </summary>
	public void SetActionTime(float fTime)
	{
		Info.ActionTime = fTime;
	}

	/// <summary>
	/// With a motion, the player's state ends the motion's delay after the action time; for
	/// example, 2.0 plus 0.3 gives 2.3. Without one, only the animator parameter is written, as 0.
	/// Info.Player must already be set.
	/// </summary>
	public void SetupMotion()
	{
		int param = 0;
		float catchTime = DDefine.CatchReactionTime;

		if( null != Info.MotionInfo )
		{
			param = Info.MotionInfo.ParameterValue;
			catchTime = Info.MotionInfo.MotionTime;

			Info.Player.StateParameter = param;
			Info.Player.StateEndTime = Info.ActionTime + Info.MotionInfo.DelayTime;
		}

		Info.Player.SetParameter("ThrowCatchType", param);
	}

	// 更新
	public void Update()
	{
	}

}
