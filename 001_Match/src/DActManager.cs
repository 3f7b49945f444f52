/*
 * Turns catch, throw, tag and positioning decisions into timed actions on a DPlayer. Each method
 * clears or keeps the player's pending actions, then queues animations, rotations, moves and
 * head-look on that player's timeline, with times given as absolute match time. CatchAct relies on
 * SetupCatchMove, and ThrowCatchAct relies on RunActFunction, to work out the running part of a
 * play. FieldFormationAct picks where a player should face by reading the hit-catch, throw-catch
 * and throw managers and the ball holder from the shared DCoreManager. CatchAct sets the player's
 * EndMotionTime, which CatchEndAct later reads, so CatchAct must run before CatchEndAct for the
 * same player.
 */
using UnityEngine;
using Match;

public class DActManager
{
	/// <summary>
	/// Supplies the current match time, the ball, the catch and throw managers, and player lookup.
	/// ThrowAct, ThrowCatchAct and FieldFormationAct read it; it is set once in the constructor and
	/// never replaced.
	/// </summary>
	private DCoreManager coreManager;

	public DActManager(DCoreManager cm)
	{
		coreManager = cm;
	}

	/// <summary>
	/// Schedules a fielder's catch of a batted ball and returns the time the approach movement
	/// ends, as given by SetupCatchMove. A null catchInfo resets the player and returns 0, with
	/// nothing scheduled. Without motion data the default reaction time is used and hit-catch type
	/// 0 is sent to the animator.
	/// </summary>
	public float CatchAct(DPlayer player, float CurTime, BallPhysics ball, DHitCatchInfo catchInfo)
	{
		// The reset comes before the null check, so a null catchInfo still leaves the player
		// reset.
		player.Reset (true);
		if( catchInfo == null ) return 0;

		Vector3 catchPos = catchInfo.Position;
		DHitCatchMotionInfo motionInfo = catchInfo.MotionInfo;
		float fHitCatchStartTime = catchInfo.Time;
		bool toOriginalEndAct = catchInfo.IsToOriginalEndAct;
		bool bFenceHit = catchInfo.IsPlayerFenceHit;
		// The fence target starts equal to the catch point; catchPos may later move onto the
		// fence, while this copy keeps the original point.
		Vector3 fenceHitTargetPos = catchInfo.Position;
		HIT_CATCH_MOVE_TYPE actMoveType = catchInfo.MoveType;
		
		int hitCatchType = 0;
		float CatchReactionTime = DDefine.CatchReactionTime;
		if( motionInfo != null )
		{
			hitCatchType = motionInfo.ParameterValue;
			CatchReactionTime = motionInfo.MotionTime;
			
			player.StateParameter = hitCatchType;
			// StateEndTime and EndMotionTime are measured from the catch time. A fence hit
			// overrides both with the same fence delay, so the two end at the same moment.
			player.StateEndTime = fHitCatchStartTime + motionInfo.DelayTime;
			player.EndMotionTime = fHitCatchStartTime + motionInfo.CommonEndMotionTime;
			if (bFenceHit)
			{
				player.StateEndTime = fHitCatchStartTime + DDefine.FenceHitDelay;
				player.EndMotionTime = fHitCatchStartTime + DDefine.FenceHitDelay;
			}
			else if(motionInfo.DelayRotateType == 1 && !toOriginalEndAct)
            {
				// A delayed turn back toward the mound point starts 0.2 s after the catch. It is
				// skipped when the catch blends into its original end motion.
				player.AddActRotation(fHitCatchStartTime + 0.2f, motionInfo.DelayTime, fenceHitTargetPos, new Vector3(0f, 0f, DDefine.Mound_Dist), false, false, false);
            }
		}

		float curTime = CurTime;
		if (player.OnDelay)
		{
			// A player flagged OnDelay starts moving Pitcher_Delay later. Only the movement start
			// shifts; the catch time stays the same.
			curTime = CurTime + DDefine.Pitcher_Delay;
		}

		player.SetParameterBool ("HitCatchToEndMotion", toOriginalEndAct);
		player.SetParameter ("HitCatchType", hitCatchType);
		// SetupCatchMove runs before the animation clear below, so the Run and Ready animations it
		// queues for earlier times survive. Only animations not yet started at the reaction start
		// are dropped.
		float fMoveEndTime = SetupCatchMove (player, ball, curTime, fHitCatchStartTime, fenceHitTargetPos, motionInfo, CatchReactionTime, actMoveType);
		player.ClearNotStartAct (D_ACT_TYPE.Animation, fHitCatchStartTime - CatchReactionTime);
		// HitCatch begins one reaction time before the ball arrives. For example, a catch at 4.0 s
		// with a 0.6 s motion time starts the animation at 3.4 s.
		player.AddActAnimation ( fHitCatchStartTime - CatchReactionTime, "HitCatch");

		if (bFenceHit)
		{
			RaycastHit hit;
			// Both ray ends are set to a height of 0.2 so the cast runs parallel to the ground. It
			// runs from the feet toward the catch point and reaches 3 beyond it, so a fence just
			// past the catch point is still found.
			Vector3 tmpBallPos = catchPos;
			Vector3 tmpPos = player.FootStepPos;
			tmpPos.y = tmpBallPos.y = 0.2f;
			int layer_mask = PhysicsUtil.MakeLayer(GameObjectLayer.VisCollision);
			if( Physics.Raycast(tmpPos, tmpBallPos - tmpPos, out hit, Vector3.Distance(tmpPos, tmpBallPos) + 3f, layer_mask ))
			{
				catchPos = hit.point;
				catchPos.y = 0f;
				// The fence hit point is flattened to the ground and moved by ExtendVector with
				// -0.8 along the line from the catch point. If nothing is hit, catchPos stays at
				// the catch point.
				catchPos = MatchUtility.ExtendVector (fenceHitTargetPos, catchPos, -0.8f);
			}
			player.AddActAnimation ( fHitCatchStartTime + 0.5f, "FenceHit");
			// Half a second after the catch, the player plays FenceHit and turns toward a point
			// extended 2 past catchPos from the origin. Meanwhile a 1.2 s move slides the player
			// from the catch point to catchPos.
			player.AddActRotation (fHitCatchStartTime + 0.5f, 0.5f, catchPos, MatchUtility.ExtendVector (Vector3.zero, catchPos, 2f), false, false, false);
			
			player.AddActMove (fHitCatchStartTime, fHitCatchStartTime + 1.2f, fenceHitTargetPos, catchPos, true);
		}
		
		return fMoveEndTime;
	}

	/// <summary>
	/// Queues the run to the catch point and returns the time the approach ends. The move type
	/// comes from data.MoveType, defaulting to AT_BALL_REACH_TIME; a forceMoveType other than None
	/// overrides both. Each fallback recurses with AT_BALL_REACH_TIME forced, and that case never
	/// recurses, so at most one extra call is made. NO_MOVE and unlisted types return fTime.
	/// </summary>
	private float SetupCatchMove(DPlayer player, BallPhysics ball, float fStartTime, float fTime, Vector3 vPos, DHitCatchMotionInfo data, float CatchReactionTime, HIT_CATCH_MOVE_TYPE forceMoveType = HIT_CATCH_MOVE_TYPE.None)
	{
        // This branch handles a start time later than the start of the catch reaction, which
        // leaves no room for a run-up. The player snaps to face the catch point within 0.01 s,
        // turns toward the origin until the catch, and moves straight to the catch point shifted
        // sideways by CatchPosAdjustX.
        if (fStartTime > (fTime - CatchReactionTime))
        {
			player.AddActRotation (fStartTime, 0.01f, player.FootStepPos, vPos, false, false, false);
			player.AddActRotation (fStartTime + 0.01f, fTime, vPos, Vector3.zero, false, true, false);
			// The sideways adjustment is mirrored for left-handed players: the sign of
			// CatchPosAdjustX flips, so the shift lands on the other side.
			vPos = PhysicsUtil.CalcAdjustXZPosition (vPos, data == null ? 0f : (!player.GetPlayer().isLeftHand ? data.CatchPosAdjustX : -data.CatchPosAdjustX), 0f);
			player.AddActMove (fStartTime, fTime, player.FootStepPos, vPos, false);
            return fTime;
        }

		HIT_CATCH_MOVE_TYPE moveType = HIT_CATCH_MOVE_TYPE.AT_BALL_REACH_TIME;
		if (data != null)
		{
			moveType = (HIT_CATCH_MOVE_TYPE)data.MoveType;
		}
		if( forceMoveType != HIT_CATCH_MOVE_TYPE.None )
		{
			moveType = forceMoveType;
		}

		switch (moveType) 
		{
			case HIT_CATCH_MOVE_TYPE.NO_MOVE:
			{
				player.AddActAnimation (0f, "DefenseReady", "DefenseReadyType", 201);
				break;
			}
			// The run has two parts: an accelerating run to LastStepStartPos that ends when the
			// reaction begins, then a plain move covering the last step during the reaction time.
			case HIT_CATCH_MOVE_TYPE.AT_BALL_REACH_TIME_2STEP:
			{
				
				// 터치 리액션 시작 타임
				float StartMoveTime = fTime - CatchReactionTime;
				
				// If the reaction would begin before the player starts moving, there is no time
				// for the first part, so the single-step move is used instead.
				if( StartMoveTime < fStartTime )
				{
					return SetupCatchMove( player, ball, fStartTime, fTime, vPos, data, CatchReactionTime, HIT_CATCH_MOVE_TYPE.AT_BALL_REACH_TIME );
				}

				vPos = PhysicsUtil.CalcAdjustXZPosition( vPos, !player.GetPlayer().isLeftHand ? data.CatchPosAdjustX : -data.CatchPosAdjustX, 0f );

				// LastStepStartPos is the catch point shifted by the ActStart adjustments, again
				// mirrored for left-handers. A non-zero ActStartAdjustDist then pushes it along
				// the line from the player's feet.
				Vector3 LastStepStartPos = PhysicsUtil.CalcAdjustXZPosition(vPos, !player.GetPlayer().isLeftHand ? data.ActStartPosAdjustX : -data.ActStartPosAdjustX, data.ActStartPosAdjustZ );
				if( data.ActStartAdjustDist != 0 )
				{
					LastStepStartPos = MatchUtility.ExtendVector(player.FootStepPos, LastStepStartPos, data.ActStartAdjustDist );
				}
				if(data.CatchPosAdjustZ != 0f)
				{
					vPos = MatchUtility.ExtendVector(player.FootStepPos, vPos, data.CatchPosAdjustZ);
				}

				float fLastStepDist = Vector3.Distance( LastStepStartPos, vPos );
				float fPreDist = Vector3.Distance( player.FootStepPos, vPos );

				// When the last step would be longer than the whole distance from the feet to the
				// catch point, the two-part plan would send the player past the ball, so the
				// single move is used.
				if( fLastStepDist > fPreDist )
				{
					return SetupCatchMove( player, ball, fStartTime, fTime, vPos, data, CatchReactionTime, HIT_CATCH_MOVE_TYPE.AT_BALL_REACH_TIME );
				}
				
				player.AddActRotation( fStartTime + DDefine.Run_Rotate_Delay, DDefine.Run_Rotate_Duration, player.FootStepPos, LastStepStartPos, false, false, false );
				// The accelerating run ends exactly where and when the plain final move begins.
				// This keeps the path continuous at StartMoveTime.
				player.AddActMoveAccel( fStartTime, StartMoveTime, player.FootStepPos, LastStepStartPos, false);
				player.AddActMove( StartMoveTime, fTime, LastStepStartPos, vPos, false );

				player.AddActAnimation( fStartTime, "Run", "RunType", DPlayerFunc.GetDirectionalRunType( player, DEFENSE_RUN_TYPE.Fast, vPos, Vector3.Normalize( Vector3.zero - player.FootStepPos ) ));
				// The catcher always turns along the last step. Other roles pick their turn from
				// RotateType, where any value above 2 behaves like the catcher.
				if( player.DefenseRole == E_PLAYER_POSITION.ePP_C )
				{
					player.AddActRotation( StartMoveTime, CatchReactionTime, LastStepStartPos, vPos, false, false, false );
				}
				else
				{
					switch( data.RotateType )
					{
					case 0: break; // no look
					case 1: // 마지막 스텝는 타겟 볼 방향으로
						player.AddActRotation( StartMoveTime, DDefine.Fast_Rotation_Time, vPos, Vector3.zero, false, true, false );
						break;
					case 2: // 마지막 스텝는 볼 캐칭위치로, 캐치 직전은 target base
						player.AddActRotation( StartMoveTime, CatchReactionTime, vPos, Vector3.zero, false, true, false );
						break;
					default:
						player.AddActRotation( StartMoveTime, CatchReactionTime, LastStepStartPos, vPos, false, false, false );
						break;
					}
				}
				
				player.AddHeadLook( fStartTime, StartMoveTime, DDefine.Catch_LookAt_Weight );

				// The returned time is the start of the last step, not the catch time.
				return StartMoveTime;
			}
			case HIT_CATCH_MOVE_TYPE.AT_BALL_REACH_TIME:
			{
				// The single-step move applies both X and Z catch adjustments in
				// CalcAdjustXZPosition, and then applies the Z adjustment again through
				// ExtendVector when it is non-zero.
				if( data != null )
				{
					vPos = PhysicsUtil.CalcAdjustXZPosition( vPos, !player.GetPlayer().isLeftHand ? data.CatchPosAdjustX : -data.CatchPosAdjustX, data.CatchPosAdjustZ );
					if(data.CatchPosAdjustZ != 0f)
					{
						vPos = MatchUtility.ExtendVector(player.FootStepPos, vPos, data.CatchPosAdjustZ);
					}
				}

				player.AddActRotation( fStartTime, DDefine.Run_Rotate_Duration, player.FootStepPos, vPos, false, false, false );
				// One accelerating move covers the whole trip from the current feet position to
				// the catch point. It lasts from the start time until the ball arrives.
				player.AddActMoveAccel( fStartTime, fTime, player.FootStepPos, vPos, false );	

				player.AddActAnimation( fStartTime, "Run", "RunType", DPlayerFunc.GetDirectionalRunType( player, DEFENSE_RUN_TYPE.Fast, vPos, Vector3.Normalize( Vector3.zero - player.FootStepPos ) ));
				// Only RotateType 1 adds a turn here, and only for players other than the catcher.
				// Types 0, 2 and others queue no final turn.
				if( player.DefenseRole != E_PLAYER_POSITION.ePP_C && data != null )
				{
					switch( data.RotateType )
					{
					case 0: break; // no look
					case 1: // 마지막 스텝는 타겟 볼 방향으로
						player.AddActRotation( fTime - CatchReactionTime, CatchReactionTime, vPos, Vector3.zero, false, true, false );
						break;
					}
				}
				
				
				player.AddHeadLook( fStartTime, fTime - CatchReactionTime, DDefine.Catch_LookAt_Weight );
				
				return fTime;
			}
			case HIT_CATCH_MOVE_TYPE.GROUND_ARRIVE_AND_WAIT:
			{
				// 도착후 대기
				float fReachTime = player.Catch_Reach_Time( player.FootStepPos, vPos, true, false, false ) + fStartTime;
				
				// If the player would arrive after the reaction should begin, waiting is
				// impossible, so the plan falls back to the single-step move.
				if( fReachTime > ( fTime - CatchReactionTime ) )
				{
					return SetupCatchMove( player, ball, fStartTime, fTime, vPos, data, CatchReactionTime, HIT_CATCH_MOVE_TYPE.AT_BALL_REACH_TIME );
				}
				
				player.AddHeadLook( fStartTime, fTime, DDefine.Catch_LookAt_Weight );
				player.AddActRotation( fStartTime, DDefine.Fast_Rotation_Time, player.FootStepPos, vPos, false, false, false );
				// Run and Ready animations are queued only if movement starts before the reaction.
				// The Run clip is skipped when the trip lasts 0.25 s or less. For example, with
				// start 1.0 and arrival 1.2, only DefenseReady is queued, at arrival minus
				// Ground_Arrive_Stop_Time.
				if( fStartTime < ( fTime - CatchReactionTime ) )
				{
					if( ( fReachTime - 0.25f ) > fStartTime)
					{
						player.AddActAnimation( fStartTime, "Run", "RunType", DPlayerFunc.GetDirectionalRunType( player, DEFENSE_RUN_TYPE.Fast, vPos, Vector3.Normalize( Vector3.zero - player.FootStepPos ) ));
					}

					player.AddActAnimation( fReachTime - DDefine.Ground_Arrive_Stop_Time, "DefenseReady", "DefenseReadyType", 201);
					player.AddActRotation( fReachTime - DDefine.Ground_Arrive_Stop_Time, DDefine.Fast_Rotation_Time, vPos, Vector3.zero, false, false, false );
				}
				player.AddActMoveAccel( fStartTime, fReachTime, player.FootStepPos, vPos, false );


				// After arriving, players other than the catcher turn from the catch point toward
				// the origin. The method returns the arrival time, not the catch time.
				if( player.DefenseRole != E_PLAYER_POSITION.ePP_C )
				{
					player.AddActRotation( fReachTime, DDefine.Default_Rotation_Time, vPos, Vector3.zero, false, false, false );
				}
				
				return fReachTime;
			}
            case HIT_CATCH_MOVE_TYPE.FLY_ARRIVE_AND_WAIT:
            {
				// vPos here becomes the ActStart-adjusted point. pos50cm, the point the player
				// actually runs to, applies the Catch adjustments on top of it.
				vPos = PhysicsUtil.CalcAdjustXZPosition( vPos, !player.GetPlayer().isLeftHand ? data.ActStartPosAdjustX : -data.ActStartPosAdjustX, data.ActStartPosAdjustZ );

                float fDist = Vector3.Distance(player.FootStepPos, vPos);
				Vector3 pos50cm = PhysicsUtil.CalcAdjustXZPosition( vPos, !player.GetPlayer().isLeftHand ? data.CatchPosAdjustX : -data.CatchPosAdjustX, data.CatchPosAdjustZ );

				float ang;
		 		DEFENSE_DIRECTION eDir = DPlayerFunc.CalcDirection( Vector3.Normalize( -pos50cm ), player.GetPlayer().isLeftHand, vPos - pos50cm, out ang );
				
				float endTime = fTime - 1.0f;
                float catchReachTime;
                // 1m 이하
                if (fDist < 1.0f)
                {
					catchReachTime = player.Catch_Reach_Time(player.FootStepPos, pos50cm, false, false, true) + fStartTime;
					// 보내고
					player.AddActMoveAccel(fStartTime, catchReachTime, player.FootStepPos, pos50cm, false);
                }
                else
                {
                    // 스톱 후 roation 타고
                    float moveTime = fDist / player.Tough_Speed_By_Dist(fDist - 1.0f);
                    float waitTime = 0.5f;
                    catchReachTime = moveTime + waitTime + fStartTime;
					Vector3 stopPos = MatchUtility.ExtendVector(player.FootStepPos, pos50cm, -1f);
					player.AddActMoveAccel(fStartTime, moveTime + fStartTime, player.FootStepPos, stopPos, false);
					player.AddActMove(moveTime + fStartTime, catchReachTime, stopPos, pos50cm, false);
                }

				player.AddActRotation(fStartTime, DDefine.Fast_Rotation_Time, player.FootStepPos, vPos, false, false, false);
				if (catchReachTime - 0.5f > fStartTime)
				{
					player.AddActAnimation (fStartTime, "Run", "RunType", DPlayerFunc.GetDirectionalRunType(player, DEFENSE_RUN_TYPE.Fast, pos50cm, Vector3.Normalize(Vector3.zero - player.FootStepPos)));
				}
				// RunStop always starts 0.5 s before arrival, and Run is queued only when it would
				// start before that. Just before arrival, the player turns from pos50cm toward the
				// origin.
				player.AddActAnimation(catchReachTime - 0.5f, "RunStop", "RunStopType", 3 );
				player.AddActRotation(catchReachTime - 0.1f, DDefine.Fast_Rotation_Time, pos50cm, Vector3.zero, false, false, false);

                // Infielders play a random CallPlay variant when at least 1 s would remain before
                // endTime, which is one second before the catch. Range(0, 4) yields 0 to 3.
                if( player.GetPlayer().isInfielder && endTime > catchReachTime + 1.0f)
                {
					player.AddActAnimation(catchReachTime, "CallPlay", "CallPlayType", UnityEngine.Random.Range(0, 4));
                }

				player.AddHeadLook(fStartTime, catchReachTime, DDefine.Catch_LookAt_Weight);
                return catchReachTime;
            }
            case HIT_CATCH_MOVE_TYPE.FENCE_PLAY_MOVE:
            {
				float tBallImpactTime = ball.GetFenceImpactTime();

				Vector3 hitPos;
				float endTime, turnTime; 
				// FencePlay_Reach_Time returns, through out parameters, the point where the player
				// meets the ball coming off the fence, the time the player gets there, and how
				// long the turn back takes.
				player.FencePlay_Reach_Time( tBallImpactTime, ball.GetFenceImpactForce(), ball.GetPosition(tBallImpactTime), player.FootStepPos, vPos, out hitPos, out endTime, out turnTime );

				player.AddActRotation(fStartTime + DDefine.Run_Rotate_Delay, DDefine.Run_Rotate_Duration, player.FootStepPos, hitPos, false, false, false);
				player.AddActMoveAccel(fStartTime, endTime, player.FootStepPos, hitPos, false);
                if (endTime - 0.5f > fStartTime)
                {
					player.AddActAnimation(fStartTime, "Run", "RunType", DPlayerFunc.GetDirectionalRunType( player, DEFENSE_RUN_TYPE.Fast, vPos, Vector3.Normalize( Vector3.zero - player.FootStepPos ) ));
                }


				float ang;
				DEFENSE_DIRECTION eDir = DPlayerFunc.CalcDirection_WideSide( Vector3.Normalize(hitPos - player.FootStepPos), player.GetPlayer().isLeftHand, vPos - hitPos, out ang );
				// The stop clip depends on which side the catch point lies relative to the run
				// direction, as CalcDirection_WideSide reports. ForeHand selects one variant and
				// any other side selects the other.
				player.AddActAnimation(endTime - 0.5f, "RunStop", "RunStopType", (eDir == DEFENSE_DIRECTION.ForeHand) ? 11 : 12 );
				
				player.AddActRotation(tBallImpactTime + turnTime + DDefine.Run_Rotate_Delay, DDefine.Run_Rotate_Duration, hitPos, vPos, false, false, false);
				// After the ball strikes the fence and the turn time passes, the player runs from
				// the fence point to the catch point, arriving at fTime.
				player.AddActMoveAccel(tBallImpactTime + turnTime, fTime, hitPos, vPos, false);
				player.AddActAnimation(tBallImpactTime + turnTime, "Run", "RunType", 33 /* long */ );
				
                player.AddHeadLook( fStartTime, endTime, DDefine.Catch_LookAt_Weight );
                // The returned time is when the stop animation at the fence begins, 0.5 s before
                // the player reaches the fence point.
                return endTime - 0.5f;
            }
		}
		
		return fTime;
	}

	/// <summary>
	/// Queues the end-of-catch animation and a turn toward the mound point. Both start at
	/// player.EndMotionTime, so they depend on the value CatchAct stored; the fTime argument is not
	/// read.
	/// </summary>
	public void CatchEndAct( DPlayer player, float fTime)
	{
		player.AddActAnimation ( player.EndMotionTime, "CatchEnd");
		player.AddActRotation (player.EndMotionTime, DDefine.Default_Rotation_Time,  player.FootStepPos, new Vector3(0, 0, DDefine.Mound_Dist), true, false, false );
	}

	/// <summary>
	/// Schedules a throw. The motion data, when present, supplies the animator throw type, the
	/// motion length and the body-turn style. A null info or player does nothing.
	/// </summary>
	public void ThrowAct( DThrowInfo Info )
	{
		if( Info == null || null == Info.Player ) return;
		
		Info.Player.Reset( false );
		Info.Player.State = DEFENSE_STATE_TYPE.Throw;
		
		int throwType = 0; // thorw
		float ThrowTime = DDefine.General_Throw_Time;
		THROW_ROTATE_TYPE RotateType = THROW_ROTATE_TYPE.None;
		if( Info.MotionInfo != null )
		{
			throwType = Info.MotionInfo.ParameterValue;
			ThrowTime = Info.MotionInfo.MotionTime;
			RotateType = (THROW_ROTATE_TYPE)Info.MotionInfo.RotateType;
		}
		
		// All three timelines drop actions not yet started at the throw time, so earlier catch or
		// run actions cannot play over the throw.
		Info.Player.ClearNotStartAct( D_ACT_TYPE.Animation, Info.Time );
		Info.Player.ClearNotStartAct( D_ACT_TYPE.Rotation, Info.Time );
		Info.Player.ClearNotStartAct( D_ACT_TYPE.Move, Info.Time );

		Info.Player.RemoveStandAndTurn();
		
		Info.Player.SetParameter( "ThrowType", throwType );

		// WaitForThrow and a turn toward the target are queued WaitTime before the throw. This
		// happens only when the throw is not held.
		if( Info.WaitTime > 0f && !Info.bHold )
		{
			Info.Player.AddActAnimation( Info.Time - Info.WaitTime, "WaitForThrow" );
			Info.Player.AddActRotation( Info.Time - Info.WaitTime, DDefine.Fast_Rotation_Time, Info.Player.FootStepPos, Info.TargetPos, true, false, false );
		}

		// When the throw time is already past, the throw state is entered directly. The offset
		// coreManager.CurTime - Info.Time starts the clip as far in as the time already elapsed.
		// This path reads MotionInfo.MotionName.
		if( Info.Time < coreManager.CurTime && Info.MotionInfo != null )
		{
			Info.Player.CrossFadeInFixedTime( "DEFENDER.DEFENSE.NEW_THROW." + Info.MotionInfo.MotionName, 0.1f, 0, coreManager.CurTime - Info.Time );
		}
		else
		{
			Info.Player.AddActAnimation( Info.Time, "Throw");
		}
		
		switch( RotateType )
		{
		case THROW_ROTATE_TYPE.None: break;
		case THROW_ROTATE_TYPE.TO_TARGET:
			Info.Player.AddActRotation( Info.Time, ThrowTime, Info.Player.FootStepPos, Info.TargetPos, true, false, false );
			break;
		// The 90-degree variants turn the body sideways to the throw line; the direction flips for
		// left-handed players. They end 0.2 s before the motion does, and they run only when the
		// player's model exists.
		case THROW_ROTATE_TYPE.TO_TARGET_90DEGREE:
            if (Info.Player.GetPlayer() != null && Info.Player.GetPlayer().model != null)
            {
				Vector3 throwDir = Info.TargetPos - Info.Player.FootStepPos;
				Vector3 rotateDir;
				if (Info.Player.GetPlayer().isLeftHand)
				{
					rotateDir = PhysicsUtil.RotateVectorToAngle(throwDir, -90f);
				}
				else
				{
					rotateDir = PhysicsUtil.RotateVectorToAngle(throwDir, 90f);
				}
				Info.Player.AddActRotation(Info.Time, ThrowTime - 0.2f, Info.Player.FootStepPos, rotateDir + Info.Player.FootStepPos, false, false, false );
            }
            break;
		case THROW_ROTATE_TYPE.TO_TARGET_MINUS90DEGREE:
			if (Info.Player.GetPlayer() != null && Info.Player.GetPlayer().model != null)
			{
				Vector3 throwDir = Info.TargetPos - Info.Player.FootStepPos;
				Vector3 rotateDir;
				if (Info.Player.GetPlayer().isLeftHand)
				{
					rotateDir = PhysicsUtil.RotateVectorToAngle(throwDir, 90f);
				}
				else
				{
					rotateDir = PhysicsUtil.RotateVectorToAngle(throwDir, -90f);
				}
				Info.Player.AddActRotation(Info.Time, ThrowTime - 0.2f, Info.Player.FootStepPos, rotateDir + Info.Player.FootStepPos, false, false, false );
			}
			break;
		case THROW_ROTATE_TYPE.TO_TARGET_180DEGREE:
			// 2 * feet - target is the target mirrored through the player's feet, so the player
			// ends up facing directly away from the target. For example, with feet at (1,0,1) and
			// target (3,0,1), the point is (-1,0,1).
			Info.Player.AddActRotation(Info.Time, ThrowTime - 0.2f, Info.Player.FootStepPos, 2f * Info.Player.FootStepPos - Info.TargetPos, true, false, false );
			break;
		}
	}
	
	/// <summary>
	/// Prepares a tag at a base. The player faces a neighbouring base, steps onto the base in
	/// Default_Rotation_Time, and plays TagReady. Pending actions from StartTime on are cleared
	/// first.
	/// </summary>
	public void TagCastAct( DTagInfo Info )
	{
		if( Info == null || null == Info.Player ) return;
		
		Info.Player.State = DEFENSE_STATE_TYPE.Tag;
		
		// Clear
		Info.Player.ClearNotStartAct( D_ACT_TYPE.Animation, Info.StartTime );
		Info.Player.ClearNotStartAct( D_ACT_TYPE.Rotation, Info.StartTime );
		Info.Player.ClearNotStartAct( D_ACT_TYPE.Move, Info.StartTime );
		
		
		// Rotation
		switch( Info.Base )
		{
		// The facing direction follows the base: first and third base face second base, second
		// base faces first base, and home faces third base. Any other value gets no turn but still
		// moves.
		case DEFENSE_ACTION_BASE.Base1 :
			Info.Player.AddActRotation( Info.StartTime, DDefine.Default_Rotation_Time, Info.Player.FootStepPos, MatchUtility.GetBasePos( BaseType.Base_2 ), false, false, false );
			break;
		case DEFENSE_ACTION_BASE.Base2 :
			Info.Player.AddActRotation( Info.StartTime, DDefine.Default_Rotation_Time, Info.Player.FootStepPos, MatchUtility.GetBasePos( BaseType.Base_1 ), false, false, false );
			break;
		case DEFENSE_ACTION_BASE.Base3 :
			Info.Player.AddActRotation( Info.StartTime, DDefine.Default_Rotation_Time, Info.Player.FootStepPos, MatchUtility.GetBasePos( BaseType.Base_2 ), false, false, false );
			break;
		case DEFENSE_ACTION_BASE.BaseH :
			Info.Player.AddActRotation( Info.StartTime, DDefine.Default_Rotation_Time, Info.Player.FootStepPos, MatchUtility.GetBasePos( BaseType.Base_3 ), false, false, false );
			break;
		}
		Info.Player.AddActMove( Info.StartTime, Info.StartTime + DDefine.Default_Rotation_Time, Info.Player.FootStepPos, MatchUtility.GetBasePos( Info.Base ), true );
		Info.Player.AddActAnimation( Info.StartTime, "TagReady" );
		
		
	}
	
	/// <summary>
	/// Plays the tag swing at Info.Time and returns to Idle after Default_Tag_Action_Time. It
	/// assumes TagCastAct has already placed the player.
	/// </summary>
	public void TagAct( DTagInfo Info )
	{
		if( Info == null || null == Info.Player ) return;
		
		Info.Player.AddActAnimation( Info.Time, "TagAction" );
		Info.Player.AddActAnimation( Info.Time + DDefine.Default_Tag_Action_Time, "Idle" );
	}

	/// <summary>
	/// Schedules the catch of a thrown ball. It needs both the receiver and the thrower; without
	/// either it does nothing. Motion data, when present, sets the catch type, the reaction time
	/// and the state end times measured from ActionTime.
	/// </summary>
	public void ThrowCatchAct( DThrowCatchInfo Info, Vector3 catchPos )
	{
		if( Info == null || null == Info.Player || null == Info.ThrowPlayer ) return;
		
		Vector3 player1Pos = Info.Player.FootStepPos;
		Info.Player.State = DEFENSE_STATE_TYPE.ThrowCatch;

		int throwType = 0;
		float CatchReactionTime = DDefine.CatchReactionTime;
		if( Info.MotionInfo != null )
		{
			throwType = Info.MotionInfo.ParameterValue;
			CatchReactionTime = Info.MotionInfo.MotionTime;
			
			Info.Player.StateParameter = throwType;
			Info.Player.StateEndTime = Info.ActionTime + Info.MotionInfo.DelayTime;
			Info.Player.EndMotionTime = Info.Player.StateEndTime;
		}
		Info.Player.RemoveStandAndTurn();
		
		// The catch animation starts one reaction time before the ball arrives. This start is
		// written back into Info so other code can read it.
		Info.CatchAnimationStartTime = Info.ActionTime - CatchReactionTime;
		Info.Player.ClearNotStartAct( D_ACT_TYPE.Animation, Info.CatchAnimationStartTime );
		Info.Player.StopHeadLookAt();

		// On a wide throw that is not missed, the receiver first runs to catchPos. The later
		// facing turn then starts from catchPos instead of the current feet position.
		if (Info.throwWide && !Info.catchMiss)
		{
			RunActFunction(Info.Player, catchPos, coreManager.CurTime, Info.ActionTime, Info.CatchAnimationStartTime, Info.ThrowPlayer.FootStepPos);
			player1Pos = catchPos;
		}

		// The clear is repeated after RunActFunction, which queues its own animations. Anything it
		// placed at or after the catch animation start is removed before ThrowCatch is added.
		Info.Player.ClearNotStartAct( D_ACT_TYPE.Animation, Info.CatchAnimationStartTime );

		if (Info.RunCatch)
		{
			// A running catch carries the receiver onto the target base, finishing 0.33 s after
			// the ball arrives. It skips the turn toward the thrower.
			Info.Player.AddActMove(coreManager.CurTime, Info.ActionTime + 0.33f, Info.Player.FootStepPos, MatchUtility.GetBasePos(Info.TargetBase), false);
			Info.Player.AddHeadLook(coreManager.CurTime, Info.ActionTime, DDefine.Catch_LookAt_Weight);
		}
		else
		{
			Info.Player.AddActRotation( Info.CatchAnimationStartTime, CatchReactionTime, player1Pos, Info.ThrowPlayer.FootStepPos, true, false, false );
		}
		Info.Player.AddActAnimation( Info.CatchAnimationStartTime, "ThrowCatch", "ThrowCatchType", throwType );
	}

	/// <summary>
	/// Runs a player to targetPos at Base_Cover_Speed_Slow, or faster if finalTargetTime comes
	/// sooner. The player then faces rotateTargetPos. Height is ignored because targetPos.y is
	/// zeroed.
	/// </summary>
	public void RunActFunction( DPlayer player, Vector3 targetPos, float startTime, float finalTargetTime, float waitMotionLimitTime, Vector3 rotateTargetPos )
	{
		targetPos.y = 0f;
		float targetDist = Vector3.Distance( player.FootStepPos, targetPos );
		// The arrival time is the earlier of the slow-speed arrival and finalTargetTime. For
		// example, distance 10 at a speed of 5 from startTime 3 gives 5; if finalTargetTime is 6,
		// the player arrives at 5.
		float targetTime = targetDist / DDefine.Base_Cover_Speed_Slow + startTime;
		if( targetTime < finalTargetTime )
			finalTargetTime = targetTime;
		
		float stopTime = finalTargetTime - DDefine.Base_Reach_Stop_Time;
		// Run is queued only if the stop point comes after the start. A trip shorter than
		// Base_Reach_Stop_Time gets no Run clip.
		if( stopTime > startTime )
		{
			player.AddActAnimation( startTime, "Run", "RunType", 30 );
		}
		
		// rotation
		player.AddActRotation( startTime, DDefine.Fast_Rotation_Time, player.FootStepPos, targetPos, false, false, false);
		// move
		player.AddActMove( startTime, finalTargetTime, player.FootStepPos, targetPos, false );
		// stopmotion
		if( stopTime < waitMotionLimitTime )
		{
			// RunStop is queued only when it would begin before waitMotionLimitTime, so it does
			// not overlap the catch animation that starts there.
			player.AddActAnimation(stopTime, "RunStop", "RunStopType", 2 );
		}
		player.AddActRotation( finalTargetTime, DDefine.Fast_Rotation_Time, targetPos, rotateTargetPos, false, false, false );
	}
	
	/// <summary>
	/// Sends a fielder to a base. MoveType 0 ends with a base-step animation; any other value ends
	/// with a plain run into Idle. Either way, the player turns toward the mound point after
	/// Base_Step_Delay_Time.
	/// </summary>
	public void RunToBaseAct( DRunToBaseInfo Info )
	{
		if( Info == null || null == Info.Player ) return;
		
		Info.Player.State = DEFENSE_STATE_TYPE.RunToBase;
		
		Info.Player.ClearNotStartAct( D_ACT_TYPE.Animation, Info.StartTime );
		// Rotations are cleared with -1 rather than StartTime, while animations and moves are
		// cleared from StartTime.
		Info.Player.ClearNotStartAct( D_ACT_TYPE.Rotation, -1 );
		Info.Player.ClearNotStartAct( D_ACT_TYPE.Move, Info.StartTime );
		
		Info.Player.RemoveStandAndTurn();
		
		Info.Player.AddActMoveAccel( Info.StartTime, Info.Time, Info.Start_Pos, Info.End_Pos, true );
		Info.Player.AddActRotation( Info.StartTime, DDefine.Fast_Rotation_Time, Info.Start_Pos, Info.End_Pos, true, false, false );
		
		if( Info.MoveType == 0 ) // base step
		{
			// Run is skipped when the trip is too short for Base_Step_Action_Time. BaseStep always
			// begins that long before arrival.
			if( Info.Time - DDefine.Base_Step_Action_Time > Info.StartTime )
			{
				Info.Player.AddActAnimation( Info.StartTime, "Run", "RunType", 33 );
			}
			Info.Player.AddActRotation( Info.Time + DDefine.Base_Step_Delay_Time, DDefine.Default_Rotation_Time, Info.End_Pos, new Vector3(0, 0, DDefine.Mound_Dist), false, false, false );
			Info.Player.AddActAnimation( Info.Time - DDefine.Base_Step_Action_Time, "BaseStep" );
			Info.Player.AddActAnimation( Info.Time + DDefine.Base_Step_Delay_Time, "Idle" );
		}
		else // run
		{
			Info.Player.AddActAnimation( Info.StartTime, "Run", "RunType", 33 );
			Info.Player.AddActRotation( Info.Time + DDefine.Base_Step_Delay_Time, DDefine.Default_Rotation_Time, Info.End_Pos, new Vector3(0, 0, DDefine.Mound_Dist), false, false, false );
			Info.Player.AddActAnimation( Info.Time, "Idle" );
		}
	}
	
	// Field Formation Action
	public void FieldFormationAct( DFieldFormationBehaviour behav )
	{
		// Carries out one field-formation step for behav.Player using behav's start time, end time
		// and end position. Most cases first clear the player's queued movement. A null behaviour
		// or player does nothing, and Base_Ready and unlisted types do nothing.
		if( behav == null )
			return;
		
		if( null == behav.Player ) return;
		
		FIELD_FORMATION_BEHAVIOUR behavType = behav.actionType;
		switch(behavType)
		{
		case FIELD_FORMATION_BEHAVIOUR.Cover_To_Base_Full_Speed:
			behav.Player.ClearMovemet();
			behav.Player.RemoveStandAndTurn();
			behav.Player.ClearNotStartAct(D_ACT_TYPE.Rotation, -1);
			// The full-speed cover also removes a queued RunStop, so the player keeps running, and
			// it uses a constant-speed move instead of an accelerating one.
			behav.Player.RemoveActAnimation( "RunStop" );
			behav.Player.AddActMove( behav.startTime, behav.endTime, behav.Player.FootStepPos, behav.endPos, false );
			behav.Player.AddActRotation( behav.startTime, DDefine.Fast_Rotation_Time, behav.Player.FootStepPos, behav.endPos, true, false, false );
			behav.Player.AddActAnimation( behav.startTime, "Run", "RunType", 30 );
			break;
		case FIELD_FORMATION_BEHAVIOUR.Cover_To_Base:
			behav.Player.ClearMovemet();
			behav.Player.RemoveStandAndTurn();
			behav.Player.ClearNotStartAct(D_ACT_TYPE.Rotation, -1);
			// The normal cover queues nothing when the end time is not after the start time, but
			// it still clears movement and pending turns.
			if(behav.startTime < behav.endTime)
			{
				behav.Player.AddActMoveAccel( behav.startTime, behav.endTime, behav.Player.FootStepPos, behav.endPos, false );
				behav.Player.AddActRotation( behav.startTime, DDefine.Fast_Rotation_Time, behav.Player.FootStepPos, behav.endPos, true, false, false );
				behav.Player.AddActAnimation( behav.startTime, "Run", "RunType", 33 );
			}
			break;
		case FIELD_FORMATION_BEHAVIOUR.Approching_Base:
		{
			behav.Player.ClearMovemet();
			behav.Player.AddActMove(behav.startTime, behav.endTime, behav.Player.FootStepPos, behav.endPos, false);
			// nextTime holds a position, not a time. It is the point the player faces on arrival.
			// The order of priority is: a pending hit catch's catch point; the thrower's feet when
			// this player receives a pending throw; the ball holder's feet; otherwise
			// ballOrCatcherPos.
			Vector3 nextTime = behav.Player.ballOrCatcherPos();
			// 캐치 상황...
			if ( coreManager.HIT_CATCH_MANAGER.SetupDone && !coreManager.HIT_CATCH_MANAGER.PlayDone )
			{
				nextTime = coreManager.HIT_CATCH_MANAGER.CatchPos;
			}
			else if ( coreManager.THROW_CATCH_MANAGER.SetupDone && !coreManager.THROW_CATCH_MANAGER.PlayDone )
			{
				if( null != coreManager.THROW_CATCH_MANAGER.Player && null != coreManager.THROW_MANAGER.Player && coreManager.THROW_CATCH_MANAGER.Player == behav.Player )
				{
					nextTime = coreManager.THROW_MANAGER.Player.FootStepPos;
				}
			}
			else if( coreManager.BallHavePlayer != E_PLAYER_POSITION.ePP_NONE )
			{
				// 캐치가 끝나고 주자 배터일 경우
				DPlayer mplayer = coreManager.GetPlayer( coreManager.BallHavePlayer ); 
				if( null != mplayer )
				{
					nextTime = mplayer.FootStepPos;
				}
			}

			nextTime.y = 0f;
			float ang;
			// The stop variant depends on where the look target lies relative to the run
			// direction, as CalcDirection_Narrow_Side reports. It plays at startTime; other
			// direction values queue no stop clip.
			DEFENSE_DIRECTION dir = DPlayerFunc.CalcDirection_Narrow_Side(behav.endPos - behav.Player.FootStepPos, behav.Player.GetPlayer().isLeftHand, nextTime - behav.Player.FootStepPos, out ang);
			switch(dir)
			{
			case DEFENSE_DIRECTION.Front:
				behav.Player.AddActAnimation( behav.startTime, "RunStop", "RunStopType", 101);
				break;
			case DEFENSE_DIRECTION.Back:
				behav.Player.AddActAnimation( behav.startTime, "RunStop", "RunStopType", 102);
				break;
			case DEFENSE_DIRECTION.ForeHand:
				behav.Player.AddActAnimation( behav.startTime, "RunStop", "RunStopType", 103);
				break;
			case DEFENSE_DIRECTION.BackHand:
				behav.Player.AddActAnimation( behav.startTime, "RunStop", "RunStopType", 104);
				break;
			}
			behav.Player.AddActRotation(behav.endTime, DDefine.Fast_Rotation_Time, behav.endPos, nextTime, false, false, false);
			break;
		}
		case FIELD_FORMATION_BEHAVIOUR.Cover_Near_Base:
		case FIELD_FORMATION_BEHAVIOUR.Move_To_Relay:
			behav.Player.ClearMovemet();
			behav.Player.RemoveStandAndTurn();
			behav.Player.ClearNotStartAct(D_ACT_TYPE.Rotation, -1);
			behav.Player.AddActMoveAccel( behav.startTime, behav.endTime, behav.Player.FootStepPos, behav.endPos, false );
			behav.Player.AddActRotation( behav.startTime, DDefine.Fast_Rotation_Time, behav.Player.FootStepPos, behav.endPos, true, false, false );
			behav.Player.AddActAnimation( behav.startTime, "Run", "RunType", 33 );
			break;
		case FIELD_FORMATION_BEHAVIOUR.Base_Ready:
			break;
		case FIELD_FORMATION_BEHAVIOUR.Near_Base_Ready:
		case FIELD_FORMATION_BEHAVIOUR.Relay_Ready:
			behav.Player.ClearMovemet();
			behav.Player.RemoveActAnimation( "Run" );
			behav.Player.AddActAnimation( behav.startTime, "Idle" );

			// Ball 체크..
			Vector3 dstPos = behav.Player.ballOrCatcherPos();
			// 캐치 상황...
			if ( coreManager.HIT_CATCH_MANAGER.SetupDone && !coreManager.HIT_CATCH_MANAGER.PlayDone )
			{
				dstPos = coreManager.HIT_CATCH_MANAGER.CatchPos;
			}
			else if ( coreManager.THROW_CATCH_MANAGER.SetupDone && !coreManager.THROW_CATCH_MANAGER.PlayDone )
			{
				if( null != coreManager.THROW_CATCH_MANAGER.Player && null != coreManager.THROW_MANAGER.Player && coreManager.THROW_CATCH_MANAGER.Player == behav.Player )
				{
					dstPos = coreManager.THROW_MANAGER.Player.FootStepPos;
				}
			}
			else if( coreManager.BallHavePlayer != E_PLAYER_POSITION.ePP_NONE )
			{
				// 캐치가 끝나고 주자 배터일 경우 이동해서 볼 트랙킹...
				DPlayer bplayer = coreManager.GetPlayer( coreManager.BallHavePlayer ); 
				if( null != bplayer )
				{
					dstPos = bplayer.FootStepPos;
				}
			}
			dstPos.y = 0f;

			behav.Player.AddActRotation(behav.startTime, DDefine.Fast_Rotation_Time, behav.Player.FootStepPos, dstPos, true, false, false);
			break;
		case FIELD_FORMATION_BEHAVIOUR.Base_Ready_Throw:
			behav.Player.ClearMovemet();
			behav.Player.RemoveActAnimation( "Run" );
			behav.Player.AddActAnimation( behav.startTime, "CatchWait" );
			
			// This case checks only a pending throw-catch aimed at this player; otherwise the
			// player faces ballOrCatcherPos.
			Vector3 pos = behav.Player.ballOrCatcherPos();
			
			if ( coreManager.THROW_CATCH_MANAGER.SetupDone && !coreManager.THROW_CATCH_MANAGER.PlayDone )
			{
				if( null != coreManager.THROW_CATCH_MANAGER.Player && null != coreManager.THROW_MANAGER.Player && coreManager.THROW_CATCH_MANAGER.Player == behav.Player )
				{
					pos = coreManager.THROW_MANAGER.Player.FootStepPos;
				}
			}
			pos.y = 0f;
			
			behav.Player.AddActRotation(behav.startTime, DDefine.Fast_Rotation_Time, behav.Player.FootStepPos, pos, true, false, false);
			break;
		case FIELD_FORMATION_BEHAVIOUR.Look_Hit_Ball:
		{
			behav.Player.ClearMovemet();
			// The player faces the ball's first impact point, from GetImpactPosition(0), flattened
			// to the ground. It then stands and turns after Default_Rotation_Time.
			Vector3 dest = coreManager.Ball.GetImpactPosition( 0 );
			dest.y = 0f;
			behav.Player.AddActAnimation( behav.startTime, "StandUp");
			behav.Player.AddActRotation( behav.startTime, behav.startTime + DDefine.Default_Rotation_Time, behav.Player.FootStepPos, dest, false, false, false );
			behav.Player.AddActStandAndTurn( true, behav.startTime + DDefine.Default_Rotation_Time );
			break;
		}
		case FIELD_FORMATION_BEHAVIOUR.Jog_Near_Base: // jog for relay
			behav.Player.ClearMovemet();
			behav.Player.AddActMove( behav.startTime, behav.endTime, behav.Player.FootStepPos, behav.endPos, false );
			behav.Player.AddActRotation( behav.startTime, DDefine.Default_Rotation_Time, behav.Player.FootStepPos, behav.endPos, false, false, false );
			behav.Player.AddActAnimation( behav.startTime, "Run", "RunType", 10 );
			break;
		case FIELD_FORMATION_BEHAVIOUR.Walk_Near_Base:
			behav.Player.ClearMovemet();
			behav.Player.AddActMove( behav.startTime, behav.endTime, behav.Player.FootStepPos, behav.endPos, false );
			behav.Player.AddActRotation( behav.startTime, DDefine.Default_Rotation_Time, behav.Player.FootStepPos, behav.endPos, false, false, false );

			// StopWalk starts 1 s before arrival; if the walk is shorter, it starts at once and
			// StartWalk is skipped. For example, start 2 and end 5 gives StartWalk at 2, StopWalk
			// at 4 and the turn at 5; start 2 and end 2.5 gives StopWalk at 2 and the turn at 3.
			float stopWalkStartTime = behav.endTime - 1.0f;
			if (stopWalkStartTime < behav.startTime)
			{
				stopWalkStartTime = behav.startTime;
				behav.Player.AddActAnimation( stopWalkStartTime, "StopWalk" );
			}
			else
			{
				behav.Player.AddActAnimation( behav.startTime, "StartWalk" );
				behav.Player.AddActAnimation( stopWalkStartTime, "StopWalk" );
			}
			
			behav.Player.AddActStandAndTurn( true, stopWalkStartTime + 1f);
			break;
		case FIELD_FORMATION_BEHAVIOUR.Dash_To_Ball:
			behav.Player.ClearMovemet();
			behav.Player.AddActMoveAccel(behav.startTime, behav.endTime, behav.Player.FootStepPos, behav.endPos, false );
			behav.Player.AddActRotation( behav.startTime, DDefine.Fast_Rotation_Time, behav.Player.FootStepPos, behav.endPos, true, false, false );
			behav.Player.AddActAnimation( behav.startTime, "Run", "RunType", DPlayerFunc.GetDirectionalRunType( behav.Player, DEFENSE_RUN_TYPE.Fast, behav.endPos, Vector3.Normalize(Vector3.zero - behav.Player.FootStepPos) ));
            break;
			
		case FIELD_FORMATION_BEHAVIOUR.Hustle_To_Ball:
			behav.Player.ClearMovemet();
			behav.Player.AddActMoveAccel(behav.startTime, behav.endTime, behav.Player.FootStepPos, behav.endPos, false );
			behav.Player.AddActRotation( behav.startTime, DDefine.Fast_Rotation_Time, behav.Player.FootStepPos, behav.endPos, true, false, false );
			behav.Player.AddActAnimation( behav.startTime, "Run", "RunType", DPlayerFunc.GetDirectionalRunType( behav.Player, DEFENSE_RUN_TYPE.Fast, behav.endPos, Vector3.Normalize(Vector3.zero - behav.Player.FootStepPos) ));
			break;
		case FIELD_FORMATION_BEHAVIOUR.Hustle_To_Ball_Action:
		{
			behav.Player.ClearMovemet();
			behav.Player.AddActRotation( behav.startTime, DDefine.Fast_Rotation_Time, behav.Player.FootStepPos, behav.endPos, true, false, false );
			
			// The ball position is taken at the time GetZPosTime returns for the player's distance
			// from the origin. It stays at the origin when there is no core manager or ball.
			Vector3 dstBallPos = Vector3.zero;
			if(coreManager != null && null != coreManager.Ball)
			{
				float time = coreManager.Ball.GetZPosTime( behav.Player.FootStepPos.magnitude );
				dstBallPos = coreManager.Ball.GetPosition( time );
			}

			bool bHustle_Ball_Height_High = false;
			if(dstBallPos.y > DDefine.Hustle_Ball_Height_Max)
			{
				bHustle_Ball_Height_High = true;
			}

			if( DDefine.Hustle_Ball_Distance_Max < Vector3.Distance(behav.Player.FootStepPos, new Vector3(dstBallPos.x, 0f, dstBallPos.z)) )
			{
				bHustle_Ball_Height_High = true;
			}

			// A ball above Hustle_Ball_Height_Max, or farther than Hustle_Ball_Distance_Max from
			// the player on the ground plane, ends the hustle with a plain RunStop. Otherwise a
			// diving or running catch is chosen.
			if( bHustle_Ball_Height_High )
			{
				behav.Player.AddActAnimation(behav.startTime, "RunStop", "RunStopType", 0);
			}
			else
			{

				// The height is scaled by 100 to compare with the catch-height constants. The last
				// digit of the current RunType picks the row, and the height picks low, waist or
				// high. For example, RunType 33 with a ball at 0.5 gives a height of 50 and the
				// first row.
				float height = dstBallPos.y * 100f;
				int dcType = 0; // Catch_Run_Idle_Br
				int runtype = behav.Player.GetParameter( "RunType" );
				if( runtype % 10 == 3 ) // Catch_Run_Long_Fr
				{
					if( height < DDefine.Low_Catch_Height )
					{
						dcType = 101;
					}
					else if( height < DDefine.Waist_Hight_Catch_Height )
					{
						dcType = 102;
					}
					else
					{
						dcType = 103;
					}
				}
				else if( runtype % 10 == 1 ) // Catch_Run_Long_Br
				{
					if( height < DDefine.Low_Catch_Height )
					{
						dcType = 104;
					}
					else if( height < DDefine.Waist_Hight_Catch_Height )
					{
						dcType = 105;
					}
					else
					{
						dcType = 106;
					}
				}
				else // Catch_Run_Idle_Br
				{
					if( height < DDefine.Low_Catch_Height )
					{
						dcType = 107;
					}
					else if( height < DDefine.Waist_Hight_Catch_Height )
					{
						dcType = 108;
					}
					else
					{
						dcType = 109;
					}
				}
				// The chosen row and band form a key into DHitCatchMotionInfoTBL, and that entry's
				// parameter value is sent to the animator as HitCatchType.
				DHitCatchMotionInfo motionInfo = DHitCatchMotionInfoTBL.GetData( dcType );
				behav.Player.SetParameterBool( "HitCatchToEndMotion", true );
				behav.Player.SetParameter( "HitCatchType", motionInfo.ParameterValue );
				
				behav.Player.AddActAnimation( behav.startTime, "HitCatch" );
			}

			// In every hustle outcome, 1.1 s after start the player turns over 0.4 s toward the
			// hit-catch manager's catch point.
			behav.Player.AddActRotation( behav.startTime + 1.1f, 0.4f, behav.Player.FootStepPos, coreManager.HIT_CATCH_MANAGER.CatchPos, false, false, false );
			break;
		}
		case FIELD_FORMATION_BEHAVIOUR.Stop_Dash_To_Ball:
			behav.Player.ClearMovemet();
			behav.Player.AddActAnimation(behav.startTime, "RunStop", "RunStopType", 0);
			break;
		case FIELD_FORMATION_BEHAVIOUR.Move_To_Defense_Position:
			// Unlike the other movement cases, returning to position also clears pending
			// animations and rotations from startTime. This drops leftover play actions.
			behav.Player.ClearNotStartAct( D_ACT_TYPE.Animation, behav.startTime );
			behav.Player.ClearNotStartAct( D_ACT_TYPE.Rotation, behav.startTime );
			behav.Player.ClearMovemet();
			behav.Player.AddActMove(behav.startTime, behav.endTime, behav.Player.FootStepPos, behav.endPos, false);
			behav.Player.AddActRotation( behav.startTime, DDefine.Default_Rotation_Time, behav.Player.FootStepPos, behav.endPos, false, false, false );
			behav.Player.AddActAnimation( behav.startTime, "Run", "RunType", 10 );
			break;
		case FIELD_FORMATION_BEHAVIOUR.To_Defense_Position_1B:
			behav.Player.ClearNotStartAct( D_ACT_TYPE.Animation, behav.startTime );
			behav.Player.ClearNotStartAct( D_ACT_TYPE.Rotation, behav.startTime );
			behav.Player.ClearMovemet();
			behav.Player.AddActAnimation( behav.startTime, "DefenseReady", "DefenseReadyType", 101);
			break;
		case FIELD_FORMATION_BEHAVIOUR.Ready_Defense_Position:
			behav.Player.ClearMovemet();
			behav.Player.AddActAnimation( behav.startTime, "DefenseReady" );
			// The player faces the origin while in the ready pose.
			behav.Player.AddActRotation( behav.startTime, DDefine.Default_Rotation_Time, behav.Player.FootStepPos, Vector3.zero, true, false, false );
			break;
		case FIELD_FORMATION_BEHAVIOUR.Idle_Stand: // 1sec
			behav.Player.ClearMovemet();
			behav.Player.AddActAnimation(behav.startTime, "StopWalk");
			behav.Player.AddActStandAndTurn( true, behav.startTime + 1f);
			break;
		case FIELD_FORMATION_BEHAVIOUR.Go_Dugout:
			behav.Player.ClearNotStartAct( D_ACT_TYPE.Animation, behav.startTime );
			behav.Player.ClearNotStartAct( D_ACT_TYPE.Rotation, behav.startTime );
			behav.Player.ClearMovemet();
			// One of the two GoDugOut variants is chosen at random, since Range(0, 2) yields 0 or
			// 1. The player then turns toward the end position.
			behav.Player.AddActAnimation( behav.startTime, "GoDugOut", "GoDugOutType", UnityEngine.Random.Range( 0, 2 ));
			behav.Player.AddActRotation( behav.startTime, DDefine.Default_Rotation_Time, behav.Player.FootStepPos, behav.endPos, true, false, false );
			break;
		}
	}
}
