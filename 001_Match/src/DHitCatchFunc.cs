/*
 * Works out whether one fielder can reach a batted ball, and then picks how the catch is animated.
 * Calc_Best_Reach_Time tries each bounce segment with CheckCatchableBoundBall, then each roll
 * segment with CheckRollBall, and falls back to the ball's final position. Each check samples
 * points along a segment and compares the ball's arrival time with the player's reach time. The
 * filled DHitCatchInfo later goes to SelectMotion, which classifies it with DecideMotionType and
 * filters a condition table with CheckCondition. The checks also update the player's best hustle
 * and best backup times as side effects.
 */
using UnityEngine;
using Match;
using System.Collections.Generic;

/// <summary>
/// Every member is static and works only on the objects passed in.
/// </summary>
public class DHitCatchFunc
{
	/// <summary>
	/// Tests one airborne segment between bounces, from vStart at time Start to vEnd at time End.
	/// Infielders first get a line drive test. Otherwise the segment is sampled at
	/// BoundCatchCalcCount+1 evenly spaced points, earliest first, and the first point the player
	/// can reach before the ball wins. Returns false when no point works, leaving catchInfo at its
	/// defaults with Time at float.MaxValue.
	/// </summary>
	public static bool CheckCatchableBoundBall(BallPhysics ball, DPlayer player, DHitCatchParseBoundBall catchableBoundBall, out DHitCatchInfo catchInfo)
	{
		// Only a positive fence impact time is treated as a fence hit below.
		float fImpactZTime = ball.GetFenceImpactTime();

		catchInfo = new DHitCatchInfo();

		if ( MatchUtility.IsInFielder(player.DefenseRole))
		{
			// 인필더 라인드라이브는 공의 선과 근접할때 판단
			if (catchableBoundBall.vEnd.magnitude >= player.FootStepPos.magnitude && 
				catchableBoundBall.vStart.magnitude <= player.FootStepPos.magnitude)
			{
				// Ramp에 한 점을 선택
				float fDist = Vector3.Distance( catchableBoundBall.vStart, player.FootStepPos );
				// Walks from vStart along the segment direction for the player's distance from
				// vStart. For example, with vStart at the origin, vEnd at (0,0,10) and the player
				// at (3,0,4), the distance is 5, which gives (0,0,5), about 3.16 from the player.
				Vector3 vRampPosOnBall = Vector3.Normalize(catchableBoundBall.vEnd - catchableBoundBall.vStart) * fDist + catchableBoundBall.vStart;

				// 해당 Ramp
				if (Vector3.Distance( vRampPosOnBall, player.FootStepPos ) < DDefine.LineDriveDist)
				{
					// 해당 위치에 도달한 시간
					float fBallReach_Time = ball.GetZPosTime(vRampPosOnBall.magnitude);

					// 해당 위치에 도달 시간이 들어왔는지 체크
					if (fBallReach_Time >= DDefine.LineDriveMinTime && 
						fBallReach_Time <= DDefine.LineDriveMaxTime)
					{
						// A passing line drive returns at once, so the sampled catch and fence
						// checks never run for this segment.
						catchInfo.IsLinedrive = true;
						catchInfo.Player = player;
						catchInfo.IsFly = (catchableBoundBall.BoundIdx == 0 ? true : false );
						catchInfo.Position = vRampPosOnBall;

						catchInfo.Time = fBallReach_Time;

						// Height is the ball's y at the catch time multiplied by 100; the height
						// thresholds and the BallHeight table values are compared against this
						// scaled value.
						catchInfo.Height = ball.GetPosition(catchInfo.Time).y * 100f;				
						// Speed uses the whole segment's horizontal length over its duration, not
						// the distance to the catch point.
						catchInfo.CalcBallSpeed(catchableBoundBall.vStart, catchableBoundBall.vEnd, catchableBoundBall.End - catchableBoundBall.Start);

						return true;
					}
				}
			}
		}

		// 라인드라이브가 타이밍이 맞지 않을 경우 포구를 확인한다
		for ( int idx = 0; idx <= DDefine.BoundCatchCalcCount; ++idx )
		{
			// 위치와 시간을 Lerp해서 나누어 판단한다
			Vector3 vCalcPos = Vector3.Lerp(catchableBoundBall.vStart, catchableBoundBall.vEnd, (float)idx / DDefine.BoundCatchCalcCount);
			// Time is interpolated linearly as well, so the ball is treated as moving at even
			// speed along the segment.
			float fCalcTime = Mathf.Lerp(catchableBoundBall.Start, catchableBoundBall.End, (float)idx / DDefine.BoundCatchCalcCount);

			catchInfo.IsFencePlay = fImpactZTime > 0f && fCalcTime > fImpactZTime;

			// Pitcher는 공을 잡기 위에 최소한의 시간을 준다
			if (player.DefenseRole == E_PLAYER_POSITION.ePP_P && !catchInfo.IsLinedrive
				&& fCalcTime < DDefine.Pitcher_CatchTime_Min)
			{
				continue;
			}

			float fReachTime;
			if (catchInfo.IsFencePlay)
			{
				if (MatchUtility.IsInFielder(player.DefenseRole))
				{
					// Infielders never take fence plays. Later samples are also past the fence
					// time, so the rest of the segment is skipped for them.
					continue;
				}

				fReachTime = player.FencePlay_Reach_Time(fImpactZTime, ball.GetFenceImpactForce(), ball.GetPosition(fImpactZTime), player.FootStepPos, vCalcPos);
			}
			else
			{
				// The three flags select a reach-time mode; here the first is set, while
				// CheckRollBall uses the second and third for its walk and run times.
				fReachTime = player.Catch_Reach_Time(player.FootStepPos, vCalcPos, true, false, false);
			}

			// 공에 도달할 수 있는가?
			if( fCalcTime > fReachTime )
			{
				bool isPass = true;

				// Zone 1 is a plain reach; zones 2 and 3 below mark tough and dynamic catches.
				catchInfo.CatchZone = 1;

				if (isPass)
				{
					// LineDriev인가?
					if (!catchInfo.IsLinedrive && !catchInfo.IsFencePlay)
					{
						// 공포 존 계산
						if (player.IsToughZone(player.FootStepPos, vCalcPos, fCalcTime) )
						{
							// Inside the tough zone, the catch passes only if ToughCatch is set;
							// Calc_Best_Reach_Time calls SetToughDyanmicCatchChance before any
							// check. A failure records the sample time as a best hustle, and
							// sampling continues with later points.
							isPass = player.ToughCatch;

							if (isPass)
							{
								catchInfo.CatchZone = 2;
							}
							else
							{
								player.RenewBestHustle(fCalcTime);
							}
						}
						// Dynamic 존 계산
						else if(player.IsDynamicZone(player.FootStepPos, vCalcPos, fCalcTime))
						{
							isPass = player.DynamicCatch;

							if (isPass)
							{
								catchInfo.CatchZone = 3;
							}
							else
							{
								player.RenewBestHustle(fCalcTime);
							}
						}
						else
						{
							// A sample outside both zones passes directly and is also recorded as
							// a best backup time.
							player.RenewBestBackup(fCalcTime);
						}
					}
				}

                // The first passing sample is taken, so the earliest catch point along the segment
                // wins.
                if (isPass)
                {
                    catchInfo.Player = player;
                    catchInfo.IsFly = (catchableBoundBall.BoundIdx == 0 ? true : false);
                    catchInfo.Position = vCalcPos;

					catchInfo.Time = fCalcTime;
                    catchInfo.Height = ball.GetPosition(catchInfo.Time).y * 100f;				
                    catchInfo.CalcBallSpeed(catchableBoundBall.vStart, catchableBoundBall.vEnd, catchableBoundBall.End - catchableBoundBall.Start);

                    return true;
                }
			}
		}

		return false;
	}

	/// <summary>
	/// Tests the roll item at rollIndex by sampling from its start to its impact point. Each point
	/// is timed with the item's own distance-to-time function. Fence plays use the fence reach
	/// time; other points use the walking reach time, while the running reach time only feeds
	/// RenewBestBackup. Returns false when the item is null or unused, or when no sample is
	/// reachable.
	/// </summary>
	public static bool CheckRollBall(BallPhysics ball, int rollIndex, DPlayer player, out DHitCatchInfo catchDetail)
	{
		// Roll공에 대한 Catch 체크
		catchDetail = new DHitCatchInfo();

		BallRollItem item = ball.GetBallRollItem(rollIndex);
		if(item == null || item.GetUseItem() == false)
		{
			return false;
		}

		Vector3 vStart = item.GetStartPos();
		Vector3 vImpact = item.GetImpactPos();
		float fStartTime = item.GetStartTime();
		// The item's impact time is relative to its start, so the start time is added to make it
		// absolute.
		float fImpactTime = item.GetStartTime() + item.GetImpactTime();
		float fImpactZTime = ball.GetFenceImpactTime();
		catchDetail = new DHitCatchInfo();
		for(int idx = 0; idx <= DDefine.BoundCatchCalcCount; ++idx)
		{
			Vector3 vCalcPos = Vector3.Lerp(vStart, vImpact, (float)idx / DDefine.BoundCatchCalcCount);
			// Point times come from the distance already rolled through CalcZPosTime, not from a
			// linear Lerp as in the bound check.
			float fCalcTime = fStartTime + item.CalcZPosTime(Vector3.Distance(vStart, vCalcPos));

			catchDetail.IsFencePlay = fImpactZTime > 0f && fCalcTime > fImpactZTime;
			
			float fReachTime;
			if (catchDetail.IsFencePlay)
			{
				if ( MatchUtility.IsInFielder(player.DefenseRole))
				{
					continue;
				}

				fReachTime = player.FencePlay_Reach_Time(fImpactZTime, ball.GetFenceImpactForce(), ball.GetPosition(fImpactZTime), player.FootStepPos, vCalcPos);
				if (fCalcTime > fReachTime)
				{
					catchDetail.Player = player;
					// A rolling ball is on the ground, so IsFly is false and Height is zero.
					catchDetail.IsFly = false;
					catchDetail.Position = vCalcPos;
					catchDetail.Height = 0f;
					catchDetail.Time = fCalcTime;

					// Speed here is measured from the roll start to the catch point, over the time
					// that took.
					catchDetail.CalcBallSpeed(vStart, vCalcPos, fCalcTime - fStartTime);
					return true;
		}
			}
			else
			{
				float fReachTime_Walk = player.Catch_Reach_Time(player.FootStepPos, vCalcPos, false, true, false);
				float fReachTime_Run = player.Catch_Reach_Time(player.FootStepPos, vCalcPos, false, false, true);

				// 뛰어온 위치에 있으면 최선의 도달 시간을 변경한다
				if (fCalcTime > fReachTime_Run)
				{
					// Any sample reachable at run speed updates the best backup time, whether or
					// not the walk test below passes.
					player.RenewBestBackup(fCalcTime);
				}

				// 공에 도달할 수 있는가?
				if (fCalcTime > fReachTime_Walk)
				{
					// 정확한 원위치를 찾기 위해서 조절해준다
					if (idx > 0)
					{
						// 서있는 원점 위치로 하는 도달시간을 구하여 공이 먼저 도착하였을 때만 판단한다
						bool isAlreadySelect = false;

						// Refines the catch point between the previous sample and this one,
						// scanning toward this one and keeping the first sub-point the player can
						// walk to in time. For example, with BoundCatchCalcCount 10 and idx 3, it
						// scans from 20% to 30% of the segment in hundredths. The last sub-point
						// equals the current sample, which already passed, so a point is always
						// chosen.
						for ( int subIdx = 0; subIdx <= DDefine.BoundCatchCalcCount; ++subIdx )
						{
							// Once a sub-point is chosen, the remaining iterations do nothing.
							if (isAlreadySelect)
							{
								continue;
							}

							Vector3 vOldPos = Vector3.Lerp(vStart, vImpact, (float)(idx - 1) / DDefine.BoundCatchCalcCount);
							Vector3 vStart_CatchZone_Dist = vCalcPos;
							Vector3 vNewCalc = Vector3.Lerp(vOldPos, vStart_CatchZone_Dist, (float)subIdx / DDefine.BoundCatchCalcCount);
							float fNewCalcTime = fStartTime + item.CalcZPosTime(Vector3.Distance(vStart, vNewCalc));
							
							float fReachTime_Walk_Move = player.Catch_Reach_Time(player.FootStepPos, vNewCalc, false, true, false);

							if (fNewCalcTime > fReachTime_Walk_Move)
							{
								fCalcTime = fNewCalcTime;

									vCalcPos = vNewCalc;
								isAlreadySelect = true;
							}
						}
					}

					bool isPass = true;

					// Roll catches are always recorded as zone 2.
					catchDetail.CatchZone = 2;

					if(isPass)
					{
						catchDetail.Player = player;
						catchDetail.IsFly = false;
						catchDetail.Position = vCalcPos;
						catchDetail.Height = 0f;
						catchDetail.Time = fCalcTime;

						catchDetail.CalcBallSpeed(vStart, vCalcPos, fCalcTime - fStartTime);
						return true;
					}
				}
			}

		}

		return false;
	}

	/// <summary>
	/// Fills catchDetail with the first catch the player can make. It tries bound segments in list
	/// order, then roll indices below cfBallRollCount, and finally falls back to the ball's
	/// position at GetLiveTime. Because the first match returns, the list order sets priority.
	/// </summary>
	public static void Calc_Best_Reach_Time(BallPhysics ball, DPlayer player, List<DHitCatchParseBoundBall> catchableBoundList, out DHitCatchInfo catchDetail)
	{
		catchDetail = new DHitCatchInfo();
		catchDetail.Player = player;
		// Runs before any check, so ToughCatch and DynamicCatch are ready when
		// CheckCatchableBoundBall reads them.
		catchDetail.Player.SetToughDyanmicCatchChance();

		// Bound 한 공에 대한 체크
		for (int idx = 0; idx < catchableBoundList.Count; ++idx)
		{
			DHitCatchInfo boundDetail;
			if (CheckCatchableBoundBall(ball, player, catchableBoundList[idx], out boundDetail))
			{
				catchDetail = boundDetail;
				return;
			}
		}


		// Roll공에 대한 Catch 체크
		for ( int rollIdx = 0; rollIdx < PhysicsUtil.cfBallRollCount; ++rollIdx )
		{
			DHitCatchInfo rollDetail;
			if (CheckRollBall(ball, rollIdx, player, out rollDetail))
			{
				catchDetail = rollDetail;
				return;
			}
		}

        // Fallback when nothing matched: the player heads for the ball's position at its live
        // time, as a ground ball.
        catchDetail.CatchZone = 2;
        catchDetail.IsFly = false;
        catchDetail.Position = ball.GetPosition(ball.GetLiveTime());
		catchDetail.Time = player.Catch_Reach_Time( player.FootStepPos, catchDetail.Position, true, false, false );
		float fBackUpTime = player.Catch_Reach_Time(player.FootStepPos, catchDetail.Position, false, false, true);

		player.RenewBestBackup(fBackUpTime);

		// Time becomes the later of the reach time and the live time. For example, a reach of 2.0
		// and a live time of 3.5 give 3.5, while a reach of 4.0 keeps 4.0.
		if (ball.GetLiveTime() > catchDetail.Time)
		{
			catchDetail.Time = ball.GetLiveTime();
		}

		catchDetail.Height = 0f;
		// Speed is zero because no segment was caught.
		catchDetail.BallSpeed = 0f;
	}

	/// <summary>
	/// Checks line drive first, then easy high fly, then fence play, so a line drive that is also a
	/// fence play stays a line drive. Other catches are classified by how fast the player must move
	/// and by height. It reads RemainTimeWithBestSpeed, which SetupDetail sets before calling
	/// SelectMotion.
	/// </summary>
	public static HitCatchMotionType DecideMotionType(DHitCatchInfo catchInfo)
	{
		if( catchInfo.IsLinedrive )
		{
			return HitCatchMotionType.LINE_DRIVE;
		}
		else if(catchInfo.IsFly && catchInfo.RemainTimeWithBestSpeed > DDefine.Easy_High_Fly_Remain_Time && catchInfo.Height > DDefine.Easy_High_Fly_Height)
		{
			return HitCatchMotionType.EASY_HIGH_FLY;
		}
		else if(catchInfo.IsFencePlay)
		{
			return HitCatchMotionType.FENCE_PLAY;
		}
		else
		{
			float dist = Vector3.Distance(catchInfo.Position, catchInfo.Player.FootStepPos);
			bool isEasyCatchSpeed = false;

			/* Hustle Speed 계산 */

			if (dist > DDefine.Easy_Catch_Motion_Dist_Standard && catchInfo.Time > DDefine.Easy_Catch_Motion_Time_Standard)
			{
				// This is the speed needed beyond the easy standards. For example, standards of 1
				// and 0.5 with dist 5 and Time 2.5 give (5-1)/(2.5-0.5) = 2, and the catch is easy
				// when that is below the player's tough speed for the distance.
				float expectSpeed = (dist - DDefine.Easy_Catch_Motion_Dist_Standard) / (catchInfo.Time - DDefine.Easy_Catch_Motion_Time_Standard);

				if (expectSpeed < catchInfo.Player.Tough_Speed_By_Dist(dist))
				{
					isEasyCatchSpeed = true;
				}
			}

			/* Dynamic Speed 계산 */

			bool isDynamic = false;
			if (dist > DDefine.Dynamic_Catch_Motion_Dist_Standard && catchInfo.Time > DDefine.Dynamic_Catch_Motion_Time_Standard)
			{
				// Plain average speed over the whole distance; a speed above the tough speed marks
				// the catch as dynamic.
				float expectSpeed = dist / catchInfo.Time;
				if( expectSpeed > catchInfo.Player.Tough_Speed_By_Dist( dist ) )
				{
					isDynamic = true;
				}
			}

			// Easy takes precedence over dynamic, and height is split into three bands by
			// Low_Catch_Height and Waist_Hight_Catch_Height.
			if( isEasyCatchSpeed )
			{
				if (catchInfo.Height < DDefine.Low_Catch_Height)
				{
					return HitCatchMotionType.EASY_GROUND_HIGH;
				}
				else if (catchInfo.Height < DDefine.Waist_Hight_Catch_Height)
				{
					return HitCatchMotionType.EASY_WAIST_HIGH;
				}
				else
				{
					return HitCatchMotionType.EASY_HEIGHT_HIGH;
				}
			}

			// Dynamic applies only to low balls; higher ones fall through to the tough bands.
			if (isDynamic && catchInfo.Height < DDefine.Low_Catch_Height)
			{
				return HitCatchMotionType.DYNAMIC_GROUND_HIGH;
			}
			else if (catchInfo.Height < DDefine.Low_Catch_Height)
			{
				return HitCatchMotionType.TOUGH_GROUND_HIGH;
			}
			else if (catchInfo.Height < DDefine.Waist_Hight_Catch_Height)
			{
				return HitCatchMotionType.TOUGH_WAIST_HIGH;
			}
			else
			{
				return HitCatchMotionType.TOUGH_HEIGHT_HIGH;
			}
		}
	}

	/// <summary>
	/// Each table row pairs condition types with parameters by index. A row qualifies only when
	/// none of its conditions sets isContinue, and its Result id is then looked up in
	/// DHitCatchMotionInfoTBL. Returns null for null input, or when no row qualifies with a found
	/// motion.
	/// </summary>
	public static DHitCatchMotionInfo CheckCondition(List<DHitCatchCondition> TBLData, DHitCatchInfo catchInfo)
	{
		if( catchInfo == null || catchInfo.Player == null || TBLData == null )
		{
			return null;
		}

		List<DHitCatchMotionInfo> candidates = new List<DHitCatchMotionInfo>();

		// 조건 체크
		for (int i = 0; i < TBLData.Count; ++i)
		{
			bool isContinue = false;

			for (int j = 0; j < TBLData[i].Count; ++j)
			{
				HIT_CATCH_CONDITION_TYPE conditionType = TBLData[i].ConditionType[j];

				switch (conditionType)
				{
					// For flag conditions, a parameter of 1 requires the property and any other
					// value forbids it; for example, Front with 0 rejects a front catch.
					case HIT_CATCH_CONDITION_TYPE.Front:
						if (TBLData[i].ConditionParam[j] == 1)
						{
							if (catchInfo.Dir != DEFENSE_DIRECTION.Front)
							{
								isContinue = true;
							}
						}
						else
						{
							if (catchInfo.Dir == DEFENSE_DIRECTION.Front)
							{
								isContinue = true;
							}
						}
						break;
					case HIT_CATCH_CONDITION_TYPE.Back:
						if (TBLData[i].ConditionParam[j] == 1)
						{
							if (catchInfo.Dir != DEFENSE_DIRECTION.Back)
							{
								isContinue = true;
							}
						}
						else
						{
							if (catchInfo.Dir == DEFENSE_DIRECTION.Back)
							{
								isContinue = true;
							}
						}

						break;
					case HIT_CATCH_CONDITION_TYPE.ForeHand:
						if (TBLData[i].ConditionParam[j] == 1)
						{
							if (catchInfo.Dir != DEFENSE_DIRECTION.ForeHand)
							{
								isContinue = true;
							}
						}
						else
						{
							if (catchInfo.Dir == DEFENSE_DIRECTION.ForeHand)
							{
								isContinue = true;
							}
						}
						break;
					case HIT_CATCH_CONDITION_TYPE.BackHand:
						if (TBLData[i].ConditionParam[j] == 1)
						{
							if (catchInfo.Dir != DEFENSE_DIRECTION.BackHand)
							{
								isContinue = true;
							}
						}
						else
						{
							if (catchInfo.Dir == DEFENSE_DIRECTION.BackHand)
							{
								isContinue = true;
							}
						}
						break;
					// Min checks pass values at or above the parameter, and max checks pass values
					// at or below it.
					case HIT_CATCH_CONDITION_TYPE.BallSpeedMin:
						if (TBLData[i].ConditionParam[j] > catchInfo.BallSpeed)
						{
							isContinue = true;
						}
						break;
					case HIT_CATCH_CONDITION_TYPE.BallSpeedMax:
						if (TBLData[i].ConditionParam[j] < catchInfo.BallSpeed)
						{
							isContinue = true;
						}
						break;
					case HIT_CATCH_CONDITION_TYPE.InFielder:
						{
							bool inFielder = MatchUtility.IsInFielder(catchInfo.Player.DefenseRole);
							
							if(TBLData[i].ConditionParam[j] == 1)
							{
								if( !inFielder)
								{
									isContinue = true;
								}
							}	
							else
							{
								if(inFielder)
								{
									isContinue = true;
								}
							}
						}
						break;
					case HIT_CATCH_CONDITION_TYPE.MinCatchTime:
						// Time is multiplied by 1000 before comparing, so a Time of 0.8 meets a
						// parameter of 800.
						if (TBLData[i].ConditionParam[j] > (catchInfo.Time * 1000f))
						{
							isContinue = true;
						}
						break;
					case HIT_CATCH_CONDITION_TYPE.MaxCatchTime:
						if (TBLData[i].ConditionParam[j] < (catchInfo.Time * 1000f))
						{
							isContinue = true;
						}
						break;
					// Stat conditions never reject a row.
					case HIT_CATCH_CONDITION_TYPE.DefenseStatMin:
						break;
					case HIT_CATCH_CONDITION_TYPE.DefenseStatMax:
						break;
					case HIT_CATCH_CONDITION_TYPE.IsFly:
						
						if(TBLData[i].ConditionParam[j] == 1)
						{
							if( !catchInfo.IsFly )
							{
								isContinue = true;
							}
						}						
						else
						{
							if( catchInfo.IsFly )
							{
								isContinue = true;
							}
						}
						break;
					case HIT_CATCH_CONDITION_TYPE.IsPitcher:

						bool isPitcher = (catchInfo.Player.DefenseRole == E_PLAYER_POSITION.ePP_P);
						
						if(TBLData[i].ConditionParam[j] == 1)
						{
							if( !isPitcher )
							{
								isContinue = true;
							}
						}						
						else
						{
							if( isPitcher )
							{
								isContinue = true;
							}
						}						
						break;
					case HIT_CATCH_CONDITION_TYPE.BallHeightMin:
						if (TBLData[i].ConditionParam[j] > catchInfo.Height )
						{
							isContinue = true;
						}
						break;
					case HIT_CATCH_CONDITION_TYPE.BallHeightMax:

						// BallHeightMax also rejects a height equal to the parameter.
						if (TBLData[i].ConditionParam[j] <= catchInfo.Height)
						{
							isContinue = true;
						}						
						break;					
					case HIT_CATCH_CONDITION_TYPE.LineDriveForeHand:
						{
							if( TBLData[i].ConditionParam[j] == 1)
							{
								if (catchInfo.Player.GetPlayer().isLeftHand)
								{
									// With parameter 1, a left-handed player needs the catch point
									// at least 0.25 below his x, and others need it at least 0.25
									// above; any other parameter imposes nothing.
									if (catchInfo.Position.x > catchInfo.Player.FootStepPos.x - 0.25f)
									{
										isContinue = true;
									}
								}
								else
								{
									if (catchInfo.Position.x < catchInfo.Player.FootStepPos.x + 0.25f)
									{
										isContinue = true;
									}
								}
							}
							
						}
						break;
					case HIT_CATCH_CONDITION_TYPE.LineDriveCenter:
						{
							// Ignores its parameter and passes only when the catch x is within
							// 0.25 of the player's; continue moves on to the next condition.
							if( catchInfo.Position.x >= catchInfo.Player.FootStepPos.x - 0.25f && 
								catchInfo.Position.x <= catchInfo.Player.FootStepPos.x + 0.25f)
							{
								continue;
							}

							isContinue = true;
						}
						break;
					case HIT_CATCH_CONDITION_TYPE.LineDriveBackHand:
						{
							// Mirror of LineDriveForeHand: with parameter 1, left-handed players
							// need the point at least 0.25 above their x, and others at least 0.25
							// below.
							if( TBLData[i].ConditionParam[j] == 1)
							{
								if (catchInfo.Player.GetPlayer().isLeftHand )
								{
									if( catchInfo.Position.x < catchInfo.Player.FootStepPos.x + 0.25f)
									{
										isContinue = true;
									}
								}
								else
								{
									if( catchInfo.Position.x > catchInfo.Player.FootStepPos.x - 0.25f)
									{
										isContinue = true;
									}
								}
							}																
						}
						break;					
				}
			}

			if (!isContinue)
			{
				// Results whose id has no motion entry are dropped.
				DHitCatchMotionInfo motion = DHitCatchMotionInfoTBL.GetData(TBLData[i].Result);

				if(motion != null)
				{
					candidates.Add(motion);
				}
			}
		}

		// 확률 계산
		if (candidates.Count > 0)
		{
			int rand = Random.Range(0, candidates.Count);

			if(rand < 0 || rand >= candidates.Count)
			{
				rand = 0;
			}

			return candidates[rand];
		}

		return null;
	}

	/// <summary>
	/// Maps the motion type to its condition table and movement style. Returns null with moveType
	/// None when catchInfo, its Player or GetPlayer() is null.
	/// </summary>
	public static DHitCatchMotionInfo SelectMotion(DHitCatchInfo catchInfo, out HIT_CATCH_MOVE_TYPE moveType)
	{
		moveType = HIT_CATCH_MOVE_TYPE.None;

		if (catchInfo == null)
		{
			return null;
		}

		if (catchInfo.Player == null)
		{
			return null;
		}

		if (catchInfo.Player.GetPlayer() == null )
		{
			return null;
		}

		HitCatchMotionType motionType = DecideMotionType(catchInfo);

		if (motionType == HitCatchMotionType.FENCE_PLAY)
		{
			moveType = HIT_CATCH_MOVE_TYPE.FENCE_PLAY_MOVE;
			return CheckCondition(DHitCatchMotion_Fence_PlayTBL.GetData(), catchInfo);
		}

		if (motionType == HitCatchMotionType.LINE_DRIVE)
		{
			moveType = HIT_CATCH_MOVE_TYPE.NO_MOVE;
			return CheckCondition(DHitCatchMotion_Line_DriveTBL.GetData(), catchInfo);
		}
		
		if (motionType == HitCatchMotionType.EASY_HIGH_FLY)
		{
			moveType = HIT_CATCH_MOVE_TYPE.FLY_ARRIVE_AND_WAIT;
			return CheckCondition(DHitCatchMotion_Easy_High_FlyTBL.GetData(), catchInfo);
		}

		if(motionType == HitCatchMotionType.EASY_GROUND_HIGH)
		{
			moveType = HIT_CATCH_MOVE_TYPE.AT_BALL_REACH_TIME_2STEP;
			return CheckCondition(DHitCatchMotion_Easy_GroundTBL.GetData(), catchInfo);
		}

		if(motionType == HitCatchMotionType.EASY_WAIST_HIGH)
		{
			moveType = HIT_CATCH_MOVE_TYPE.AT_BALL_REACH_TIME_2STEP;
			return CheckCondition(DHitCatchMotion_Easy_WaistTBL.GetData(), catchInfo);
		}

		if(motionType == HitCatchMotionType.EASY_HEIGHT_HIGH)
		{
			moveType = HIT_CATCH_MOVE_TYPE.AT_BALL_REACH_TIME_2STEP;
			return CheckCondition(DHitCatchMotion_Easy_HeightTBL.GetData(), catchInfo);
		}

		if (motionType == HitCatchMotionType.TOUGH_GROUND_HIGH)
		{
			moveType = HIT_CATCH_MOVE_TYPE.AT_BALL_REACH_TIME;
			return CheckCondition(DHitCatchMotion_Tough_GroundTBL.GetData(), catchInfo);
		}

		if (motionType == HitCatchMotionType.TOUGH_WAIST_HIGH)
		{
			moveType = HIT_CATCH_MOVE_TYPE.AT_BALL_REACH_TIME;
			return CheckCondition(DHitCatchMotion_Tough_WaistTBL.GetData(), catchInfo);
		}

		if (motionType == HitCatchMotionType.TOUGH_HEIGHT_HIGH)
		{
			moveType = HIT_CATCH_MOVE_TYPE.AT_BALL_REACH_TIME_2STEP;
			return CheckCondition(DHitCatchMotion_Tough_HeightTBL.GetData(), catchInfo );
		}

		if (motionType == HitCatchMotionType.DYNAMIC_GROUND_HIGH)
		{
			moveType = HIT_CATCH_MOVE_TYPE.AT_BALL_REACH_TIME;

			DHitCatchMotionInfo dynamic = CheckCondition(DHitCatchMotion_Dynamic_GroundTBL.GetData(), catchInfo);
			// A dynamic catch with no matching row falls back to the tough ground table.
			return dynamic == null ? CheckCondition(DHitCatchMotion_Tough_GroundTBL.GetData(), catchInfo) : dynamic;
		}
		
		moveType = HIT_CATCH_MOVE_TYPE.AT_BALL_REACH_TIME;
		// Reached only by a type not handled above; it uses motion id 1.
		return DHitCatchMotionInfoTBL.GetData(1);
	}

}
