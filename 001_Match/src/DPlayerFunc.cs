/*
 * Classifies where a target lies relative to a fielder's facing, then turns that into running
 * variants and backup spots. Each direction helper normalizes the facing and takes the signed XZ
 * angle from it to the target offset. It then buckets that angle into DEFENSE_DIRECTION sectors,
 * whose widths differ from helper to helper, and swaps the fore and back hand sides for
 * left-handers. GetDirectionalRunType builds on CalcDirection. The backup helpers sample the
 * ball's flight at the player's best backup time and step toward that point.
 */
using System;
using UnityEngine;
using Match;
using PlayData;

public class DPlayerFunc
{
    /// <summary>
    /// Uses an uneven front window of -45 to 30 degrees. The angle is negated for left-handers so
    /// one set of limits serves both hands: BackHand spans -135 to -45 (the -BACK - FRONT bound),
    /// ForeHand spans 30 to 150, and the rest is Back. Example: a right-hander with the target at
    /// 100 degrees gets ForeHand; a left-hander at the same spot gets -100 and BackHand.
    /// </summary>
    public static DEFENSE_DIRECTION CalcDirection_WideForeHand(Vector3 forwardVector, bool isLeftHand, Vector3 targetPos)
    {
        forwardVector = Vector3.Normalize(forwardVector);

        float FRONT = -45;
        float FOREHAND = 30;
        float BACK = 180;

        Vector3 backVec = -1 * forwardVector;
        targetPos.Normalize();

        // Vector3.zero - backVec is forwardVector again, so the angle is measured from the facing;
        // targetPos is an offset from the player, normalized on this local copy.
        float angle = PhysicsUtil.GetAngleXZ(Vector3.zero - backVec, targetPos);
        if (isLeftHand == true)
        {
            angle *= -1;
        }

        if (angle > FRONT && angle < FOREHAND)
        {
            return DEFENSE_DIRECTION.Front;
        }

        if (angle <= FRONT && angle > -BACK - FRONT)
        {
            return DEFENSE_DIRECTION.BackHand;
        }

        if (angle >= FOREHAND && angle < BACK - FOREHAND)
        {
            return DEFENSE_DIRECTION.ForeHand;
        }

        return DEFENSE_DIRECTION.Back;
    }

    /// <summary>
    /// Front covers ±45 degrees and the sides reach out to ±150, so only the last 30 degrees behind
    /// count as Back. For a right-hander the negative side is BackHand; for a left-hander it is
    /// ForeHand. fAngle returns the raw angle, not mirrored.
    /// </summary>
    public static DEFENSE_DIRECTION CalcDirection_WideSide(Vector3 forwardVector, bool isLeftHand, Vector3 targetPos, out float fAngle)
    {
        forwardVector = Vector3.Normalize(forwardVector);

        Vector3 backVec = -1 * forwardVector;
        targetPos.Normalize();

        fAngle = PhysicsUtil.GetAngleXZ(Vector3.zero - backVec, targetPos);

        if (fAngle > -45 && fAngle < 45f)
        {
            return DEFENSE_DIRECTION.Front;
        }

        if (fAngle <= -45 && fAngle > -150f)
        {
            if (isLeftHand == true)
            {
                return DEFENSE_DIRECTION.ForeHand;
            }
            else
            {
                return DEFENSE_DIRECTION.BackHand;
            }
        }

        if (fAngle >= 45 && fAngle < 150f)
        {
            if (isLeftHand == true)
            {
                return DEFENSE_DIRECTION.BackHand;
            }
            else
            {
                return DEFENSE_DIRECTION.ForeHand;
            }
        }

        return DEFENSE_DIRECTION.Back;
    }

    /// <summary>
    /// Front covers ±60 degrees, the sides run from ±60 to ±120, and everything beyond 120 is Back;
    /// 130 degrees is Back here but a side under CalcDirection_WideSide.
    /// </summary>
    public static DEFENSE_DIRECTION CalcDirection_Narrow_Side(Vector3 forwardVector, bool isLeftHand, Vector3 targetPos, out float fAngle)
    {
        forwardVector = Vector3.Normalize(forwardVector);

        Vector3 backVec = -1 * forwardVector;
        targetPos.Normalize();

        fAngle = PhysicsUtil.GetAngleXZ(Vector3.zero - backVec, targetPos);
        if (fAngle > -60f && fAngle < 60f)
        {
            return DEFENSE_DIRECTION.Front;
        }

        if (fAngle <= -60f && fAngle > -120f)
        {
            if (isLeftHand == true)
            {
                return DEFENSE_DIRECTION.ForeHand;
            }
            else
            {
                return DEFENSE_DIRECTION.BackHand;
            }
        }

        if (fAngle >= 60f && fAngle < 120f)
        {
            if (isLeftHand == true)
            {
                return DEFENSE_DIRECTION.BackHand;
            }
            else
            {
                return DEFENSE_DIRECTION.ForeHand;
            }
        }

        return DEFENSE_DIRECTION.Back;
    }

    /// <summary>
    /// Even quarter split: Front within ±45 degrees, the sides from 45 to 135, and Back beyond 135.
    /// Example: at -90 degrees a right-hander gets BackHand and a left-hander gets ForeHand.
    /// </summary>
    public static DEFENSE_DIRECTION CalcDirection(Vector3 forwardVector, bool isLeftHand, Vector3 targetPos, out float fAngle)
    {
        forwardVector = Vector3.Normalize(forwardVector);

        Vector3 backVec = -1 * forwardVector;
        targetPos.Normalize();

        fAngle = PhysicsUtil.GetAngleXZ(Vector3.zero - backVec, targetPos);
        if (fAngle > -45f && fAngle < 45f)
        {
            return DEFENSE_DIRECTION.Front;
        }

        if (fAngle <= -45f && fAngle > -135f)
        {
            if (isLeftHand == true)
            {
                return DEFENSE_DIRECTION.ForeHand;
            }
            else
            {
                return DEFENSE_DIRECTION.BackHand;
            }
        }

        if (fAngle >= 45f && fAngle < 135f)
        {
            if (isLeftHand == true)
            {
                return DEFENSE_DIRECTION.BackHand;
            }
            else
            {
                return DEFENSE_DIRECTION.ForeHand;
            }
        }

        return DEFENSE_DIRECTION.Back;
    }

    /// <summary>
    /// Eight 45-degree sectors centered on 0, ±45, ±90, ±135 and 180. The diagonal sectors pair
    /// front or back with the hand side, using the same sign rule as CalcDirection. An angle
    /// exactly on a boundary goes to the sector further from the front.
    /// </summary>
    public static DEFENSE_DIRECTION CalcDirection2(Vector3 forwardVector, bool isLeftHand, Vector3 targetPos, out float fAngle)
    {
        forwardVector = Vector3.Normalize(forwardVector);

        Vector3 backVec = -1 * forwardVector;
        targetPos.Normalize();

        fAngle = PhysicsUtil.GetAngleXZ(Vector3.zero - backVec, targetPos);

        if (fAngle > -22.5f && fAngle < 22.5f)
        {
            return DEFENSE_DIRECTION.Front;
        }

        if (22.5f <= fAngle && fAngle < 67.5f)
        {
            if (isLeftHand == true)
            {
                return DEFENSE_DIRECTION.Front_BackHand;
            }
            else
            {
                return DEFENSE_DIRECTION.Front_ForeHand;
            }
        }

        if (67.5 <= fAngle && fAngle < 112.5f)
        {
            if (isLeftHand == true)
            {
                return DEFENSE_DIRECTION.BackHand;
            }
            else
            {
                return DEFENSE_DIRECTION.ForeHand;
            }
        }

        if (112.5f <= fAngle && fAngle < 157.5f)
        {
            if (isLeftHand == true)
            {
                return DEFENSE_DIRECTION.Back_BackHand;
            }
            else
            {
                return DEFENSE_DIRECTION.Back_ForeHand;
            }
        }

        if (-22.5 >= fAngle && fAngle > -67.5f)
        {
            if (isLeftHand == true)
            {
                return DEFENSE_DIRECTION.Front_ForeHand;
            }
            else
            {
                return DEFENSE_DIRECTION.Front_BackHand;
            }
        }

        if (-67.5 >= fAngle && fAngle > -112.5f)
        {
            if (isLeftHand == true)
            {
                return DEFENSE_DIRECTION.ForeHand;
            }
            else
            {
                return DEFENSE_DIRECTION.BackHand;
            }
        }

        if (-112.5 >= fAngle && fAngle > -157.5f)
        {
            if (isLeftHand == true)
            {
                return DEFENSE_DIRECTION.Back_ForeHand;
            }
            else
            {
                return DEFENSE_DIRECTION.Back_BackHand;
            }
        }

        return DEFENSE_DIRECTION.Back;
    }

    // fAngle은 우완(외) 기준으로 -180도부터 180도 값을 반환하므로
    // 플레이어의 오른쪽은 +, 왼쪽은 -
    public static int GetDirectionalRunType(DPlayer player, DEFENSE_RUN_TYPE type, Vector3 targetPos, Vector3 forward)
    {
        // Only the three movement types get direction variants; any other type's integer value is
        // returned unchanged.
        if (type != DEFENSE_RUN_TYPE.Fast && type != DEFENSE_RUN_TYPE.Normal && type != DEFENSE_RUN_TYPE.Slow)
        {
            return (int)type;
        }

        float angle;
        // The angle runs from the player's foot position to the target, in the frame of the given
        // forward vector.
        DEFENSE_DIRECTION dir = DPlayerFunc.CalcDirection(forward, player.GetPlayer().isLeftHand, targetPos - player.FootStepPos, out angle);

        // Catchers always use the forward run.
        if (player.DefenseRole == E_PLAYER_POSITION.ePP_C)
        {
            dir = DEFENSE_DIRECTION.Front;
        }

        // 110도 이하면 무조건 앞달리기로
        if (Mathf.Abs(angle) <= 110f)
        {
            dir = DEFENSE_DIRECTION.Front;
        }

        // After the 110-degree rule, only targets more than 110 degrees off the facing keep a side
        // or Back. Back is folded into a hand side by the angle's sign and stays BackHand at
        // exactly ±180. Example: a right-hander at 150 degrees gets Back from CalcDirection and
        // ForeHand here.
        if (dir == DEFENSE_DIRECTION.Back)
        {
            dir = DEFENSE_DIRECTION.BackHand;
            if (angle <= -45 && angle > -180f)
            {
                if (player.GetPlayer().isLeftHand == true)
                {
                    dir = DEFENSE_DIRECTION.ForeHand;
                }
                else
                {
                    dir = DEFENSE_DIRECTION.BackHand;
                }
            }
            else if (angle >= 45 && angle < 180f)
            {
                if (player.GetPlayer().isLeftHand == true)
                {
                    dir = DEFENSE_DIRECTION.BackHand;
                }
                else
                {
                    dir = DEFENSE_DIRECTION.ForeHand;
                }
            }
        }

        // 19050xx 번부터 달리기속도 추가되면서 뛰는 방향에 따라서 다른 달리기 타입을 가지도록 바뀜
        switch (dir)
        {
            // The result is the type's integer plus an offset: +1 for ForeHand, +2 for BackHand,
            // and +3 only for Fast running forward. Normal or Slow running forward return their
            // own value. Example: Fast with a right-hander's target at 150 degrees returns Fast +
            // 1.
            case DEFENSE_DIRECTION.Front:
                if (type == DEFENSE_RUN_TYPE.Fast)
                {
                    return (int)type + 3;
                }
                break;
            case DEFENSE_DIRECTION.ForeHand:
                return (int)type + 1;
            case DEFENSE_DIRECTION.BackHand:
                return (int)type + 2;
            default:
                break;
        }
        return (int)type;
    }

    /// <summary>
    /// Discards the movement window; the locals set here are overwritten through the out arguments
    /// of the full overload.
    /// </summary>
    public static bool CalcBackupPosition(DPlayer player, BallPhysics Ball, float HitCatchTime, out Vector3 BackupPos)
    {
        BackupPos = Vector3.zero;
        float StartTime = 0.1f;
        float EndTime = HitCatchTime - 0.1f;

        return CalcBackupPosition(player, Ball, HitCatchTime, out BackupPos, out StartTime, out EndTime);
    }

    /// <summary>
    /// Moves the player toward where the ball will be at their best backup time, over the window
    /// from 0.1 s to HitCatchTime - 0.1 s. Returns false, with BackupPos at zero, on null input,
    /// when an infielder's point is beyond Infielder_Backup_Max_Dist from the origin, or when
    /// HitCatchTime is under 0.2.
    /// </summary>
    public static bool CalcBackupPosition(DPlayer player, BallPhysics Ball, float HitCatchTime, out Vector3 BackupPos, out float StartTime, out float EndTime)
    {
        BackupPos = Vector3.zero;
        StartTime = 0.1f;
        EndTime = HitCatchTime - 0.1f;

        if (null == player)
        {
            return false;
        }

        if (null == Ball)
        {
            return false;
        }

        Vector3 BestPos = Ball.GetPosition(player.GetBestBackupTime());

        // Flattening to the ground keeps the distance check and the movement horizontal.
        BestPos.y = 0f;

        if (player.GetPlayer().isInfielder == true)
        {
            if (Vector3.Distance(Vector3.zero, BestPos) > DDefine.Infielder_Backup_Max_Dist)
            {
                return false;
            }
        }

        if (EndTime < 0f)
        {
            return false;
        }

        // Example: HitCatchTime 1.5 gives a window of 0.1 to 1.4, so the player travels
        // Safe_Speed_By_Time(1.3) × 1.3 toward BestPos; HitCatchTime 0.15 fails here.
        if (EndTime < StartTime)
        {
            return false;
        }

        // 선수가 이동이 가능한 최대 거리 이동
        BackupPos = player.FootStepPos + Vector3.Normalize(BestPos - player.FootStepPos) * player.Safe_Speed_By_Time(EndTime - StartTime) * (EndTime - StartTime);

        return true;
    }
}
