/*
 * Turns one runner's game state into animator parameters for both base running and batting. For
 * base running, the reach-motion methods pick a runner_reach end type. They decide from target
 * base, steal and advance flags, hit type, expected times and out count, then store a trigger
 * distance in reachmotionDist. SetReachMotion writes the type to nEndType and, when forced, plays
 * the end run step at once. For batting, OnBatterHitStepMotion writes the hit-step flags.
 * GetHitSwingMotion turns the hit-indicator position into X/Y blend values and a strike-zone cell,
 * then chooses a swing type. Reset clears the shared distance and end-motion state before reuse.
 */
using DG.Tweening;
using Match;
using UnityEngine;

/// <summary>
/// Works through members it does not declare here (runner, gameMgr, runnerAIMgr, target_player,
/// target_param), all reached through the runner_ref base.
/// </summary>
public class RunnerAIMotion : runner_ref
{
	#region public functions.
	/// <summary>
	/// The game manager and runner are only passed on to runner_ref; no state of this class is set
	/// up here.
	/// </summary>
	public RunnerAIMotion( global::Match.GameManager gm, RunnerAI run ) : base( gm, run )
	{
	}

	/// <summary>
	/// Set on every SetReachMotion call: a fixed 0.3 or a RunnerMotionConstTBL value per reach
	/// type, otherwise 0. SetReachmotion_BaseReach reads 0 on an advancing runner as "no reach
	/// motion chosen yet".
	/// </summary>
	public float reachmotionDist { get; set; }
	/// <summary>
	/// Written only by PlayReachMotion; Reset and any forced SetReachMotion leave it false.
	/// </summary>
	public bool onEndMotion { get; set; }

	/// <summary>
	/// 리셋한다.
	/// </summary>
	public void Reset()
	{
		// Both values are cleared before SetReachMotion runs; with runner_reach.none no distance
		// case matches, so the distance stays 0.
		reachmotionDist	= 0f;
		onEndMotion		= false;

		// 러너 목적지 진입 모션.( 봉쇄되지 않은 베이스만 대상이다.( 봉쇄된 베이스는 별도 처리가 필요 할듯... ) )
		SetReachMotion( runner_reach.none, false, false );
	}

	/// <summary>
	/// 러너 목적지 진입 모션을 강제 발동 시킨다.
	/// </summary>
	/// <param name="applyEndMotion">End 모션 적용여부.</param>
	public void PlayReachMotion( bool applyEndMotion = false )
	{
		// Store the flag before firing, so it already holds when the end step is triggered.
		onEndMotion = applyEndMotion;
		// Forced play resets the offence triggers and fires tRun with the run step set to end,
		// using whatever nEndType was last written.
		SetRunStepMotion( runner_runstep.end, true );
	}

	/// <summary>
	/// 러너 목적지 진입 모션을 설정한다.
	/// </summary>
	/// <param name="type">The type.</param>
	public void SetReachMotion( runner_reach type, bool isForce = false, bool isIncludeDist = false )
	{
		// The end type is written without forcing here; any forced playback waits until the
		// distance below has been settled.
		this.SetRunEndMotion( type, false );

		// 호출부에서 러너 대상 Base 요청 시점 거리 갱신을 원할 경우 넘깁니다.
		reachmotionDist = 0f;
		// A distance is computed when not forced, or when forced with isIncludeDist. A forced call
		// without isIncludeDist always leaves it 0; for example, SetReachmotion_BaseReach calls
		// with (true, false) and gets 0.
		if ( false == isForce || ( true == isForce && true == isIncludeDist ) )
		{
			// Plain, out and break types use a fixed 0.3. Slide, overrun and home-touch types read
			// their distance from RunnerMotionConstTBL. none and any unlisted type leave 0.
			switch ( type )
			{
				case runner_reach.base1_normal:			reachmotionDist = 0.3f;	// 진루, 리드 모션
					break;

				case runner_reach.base1_compete_1:		reachmotionDist = RunnerMotionConstTBL.GetData( RunnerMotionConstType.finish_safeDist );	// 슬라이딩 모션
					break;

				case runner_reach.base1_compete_2:		reachmotionDist = RunnerMotionConstTBL.GetData( RunnerMotionConstType.finish_safeDist );	// 슬라이딩 모션
					break;

				case runner_reach.base1_out:			reachmotionDist = 0.3f;	// 3-1 아웃모션
					break;

				case runner_reach.base1_over_return_1:	reachmotionDist = RunnerMotionConstTBL.GetData( RunnerMotionConstType.overrun_return1Dist );	// 진루 시뮬에서 타자가 돌진하는 모션
					break;

				case runner_reach.base1_over_return_2:	reachmotionDist = RunnerMotionConstTBL.GetData( RunnerMotionConstType.breakRunDist );	// 멈춤에서 돌진하는 모션
					break;

				case runner_reach.base1_break:			reachmotionDist = 0.3f;	// 1루에서 정지하는 모션
					break;

				case runner_reach.base23_normal:		reachmotionDist = RunnerMotionConstTBL.GetData( RunnerMotionConstType.overrun_return2Dist );	// 진루, 리드 모션
					break;

				case runner_reach.base23_head_first:	reachmotionDist = RunnerMotionConstTBL.GetData( RunnerMotionConstType.sld_head_firstDist );	// 슬라이딩 모션
					break;

				case runner_reach.base23_leg:			reachmotionDist = RunnerMotionConstTBL.GetData( RunnerMotionConstType.sld_bent_legDist );	// 레그 슬라이딩 모션
					break;

				case runner_reach.base23_over_return:	reachmotionDist = RunnerMotionConstTBL.GetData( RunnerMotionConstType.overrun_return1Dist );
					break;

				case runner_reach.base23_break:			reachmotionDist = 0.3f;
					break;

				case runner_reach.base4_touch:			reachmotionDist = RunnerMotionConstTBL.GetData( RunnerMotionConstType.sld_base_touchHBDist );	// 3루에서 x번루수 지나갈 때 레그슬 후 홈에서 접촉 모션
					break;

				case runner_reach.base4_leg:			reachmotionDist = RunnerMotionConstTBL.GetData( RunnerMotionConstType.sld_bent_legHB_1BDist );	// 레그슬라이딩 모션
					break;

				case runner_reach.base4_head_first:		reachmotionDist = RunnerMotionConstTBL.GetData( RunnerMotionConstType.sld_head_firstHBDist );	// 헤드퍼스트 슬라이딩
					break;

				case runner_reach.base4_normal:			reachmotionDist = 0.3f;	// 일반주루 모션
					break;
			}
		}

		// 러너 목적지 진입 모션을 강제 발동 시킨다.
		if ( true == isForce )
		{
			// Passing false means a forced reach motion always clears onEndMotion.
			PlayReachMotion( false );
		}
	}

	/// <summary>
	/// 타자일 경우 투수의 타구 처리 에 따른 목적지 진입 모션을 설정한다.
	/// </summary>
	public void SetReachMotion_ThrowBase()
	{
		// 도루의 경우 상황 판단이 되어야 합니다.
		// 도루에 성공하면 본루요청 모션을 취해야 합니다.
		if ( true == this.runner.isSteal )
		{
			// A stealing runner returns with no change, keeping the end type it already had.
			return;
		}

		// 타자가 지면 여부에 따른 모션 분기 처리.( 타자 주자가 1루 진루.( 안타 ) 상황시 ).
		if ( E_PLAYER_POSITION.ePP_BATTER == this.target_player.playerRole && Match.BaseType.Base_1 == this.runner.targetBase &&
			 true == this.runner.isAdvance )
		{
			// A batter heading to first while advancing keeps its current reach motion.
			return;
		}

		// 그 이후의 모션.
		SetReachMotion( runner.targetBase == Match.BaseType.Base_H ? runner_reach.base4_touch : runner_reach.base23_leg, false, false );
	}

	/// <summary>
	/// 러너 목적지 진입 모션을 거리에 따라(운영자 수정값에 의한) 설정한다.
	/// </summary>
	/// <param name="isDefault">기본모션 사용여부.</param>
	public void SetReachMotion_Distance( bool isDefault = false )
	{
		// 목적지 진입 모션을 완전히 대체하는 우선 모션 설정.
		runner_reach type = runner_reach.none;
		// The default table is used only when both the caller asks for it and the runner is
		// advancing; every other case goes through the timing-based choice.
		if ( true == isDefault && true == runner.isAdvance )
		{
			type = SetReachMotion_Default();
		}
		else
		{
			type = SetReachMotion_Distance();
		}

		// 해당 모션 발동.
		SetReachMotion( type, false, false );
	}

	/// <summary>
	/// 러너 목적지 진입 기본 모션을 설정한다.
	/// </summary>
	/// <returns><see cref="runner_reach"/></returns>
	private runner_reach SetReachMotion_Default()
	{
		// Only Base_1 looks at hit type and timing; second, third and home pick by the steal flag
		// alone.
		switch ( runner.targetBase )
		{
			case Match.BaseType.Base_1:
				{
					// 도루 중일 경우 본루의 타입에 따라 모션이 나뉘어진다.
					if ( true == this.runner.isSteal )
					{
					}
					else
					{
						// The four outfield hit types return on every path inside their case and
						// never reach the curve check below.
						HITBALL_CATCH_TYPE hitBallType = runnerAIMgr.hitBallType;
						switch ( hitBallType )
						{
							case HITBALL_CATCH_TYPE.EasyOutfieldFly_Long:
							case HITBALL_CATCH_TYPE.HardOutfieldFly:
							case HITBALL_CATCH_TYPE.OutfieldHit_Short:
							case HITBALL_CATCH_TYPE.OutfieldHit_Long:
							{
								// Any positive LRValue stops the runner at first before any timing
								// is compared.
								if ( gameMgr.gameInfo.LRValue > 0f )
								{
									return runner_reach.base1_break;
								}

								float fCurPathTime = gameMgr.defenseCoreMgr.TIME_EXPECT_MANAGER.GetExpectTimeFromNow( (int)runner.targetBase, runner.isForce );
								// Overrun needs the ball's expected arrival to exceed the runner's
								// by more than 2 seconds on a curved path. For example, ball 6.5
								// and runner 4.0 gives 6.5 > 6.0, so it overruns; ball 5.5 gives a
								// break.
								float runExpextTime = runnerAIMgr.func.CalcExpectedRunTime( runner, runner.player.model.GetPosition(), Match.MatchUtility.GetBasePos( runner.targetBase ), false, false );

								// 공이 도착 하기 전까지 러너가 달리는 경우.
								if ( fCurPathTime > runExpextTime + 2f && runner.runnerMove.curveMove == true )
								{
									// Either overrun-and-return type is a 50% coin flip.
									return Match.MatchUtility.CheckRandomPer100( 50f ) == true ?
										   runner_reach.base1_over_return_1 : runner_reach.base1_over_return_2;
								}

								// 오버런 못하고 정지하는 경우.
								return runner_reach.base1_break;
							}
						}
						// 수비수가 볼 사이로 들어 오거나 주위로 흘러가는 볼을 잡아서 주자를 태그 하는 경우 
						if ( true == this.runner.runnerMove.curveMove )
						{
							// 진루 없는 상황에서 볼이 여전히 굴러 가는 경우 오버런 하고 돌아온다.
							if ( gameMgr.gameInfo.LRValue > 0f ) { return runner_reach.base1_break; }

							// For other hit types, a runner on a curved path with LRValue not
							// positive also gets a 50/50 pick between the two return types.
							return ( Match.MatchUtility.CheckRandomPer100( 50f ) == true ) ?
									runner_reach.base1_over_return_2 : runner_reach.base1_over_return_1;
						}
					}
				}
				// A stealing runner, a straight-path runner or a non-outfield hit on Base_1 falls
				// out of the switch to base1_normal.
				break;

			case Match.BaseType.Base_2:
			case Match.BaseType.Base_3:
				// Second and third use the normal run unless stealing, which uses the leg slide.
				return runner.isSteal == false ? runner_reach.base23_normal : runner_reach.base23_leg;
			case Match.BaseType.Base_H:
				// Home uses the normal run unless stealing, which uses the head-first slide.
				return runner.isSteal == false ? runner_reach.base4_normal : runner_reach.base4_head_first;
		}

		// Also reached for any target base the switch does not name.
		return runner_reach.base1_normal;
	}

	/// <summary>
	/// 러너 목적지 진입 모션을 설정한다.
	/// </summary>
	/// <returns><see cref="runner_reach"/></returns>
	private runner_reach SetReachMotion_Distance()
	{
		// The time is compared with headfirstTime, then bentLegTime, then bentLegRandomTime in
		// that order, and the first bound it falls below decides the slide.
		float	runnerReachTime = 0f;

		// 자진 진루 하는 경우에 대한 예외처리
		if ( true == runner.isAdvance && runner.targetBase == Match.BaseType.Base_1 )
		{
			// Advancing to first always returns base1_normal without computing any time.
			return runner_reach.base1_normal;
		}
		else
		{
			runnerReachTime = runnerAIMgr.func.CalcExpectedReachTime2Throw( runner );
		}

		// Below headfirstTime the runner dives, unless the two-out rule below keeps a plain run.
		if ( runnerReachTime < RunnerMotionConstTBL.GetData( RunnerMotionConstType.headfirstTime ) )		// headfirst.
		{
			if ( runner.targetBase == Match.BaseType.Base_H )	// 본루 일 경우
			{
				// At home the dive is a 50/50 pick between head-first and base touch.
				return Match.MatchUtility.CheckRandomPer100( 50f ) == true ? runner_reach.base4_head_first : runner_reach.base4_touch;
			}
			else
			{
				// With two or more outs, the normal run is kept only when all three hold: hit type
				// is neither OutfieldHit_Short nor OutfieldHit_Long, the target is exactly
				// startBase + 1, and the runner is advancing. Any other two-out case dives.
				if ( runnerAIMgr.currOutCount >= 2 )											// 2아웃은 무조건 헤드 퍼스트, 진루 상황일때만 똘뚜기
				{
					if ( runnerAIMgr.hitBallType == HITBALL_CATCH_TYPE.OutfieldHit_Short || runnerAIMgr.hitBallType == HITBALL_CATCH_TYPE.OutfieldHit_Long ||
						 runner.targetBase != runner.startBase + 1 || runner.isAdvance == false )
					{
						return runner_reach.base23_head_first;
					}
					else
					{
						return runner_reach.base23_normal;
					}
				}
				else
				{
					// With fewer than two outs the dive is unconditional on second and third.
					return runner_reach.base23_head_first;
				}
			}
		}
		else if ( runnerReachTime < RunnerMotionConstTBL.GetData( RunnerMotionConstType.bentLegTime ) )	// bentleg
		{
			if ( runner.targetBase == Match.BaseType.Base_H )
			{
				// Home has one bent-leg type, with no further checks.
				return runner_reach.base4_leg;
			}
			else
			{
				// The same three-part test as the two-out dive: only a non-outfield hit to the
				// next base while advancing keeps the normal run.
				if ( runnerAIMgr.hitBallType == HITBALL_CATCH_TYPE.OutfieldHit_Short || runnerAIMgr.hitBallType == HITBALL_CATCH_TYPE.OutfieldHit_Long ||
						runner.targetBase != runner.startBase + 1 || runner.isAdvance == false )
				{
					return runner_reach.base23_leg;
				}
				else
				{
					return runner_reach.base23_normal;
				}
			}
		}
		else																					// general normal run.
		{
			if ( true == runner.isAdvance )	// 자진 진루 모션.
			{
				// An advancing runner with a slow reach time runs normally into home but dives
				// head-first into second or third.
				return runner.targetBase == Match.BaseType.Base_H ? runner_reach.base4_normal : runner_reach.base23_head_first;
			}
			else
			{
				// 본루 일 경우 일반 주루가 없다.
				if ( runner.targetBase == Match.BaseType.Base_H )
				{
					// Home never gets the overrun-and-return choice.
					return runner_reach.base4_normal;
				}

				if ( runnerReachTime < RunnerMotionConstTBL.GetData( RunnerMotionConstType.bentLegRandomTime ) )		// over return / normal 50:50
				{
					// Between bentLegTime and bentLegRandomTime, the runner overruns and returns
					// half the time; at or above bentLegRandomTime it always runs normally.
					return Match.MatchUtility.CheckRandomPer100( 50f ) == true ? runner_reach.base23_over_return : runner_reach.base23_normal;
				}
				else																		// 주자 거리가 본루에 가까움.
				{
					return runner_reach.base23_normal;
				}
			}
		}
	}

	/// <summary>
	/// 러너 목적지 진입 모션을 설정한다.( 루 베이스 전용 )
	/// 루 베이스의 경우 타구에 따른 투수의 공 처리 로직을 따른다.
	/// </summary>
	public void SetReachmotion_BaseReach()
	{
		// Acts only on a runner not out whose target base equals its reserved base.
		if ( runner.targetBase == runner.reserveBase && false == runner.isOut )
		{
			// 이벤트 모션을 취하는 상황에서는 진입 모션을 바로 취하지 않는다.
			if ( this.target_player.parameter.GetInt( atk_runner.nRunnerEventValue.ToString() ) != 0 ||
				 this.target_player.parameter.GetInt( atk_runner.nEndType.ToString() ) != 0 )
			{
				// Any nonzero event or end type already on the animator blocks this, so a chosen
				// reach motion is never replaced by the plain one.
				return;
			}

			Match.BaseType targetBase = Match.BaseType.None;

			// 러너가 진루 중인 경우 목표 베이스를 억지로 바꿔준다.		(fly, 땅볼을 치고 진루하면서 슬라이딩하는 모션을 방지)(runner_reach.base23_normal)
			targetBase = runner.targetBase;
			// For an advancing runner with no distance chosen yet, the motion follows currentBase
			// + 1 instead of the real target. For example, a runner on Base_2 targeting Base_H
			// gets base23_normal, not base4_normal.
			if ( true == runner.isAdvance && 0f == runner.motion.reachmotionDist )
			{
				targetBase = runner.currentBase + 1;
			}

			// 모션.
			runner_reach curReachType = runner_reach.none;
			// An unmatched base, such as None, leaves runner_reach.none.
			switch ( targetBase )
			{
				case Match.BaseType.Base_1: curReachType = runner_reach.base1_normal;	break;
				case Match.BaseType.Base_2: curReachType = runner_reach.base23_normal;	break;
				case Match.BaseType.Base_3: curReachType = runner_reach.base23_normal;	break;
				case Match.BaseType.Base_H: curReachType = runner_reach.base4_normal;	break;
			}

			// 해당 모션 발동.
			runner.motion.SetReachMotion( curReachType, true, false );
		}
	}
	#endregion functions.

	#region public functions.
	#region Hit.
	/// <summary>
	/// 타자 타격 모션을 설정한다.
	/// </summary>
	/// <param name="hitstep">The hit step.</param>
	public void OnBatterHitStepMotion( batter_hitstep hitstep )
	{
		// Returns before writing anything when the player has no parameter set, so no animator
		// state changes.
		if( null == runner.player.parameter )	return;

		// 타격 모션 설정
		runner.player.parameter.SetInt( atk_batter.nHitStep.ToString(), ( int ) hitstep );
		// Bunt readiness, strike zone and swing type are copied from gameInfo on every step,
		// before the step-specific flags.
		runner.player.parameter.SetBool( atk_batter.bBunt.ToString(), gameMgr.gameInfo.isBuntReady );
		runner.player.parameter.SetInt( atk_batter.nStrikeZone.ToString(), ( int ) gameMgr.gameInfo.strikezoneType );
		runner.player.parameter.SetInt( atk_batter.nSwing.ToString(), ( int ) gameMgr.gameInfo.swingType );

		// wait clears all three flags, ready sets only ready, and hit and swing both set ready and
		// swing, with the hit flag taken from gameInfo.isHit.
		switch ( hitstep )
		{
			case batter_hitstep.wait :  SetHitStepParameter( false, false, false ); break;
			case batter_hitstep.ready : SetHitStepParameter( true, false, false ); break;
			case batter_hitstep.hit :   SetHitStepParameter( true, gameMgr.gameInfo.isHit, true ); break;
			case batter_hitstep.swing : SetHitStepParameter( true, gameMgr.gameInfo.isHit, true ); break;

			case batter_hitstep.cancel:
			{
				// 공을 치지 않은 경우 swing 상태를 취지 않도록 한다.
				Vector3 strikeCenter	= Match.MatchUtility.strikeZoneCenter;
				Rect strikeSize			= Match.MatchUtility.strikeZoneSize;
				Vector2 ballPos			= gameMgr.gameInfo.pitchPos;

				int batterValue = 0;
				if ( true == runner.player.isLeftHand && strikeCenter.x + strikeSize.width / 2f < ballPos.x )	{ batterValue = 1; }
				if ( false == runner.player.isLeftHand && strikeCenter.x - strikeSize.width / 2f > ballPos.x )	{ batterValue = 1; }

				this.runner.player.parameter.SetInt( atk_batter.nBatterValue.ToString(), batterValue );
				// A cancelled swing keeps the ready pose with hit and swing both false.
				SetHitStepParameter( true, false, false );
			}
			break;
		}
	}

	/// <summary>
	/// 타자 타격 모션 설정 값을 변경한다
	/// </summary>
	/// <param name="ready">if set to <c>true</c> [ready].</param>
	/// <param name="hit">if set to <c>true</c> [hit].</param>
	/// <param name="swing">if set to <c>true</c> [swing].</param>
	private void SetHitStepParameter( bool ready, bool hit, bool swing )
	{
		// The three flags are written before the offence triggers are reset, and tCurrBatter is
		// then set.
		runner.player.parameter.SetBool( atk_batter.bReady.ToString(), ready );
		runner.player.parameter.SetBool( atk_batter.bHit.ToString(), hit );
		runner.player.parameter.SetBool( atk_batter.bSwing.ToString(), swing );
		runner.player.parameter.ResetTrigger_Offence();
		runner.player.parameter.SetTrigger( atk_common.tCurrBatter.ToString(), false );
	}

	/// <summary>
	/// 해당 사각에 포지션이 있는 경우의 배열.
	/// </summary>
	/// <param name="blendX">지정 스윙.</param>
	/// <param name="blendY">지정 스윙.</param>
	/// <param name="bLeft">좌타석 스윙.</param>
	/// <returns><see cref="strikezoneArea"/>.</returns>
	public strikezoneArea GetHitBlendXYIndex( float blendX, float blendY, bool bLeft )
	{
		// 상하 사각의 배열 타입을 정합니다.
		strikezoneArea index = strikezoneArea.mid_center;
		// The column is chosen first using dead zone D: below -D is left, D or above is right,
		// anything between is centre. With D = 0.2, x = 0.2 counts as right and x = -0.2 as
		// centre.
		if ( blendX < -GameConfigTBL.GetData( GameConfigType.HitBlendDeadZone_X ) ) 
		{
			index = strikezoneArea.top_left;
		}
		else if ( blendX >= GameConfigTBL.GetData( GameConfigType.HitBlendDeadZone_X ) ) 
		{
			index = strikezoneArea.top_right;
		}
		else
		{
			index = strikezoneArea.top_center;
		}

		// 그 이후 상하 스윙을 판별하여 해당 사각을 리턴합니다.
		if ( blendY < -GameConfigTBL.GetData( GameConfigType.HitBlendDeadZone_Y ) ) 
		{
			// The row is then applied to that column: Y below -D moves it to bottom, Y of D or
			// above keeps top, anything between moves it to mid.
			switch ( index )
			{
				case strikezoneArea.top_left : index = strikezoneArea.bottom_left; break;
				case strikezoneArea.top_center : index = strikezoneArea.bottom_center; break;
				case strikezoneArea.top_right : index = strikezoneArea.bottom_right; break;
			}
		}
		else if ( blendY >= GameConfigTBL.GetData( GameConfigType.HitBlendDeadZone_Y ) ) 
		{
			switch ( index )
			{
				case strikezoneArea.top_left : index = strikezoneArea.top_left; break;
				case strikezoneArea.top_center : index = strikezoneArea.top_center; break;
				case strikezoneArea.top_right : index = strikezoneArea.top_right; break;
			}
		}
		else
		{
			switch ( index )
			{
				case strikezoneArea.top_left : index = strikezoneArea.mid_left; break;
				case strikezoneArea.top_center : index = strikezoneArea.mid_center; break;
				case strikezoneArea.top_right : index = strikezoneArea.mid_right; break;
			}
		}

		// bLeft does not affect the result.
		return index;
	}

    /// <summary>
    /// 타자 스윙 모션 타입과 스트라이크 존 영역을 구한다.
    /// </summary>
    /// <param name="isBunt">번트여부.</param>
    /// <param name="swingType">스윙 타입.</param>
    /// <param name="zoneType">영역 타입.</param>
    public void GetHitSwingMotion( bool isBunt, out batter_swing swingType, out strikezoneArea zoneType )
	{
		// Each axis stays 0 when the indicator sits exactly on the zone centre.
		float dirX = 0f;
		float dirY = 0f;

		Vector3 strikeCenter		= Match.MatchUtility.strikeZoneCenter;
		Rect strikeSize				= Match.MatchUtility.strikeZoneSize;

		// 존에 대한 5방향 체크 시작.
		if ( gameMgr.gameInfo.hitIndicatorPos.x > strikeCenter.x )
		{
		    // The X value comes from MatchUtility.Ratio over the span from centre to the right
		    // edge; the left side uses the left edge and is negated, so the sign gives the side.
		    dirX = Match.MatchUtility.Ratio( strikeCenter.x, strikeCenter.x + ( strikeSize.width / 2f ), gameMgr.gameInfo.hitIndicatorPos.x );
		}
		else if ( gameMgr.gameInfo.hitIndicatorPos.x < strikeCenter.x )
		{
		    dirX = -Match.MatchUtility.Ratio( strikeCenter.x, strikeCenter.x - ( strikeSize.width / 2f ), gameMgr.gameInfo.hitIndicatorPos.x );
		}

		if ( gameMgr.gameInfo.hitIndicatorPos.y > strikeCenter.y )
		{
		    dirY = Match.MatchUtility.Ratio( strikeCenter.y, strikeCenter.y + ( strikeSize.height / 2f ), gameMgr.gameInfo.hitIndicatorPos.y );
		}
		else if ( gameMgr.gameInfo.hitIndicatorPos.y < strikeCenter.y )
		{
		    dirY = -Match.MatchUtility.Ratio( strikeCenter.y, strikeCenter.y - ( strikeSize.height / 2f ), gameMgr.gameInfo.hitIndicatorPos.y );
		}

		// The blend values are written before the zone is classified, so the animator gets them
		// even when the zone stays mid_center.
		target_param.SetFloat( runner_blend.fHitBlendX.ToString(), dirX );
		target_param.SetFloat( runner_blend.fHitBlendY.ToString(), dirY );

		zoneType = strikezoneArea.mid_center;
		{
			// Both bounds are strict here, while GetHitBlendXYIndex treats a value of D or above
			// as outside. So a value exactly equal to D on each axis stays mid_center.
			if ( dirX < -GameConfigTBL.GetData( GameConfigType.HitBlendDeadZone_X ) || 
				 dirX > GameConfigTBL.GetData( GameConfigType.HitBlendDeadZone_X ) || 
				 dirY < -GameConfigTBL.GetData( GameConfigType.HitBlendDeadZone_Y ) || 
				 dirY > GameConfigTBL.GetData( GameConfigType.HitBlendDeadZone_Y ) )
			{
				// bLeft is passed along, but the cell depends only on dirX and dirY.
				zoneType = GetHitBlendXYIndex( dirX, dirY, runner.player.isLeftHand );
			}
		}

		// A fair hit picks from GetHitSwingType; a foul on a hit picks from GetHutSwingType.
		if ( true == gameMgr.gameInfo.isHit )
		{
			if ( false == gameMgr.gameInfo.isFoul )
			{
				swingType = GetHitSwingType( runner.player, zoneType, isBunt );
			}
			else
			{
				swingType = GetHutSwingType( runner.player, zoneType, isBunt );
			}

			// Both homerun swings replace the zone with mid_center.
			if ( batter_swing.hit_homerun_1	== swingType || batter_swing.hit_homerun_2	== swingType )
			{
				zoneType = strikezoneArea.mid_center;	
			}
		}
		else
		{
			// A hit-by-pitch without a hit always uses hit_normal; any other non-hit uses
			// GetHutSwingType.
			if ( true == gameMgr.gameInfo.isHitByPitch ) { swingType = batter_swing.hit_normal; }
			else
			{
				swingType = GetHutSwingType( runner.player, zoneType, isBunt );
			}
		}
	}

	/// <summary>
	/// 타자 스윙 타입을 구한다
	/// </summary>
	/// <param name="player">The player.</param>
	/// <param name="index">The index.</param>
	/// <param name="isBunt">if set to <c>true</c> [is bunt].</param>
	/// <returns><see cref="batter_swing"/></returns>
	public batter_swing GetHitSwingType( Match.Player player, strikezoneArea index, bool isBunt = false  )
	{
		// A bunt wins over distance and hit result; player and index do not affect the result.
		if ( true == isBunt )
		{
			return batter_swing.bunt_swing;
		}

		float fDistance = gameMgr.gameInfo.impactDistance;
		// A homerun swing needs both a distance of at least bigHomerunDistance and a Homerun
		// result. A long non-homerun falls to the power check, for example when the distance
		// reaches bigHitDistance.
		if ( Singleton<GameGlobal>.Inst.bigHomerunDistance <= fDistance && true == ( Match.HitResult.Homerun == gameMgr.gameInfo.hitResult ) )	// 홈런
		{
			return ( MatchUtility.CheckRandomPer100( 50f ) == true ) ? batter_swing.hit_homerun_1 : batter_swing.hit_homerun_2;
		}
		else if ( Singleton<GameGlobal>.Inst.bigHitDistance <= fDistance )
		{
			return batter_swing.hit_power;
		}
		else
		{
			return batter_swing.hit_normal;
		}
	}

	/// <summary>
	/// 타자 파울 스윙 타입을 구한다
	/// </summary>
	/// <param name="player">The player.</param>
	/// <param name="index">The index.</param>
	/// <param name="isBunt">if set to <c>true</c> [is bunt].</param>
	/// <returns><see cref="batter_swing"/></returns>
	public batter_swing GetFoulSwingType( Match.Player player, strikezoneArea index, bool isBunt = false  )
	{
		// Only the bunt flag matters here.
		if ( true == isBunt )
		{
			return batter_swing.bunt_foul;
		}

		return batter_swing.foul;
	}

	/// <summary>
	/// 타자 헛스윙 타입을 구한다
	/// </summary>
	/// <param name="player">The player.</param>
	/// <param name="index">The index.</param>
	/// <param name="isBunt">if set to <c>true</c> [is bunt].</param>
	/// <returns><see cref="batter_swing"/></returns>
	public batter_swing GetHutSwingType( Match.Player player, strikezoneArea index, bool isBunt = false  )
	{
		// With two or more strikes: a bunt gives bunt_miss_out on a miss and bunt_foul on contact,
		// and a non-foul miss gives miss_out. A two-strike foul without a bunt falls through to
		// plain miss.
		if( gameMgr.gameInfo.strikeCount >= 2 )
		{
			if( true == isBunt )
			{
				return ( false == gameMgr.gameInfo.isHit ) ? batter_swing.bunt_out : batter_swing.bunt_foul;
			}

			if( false == gameMgr.gameInfo.isFoul ) { return batter_swing.miss_out; }
		}

		if ( true == isBunt )
		{
			// Below two strikes, a bunt gives bunt_foul when gameInfo.isFoul is set and bunt_miss
			// otherwise.
			return ( true == gameMgr.gameInfo.isFoul ) ? batter_swing.bunt_foul : batter_swing.bunt_miss;
		}

		return batter_swing.miss;
	}
	#endregion Hit.

	#region Runner.
	/// <summary>
	/// 러너 주자 주행 가속/방향 스위치.
	/// </summary>
	/// <param name="accel">가속 Blend 상태 값.</param>
	/// <param name="direction">방향 Blend 상태 값.</param>
	public void SetRunBlend( float accel, float direction )
	{
		// Both blends are written to the runner's own player parameters, not target_param.
		runner.player.parameter.SetFloat( runner_blend.fAccelBlend.ToString(), accel );
		runner.player.parameter.SetFloat( runner_blend.fDirectionBlend.ToString(), direction );
	}

	/// <summary>
	/// 러너 주자 주행 시 단계별 모션을 설정한다.
	/// </summary>
	/// <param name="runstep">단계.</param>
	/// <param name="forcePlay">단계 변환 모션 강제 플레이.</param>
	public void SetRunStepMotion( runner_runstep runstep, bool forcePlay = false )
	{
		// Every run-step change resets the blends to accel 1 and direction 0.5, overwriting any
		// earlier SetRunBlend values.
		SetRunBlend( 1f, 0.5f );

		runner.player.parameter.SetInt( atk_runner.nRunStep.ToString(), ( int ) runstep );
		// Without forcePlay only nRunStep changes, and the animator picks it up on its own
		// transitions.
		if ( true == forcePlay )
		{
			runner.player.parameter.ResetTrigger_Offence();
			runner.player.parameter.SetTrigger( atk_common.tRun.ToString(), true, 1 );
		}
	}

	/// <summary>
	/// 목적지 종착 타입을 설정한다.
	/// </summary>
	/// <param name="reach">종착 타입.</param>
	/// <param name="forcePlay">타입 변환 모션 강제 플레이.</param>
	public void SetRunEndMotion( runner_reach reach, bool forcePlay = false )
	{
		// Forcing also sets the run step to end and fires tRun.
		runner.player.parameter.SetInt( atk_runner.nEndType.ToString(), ( int ) reach );
		if ( true == forcePlay )
		{
			SetRunStepMotion( runner_runstep.end, true );
		}
	}

	/// <summary>
	/// 주자 이벤트 셋팅.
	/// </summary>
	/// <param name="action">이벤트.</param>
	/// <param name="value">값.</param>
	public void SetRunEventAction( runner_event action, int value = 0 )
	{
		// 이벤트.
		this.runner.player.parameter.SetInt( atk_runner.nRunnerEventValue.ToString(), ( int )action );
		// The event and its value are both written before the trigger, so the animator reads them
		// together.
		this.runner.player.parameter.SetInt( atk_runner.nRunnerValue.ToString(), value );
		runner.player.parameter.SetTrigger( atk_runner.tRunnerEvent.ToString(), false );
	}
	#endregion Runner.
	#endregion functions.
}
