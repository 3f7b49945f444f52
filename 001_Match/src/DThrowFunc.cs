/*
 * Works out throws: how fast and how long a fielder's throw takes, whether it is allowed, the
 * upward speed for a one-bounce throw, and which motion to play. CalcThrowTime gets the direction
 * from the player's facing, the speed from CalcSpeed, and the flight time from a slowing-ball
 * equation. SelectMotion filters DThrowMotionConditionTBL rows against a DThrowInfo and loads the
 * chosen DThrowMotionInfo. RunningThrowPossible uses the move direction to decide whether an
 * infielder may throw on the run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Match;
using PlayData;

public class DThrowFunc
{
    /// <summary>
    /// Scales Base_Throw_Speed by the percent rate for the direction; example: base speed 30 with
    /// Throw_ForeHand_Speed_Rate 80 gives 24. Directions without a rate, such as None, keep the
    /// base speed reduced by Throw_Speed_Deviation percent.
    /// </summary>
    public static float CalcSpeed(DPlayer player, DEFENSE_DIRECTION dir, float Dist)
    {
        float speed = player.Base_Throw_Speed * ((100 - player.Throw_Speed_Deviation) / 100);

        switch (dir)
        {
            case DEFENSE_DIRECTION.Front:
                speed = player.Base_Throw_Speed * player.Throw_Front_Speed_Rate / 100f;
                break;
            case DEFENSE_DIRECTION.ForeHand:
                speed = player.Base_Throw_Speed * player.Throw_ForeHand_Speed_Rate / 100f;
                break;
            case DEFENSE_DIRECTION.BackHand:
                speed = player.Base_Throw_Speed * player.Throw_BackHand_Speed_Rate / 100f;
                break;
            case DEFENSE_DIRECTION.Back:
                speed = player.Base_Throw_Speed * player.Throw_Back_Speed_Rate / 100f;
                break;
        }

        return speed;
    }

    /// <summary>
    /// Returns the flight time in fTime, or float.MaxValue and false when an outfielder's throw
    /// cannot reach or would leave too steeply. dontCheckDir forces None, so CalcSpeed uses the
    /// deviation speed.
    /// </summary>
    public static bool CalcThrowTime(DPlayer Player,Vector3 startPos, Vector3 Pos, int Base, out float fTime, bool dontCheckDir = false)
    {
        fTime = float.MaxValue;
        float Dist = Vector3.Distance(startPos, Pos);

        if(Dist < 0f)
        {
            return false;
        }

        DEFENSE_DIRECTION ThrowDir = DPlayerFunc.CalcDirection_WideForeHand(Player.transform.forward, Player.GetPlayer().isLeftHand, Pos-startPos);
        if (dontCheckDir == true)
        {
            ThrowDir = DEFENSE_DIRECTION.None;
        }
        
        float fSpeed = CalcSpeed(Player,ThrowDir,Dist);

        fTime = Dist / fSpeed;
        // The ball loses h1SpeedDelta of speed per second, so it covers speed·t − ½·delta·t². The
        // time to Dist is the smaller root of −½·delta·t² + speed·t − Dist = 0. Example: speed 30,
        // delta 10 and Dist 40 give 900 − 800 = 100 under the root, and t = (−30 + 10) / (−10) =
        // 2.
        float h1SpeedDelta = BallPhysicsConstantsTBL.GetData(BallPhysicsConstantsType.ThrowBallSpeedDecrease);

        float a = -1 * h1SpeedDelta;
        float b = 0.5f * a;

        float c = fSpeed;

        float c2 = -1 * Dist;
       
        float peakTime = (-c + Mathf.Sqrt((c * c) - 4 * b * c2)) / (2 * b);

        fTime = peakTime;

        bool bFail = false;

        // A negative value under the root gives NaN, meaning the ball stops before covering Dist;
        // only outfielders fail on it.
        if(float.IsNaN(fTime))
        {
            if(false == MatchUtility.IsInFielder(Player.DefenseRole))
            {
                // 외야수인데 3루로 던지기하고 싶어하는 경우
                fTime = float.MaxValue;
                bFail = true;
            }
        }

        if(false == bFail)
        {
            // The launch angle compares a quarter-gravity drop over the flight time with the
            // forward speed. Outfielder throws steeper than 20 degrees fail unless Base is 5.
            // Example: t = 2 and speed 30 give atan2(4.905, 30), about 9.3 degrees.
            float fShootDest = 0.25f * 9.81f * fTime;
            float fShootForward = fSpeed;
            float fShootAngle = Mathf.Atan2(fShootDest, fShootForward) * Mathf.Rad2Deg;
            if(false == MatchUtility.IsInFielder(Player.DefenseRole) && fShootAngle > 20f && Base != 5)
            {
                // 외야수인데 3루로 던지기시 각도 제한
                fTime = float.MaxValue;
                bFail = true;
            }
        }

        if(bFail == true)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Both overloads return the same general throw time; the player and positions do not change
    /// it.
    /// </summary>
    public static float CalcThrowMotionTime()
    {
        return DDefine.General_Throw_Time;
    }

    public static float CalcThrowMotionTime(DPlayer Player, Vector3 startPos, Vector3 Pos)
    {
        return DDefine.General_Throw_Time;
    }

    /// <summary>
    /// Returns the vertical launch speed that brings the ball from Height to the ground at a random
    /// bounce point, using the same quarter-gravity drop as CalcThrowTime. The bounce lies between
    /// the Throw_OneBound_BoundPos and Throw_OneBound_BoundPos2 fractions of the distance short of
    /// the target. The speed solves Height + v·t − 0.25·9.81·t² = 0. Example: Height 2 and a
    /// one-second bounce time give about 0.45 upward.
    /// </summary>
    public static float CalcOneBoundYSpeed(float fXSpeed, Vector3 startPos, Vector3 targetPos, float Height)
    {
        float fDist = Vector3.Distance(startPos, targetPos);
        // 1번 튀길수 있는 위치중 랜덤으로 튀기는 거리를 가져옴
        float fBoundTime = (fDist - UnityEngine.Random.Range(fDist * DDefine.Throw_OneBound_BoundPos, fDist * DDefine.Throw_OneBound_BoundPos2)) /  fXSpeed;
        // 바운드된 이후의 y 높이
        float fHeight = Height - (9.81f * 0.25f * (fBoundTime * fBoundTime));
        // 필요한 y 스피드 요구
        float fYSpeed = -1 * (fHeight / fBoundTime);
        return fYSpeed;
    }

    /// <summary>
    /// Returns null for a missing info, player or player data; otherwise it always returns a
    /// motion, falling back to ID 1.
    /// </summary>
    public static DThrowMotionInfo SelectMotion(DThrowInfo throwInfo, float CurTime, bool bWaitToThrow = false)
    {
        if (throwInfo == null)
        {
            return null;
        }

        if (null == throwInfo.Player)
        {
            return null;
        }

        if (throwInfo.Player.GetPlayer() == null)
        {
            return null;
        }

        float TargetDist = Vector3.Distance(throwInfo.Player.FootStepPos, throwInfo.TargetPos);
        List<DThrowCondition> Selected = new List<DThrowCondition>();

        List<DThrowCondition> ThrowMotionConditionTBL_Datas = DThrowMotionConditionTBL.GetData();

        for (int i = 0; i < ThrowMotionConditionTBL_Datas.Count; i++)
        {
            // Fit starts false for each row and becomes true once any condition rejects the throw.
            // Only rows that are never rejected are kept, so every condition on a row must hold.
            bool Fit = false;
            for (int j = 0; j < ThrowMotionConditionTBL_Datas[i].Count; j++)
            {
                THROW_CONDITION_TYPE type = ThrowMotionConditionTBL_Datas[i].ConditionType[j];

                switch (type)
                {
                    case THROW_CONDITION_TYPE.ThrowType:
                        // By param: 0 needs neither a toss nor a cancel delay, 1 needs a cancel
                        // delay without a toss, 2 needs a toss, 3 needs a hold by a right-hander,
                        // and 4 a hold by a left-hander; any other value sets no requirement.
                        switch (ThrowMotionConditionTBL_Datas[i].ConditionParam[j])
                        {
                            case 0:
                                if (throwInfo.bToss == true)
                                {
                                    Fit = true;
                                }
                                if (throwInfo.bCancelDelay == true)
                                {
                                    Fit = true;
                                }
                                break;
                            case 1:
                                {
                                    if (throwInfo.bCancelDelay == false)
                                    {
                                        Fit = true;
                                    }
                                    if (throwInfo.bToss == true)
                                    {
                                        Fit = true;
                                    }
                                }
                                break;
                            case 2:
                                {
                                    if (throwInfo.bToss == false)
                                    {
                                        Fit = true;
                                    }
                                }
                                break;
                            case 3:
                                {
                                    if (throwInfo.bHold == false)
                                    {
                                        Fit = true;
                                    }

                                    if (throwInfo.Player.GetPlayer().isLeftHand == true)
                                    {
                                        Fit = true;
                                    }
                                }
                                break;
                            case 4:
                                {
                                    if (throwInfo.bHold == false)
                                    {
                                        Fit = true;
                                    }

                                    if (throwInfo.Player.GetPlayer().isLeftHand == false)
                                    {
                                        Fit = true;
                                    }
                                }
                                break;
                        }
                        break;
                    case THROW_CONDITION_TYPE.CatchRun:
                        // For CatchRun, the direction flags and InFielder, param 1 requires the
                        // property and any other value requires its absence; a Front row with
                        // param 0 rejects throws facing Front.
                        if (ThrowMotionConditionTBL_Datas[i].ConditionParam[j] == 1)
                        {
                            if (throwInfo.bRunCatch == false)
                            {
                                Fit = true;
                            }
                        }
                        else
                        {
                            if (throwInfo.bRunCatch == true)
                            {
                                Fit = true;
                            }
                        }
                        break;
                    case THROW_CONDITION_TYPE.Front:
                        if (ThrowMotionConditionTBL_Datas[i].ConditionParam[j] == 1)
                        {
                            if (throwInfo.Dir != DEFENSE_DIRECTION.Front)
                            {
                                Fit = true;
                            }
                        }
                        else
                        {
                            if (throwInfo.Dir == DEFENSE_DIRECTION.Front)
                            {
                                Fit = true;
                            }
                        }
                        break;
                    case THROW_CONDITION_TYPE.Back:
                        if (ThrowMotionConditionTBL_Datas[i].ConditionParam[j] == 1)
                        {
                            if (throwInfo.Dir != DEFENSE_DIRECTION.Back)
                            {
                                Fit = true;
                            }
                        }
                        else
                        {
                            if (throwInfo.Dir == DEFENSE_DIRECTION.Back)
                            {
                                Fit = true;
                            }
                        }
                        break;
                    case THROW_CONDITION_TYPE.ForeHand:
                        if (ThrowMotionConditionTBL_Datas[i].ConditionParam[j] == 1)
                        {
                            if (throwInfo.Dir != DEFENSE_DIRECTION.ForeHand)
                            {
                                Fit = true;
                            }
                        }
                        else
                        {
                            if (throwInfo.Dir == DEFENSE_DIRECTION.ForeHand)
                            {
                                Fit = true;
                            }
                        }
                        break;
                    case THROW_CONDITION_TYPE.BackHand:
                        if (ThrowMotionConditionTBL_Datas[i].ConditionParam[j] == 1)
                        {
                            if (throwInfo.Dir != DEFENSE_DIRECTION.BackHand)
                            {
                                Fit = true;
                            }
                        }
                        else
                        {
                            if (throwInfo.Dir == DEFENSE_DIRECTION.BackHand)
                            {
                                Fit = true;
                            }
                        }
                        break;
                    case THROW_CONDITION_TYPE.InFielder:
                        bool bInFielder = MatchUtility.IsInFielder(throwInfo.Player.DefenseRole);
                        if (ThrowMotionConditionTBL_Datas[i].ConditionParam[j] == 1)
                        {
                            if (bInFielder == false)
                            {
                                Fit = true;
                            }
                        }
                        else
                        {
                            if (bInFielder == true)
                            {
                                Fit = true;
                            }
                        }
                        break;
                    // Stat limits never reject a row.
                    case THROW_CONDITION_TYPE.DefenseStatMin:
                        break;
                    case THROW_CONDITION_TYPE.DefenseStatMax:
                        break;
                    case THROW_CONDITION_TYPE.DistMin:
                        // The distance limits keep rows where DistMin ≤ TargetDist ≤ DistMax.
                        if (ThrowMotionConditionTBL_Datas[i].ConditionParam[j] > TargetDist)
                        {
                            Fit = true;
                        }
                        break;
                    case THROW_CONDITION_TYPE.DistMax:
                        if (ThrowMotionConditionTBL_Datas[i].ConditionParam[j] < TargetDist)
                        {
                            Fit = true;
                        }
                        break;
                    case THROW_CONDITION_TYPE.Base1:
                        // Base flags only act with param 1, which requires that target base.
                        if (ThrowMotionConditionTBL_Datas[i].ConditionParam[j] == 1)
                        {
                            if (throwInfo.TargetBase != DEFENSE_ACTION_BASE.Base1)
                            {
                                Fit = true;
                            }
                        }
                        break;
                    case THROW_CONDITION_TYPE.Base2:
                        if (ThrowMotionConditionTBL_Datas[i].ConditionParam[j] == 1)
                        {
                            if (throwInfo.TargetBase != DEFENSE_ACTION_BASE.Base2)
                            {
                                Fit = true;
                            }
                        }
                        break;
                    case THROW_CONDITION_TYPE.Base3:
                        if (ThrowMotionConditionTBL_Datas[i].ConditionParam[j] == 1)
                        {
                            if (throwInfo.TargetBase != DEFENSE_ACTION_BASE.Base3)
                            {
                                Fit = true;
                            }
                        }
                        break;
                }
            }

            if (Fit == false)
            {
                Selected.Add(ThrowMotionConditionTBL_Datas[i]);
            }
        }

        // The first surviving row in table order wins.
        if (Selected.Count > 0)
        {

            int Result = Selected[0].Result;

            // Outside pitcher hold and catcher catch, and when not waiting,
            // Throw_TwoStep_Motion_Probability is a percent chance of the two-step motion, since
            // Random.Range(0, 100) yields 0 to 99. Otherwise the two-step motion is used only
            // beyond 50 units.
            if (throwInfo.Player.State != DEFENSE_STATE_TYPE.PitcherHold && throwInfo.Player.State != DEFENSE_STATE_TYPE.CatcherCatch && bWaitToThrow == false)
            {
                if (UnityEngine.Random.Range(0, 100) < throwInfo.Player.Throw_TwoStep_Motion_Probability)
                {
                    Result = Selected[0].DoubleStepID;
                }
            }
            else
            {
                if (TargetDist > 50)
                {
                    Result = Selected[0].DoubleStepID;
                }
            }

            DThrowMotionInfo Motion = DThrowMotionInfoTBL.GetData(Result);

            if (Motion != null)
            {
                return Motion;
            }
        }

        // Reached when no row survives or the chosen ID has no motion data.
        return DThrowMotionInfoTBL.GetData(1);
    }

    /// <summary>
    /// Allows a running throw only for infielders other than pitcher and catcher, judged from the
    /// move direction. Front, Back and BackHand pass. Forehand sectors pass only between 60 and 90
    /// degrees, which covers 60 to 67.5 of Front_ForeHand and 67.5 to 90 of ForeHand. Example: a
    /// right-hander at 75 degrees can throw, but not at 30 or 100; the other diagonals never can.
    /// </summary>
    public static bool RunningThrowPossible(DPlayer player, Vector3 moveVector, Vector3 StartPos, Vector3 TargetPos)
    {
        if (null == player)
        {
            return false;
        }

        if (MatchUtility.IsInFielder(player.DefenseRole) == false)
        {
            return false;
        }

        // 투수,포수 런닝스로우 금지
        if (player.DefenseRole == E_PLAYER_POSITION.ePP_P ||
            player.DefenseRole == E_PLAYER_POSITION.ePP_C)
        {
            return false;
        }

        float angle;
        switch (DPlayerFunc.CalcDirection2(moveVector, player.GetPlayer().isLeftHand, TargetPos - StartPos, out angle))
        {
            case DEFENSE_DIRECTION.Front:
            case DEFENSE_DIRECTION.Back:
            case DEFENSE_DIRECTION.BackHand:
                return true;
            case DEFENSE_DIRECTION.ForeHand:
            case DEFENSE_DIRECTION.Front_ForeHand:
                if (angle >= 60f && angle < 90f)
                {
                    return true;
                }
                if (angle <= -60f && angle > -90f)
                {
                    return true;
                }
                break;
            default:
                break;
        }

        return false;
    }
}


/// <summary>
/// Carries one throw from planning to motion selection; SelectMotion reads its flags, Dir,
/// TargetBase and TargetPos.
/// </summary>
public class DThrowInfo
{
    public float Time;
    public float BallStartTime;
    public float RealReachTime;
    public float WaitTime;
    public DPlayer Player;
    public DPlayer TargetPlayer;
    public DEFENSE_ACTION_BASE TargetBase;
    public Vector3 TargetPos;
    public Vector3 vDir;
    public DEFENSE_DIRECTION Dir;
    public float LHAngle;
    public float Speed;
    public bool throwWide;
    public bool throwBound;
    public bool bOnBaseCatch;
    public bool bToss;
    public bool bCancelDelay;
    public bool bRunCatch;
    public bool bHold;
    public DThrowMotionInfo MotionInfo;

    public DThrowInfo()
    {
        Init();
    }

    /// <summary>
    /// Resets the times to -1 and the flags to false. TargetPlayer, TargetBase, TargetPos, Dir,
    /// RealReachTime and MotionInfo are left as they were, so a reused instance keeps them until
    /// they are overwritten.
    /// </summary>
    public void Init()
    {
        Time = -1f;
        BallStartTime = -1f;
        WaitTime = 0f;
        Player = null;
        vDir = Vector3.zero;
        LHAngle = 0f;
        Speed = 0f;
        throwWide = false;
        throwBound = false;
        bOnBaseCatch = false;
        bToss = false;
        bRunCatch = false;
        bCancelDelay = false;
        bHold = false;
    }
}
