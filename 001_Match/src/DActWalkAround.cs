/*
 * Starts a walk animation toward a target and ends within 0.5 of it on the ground plane. On the
 * first Update after the start time it fires WalkSeq, optionally moves the target, and publishes
 * it as RotateTargetPos. After that, each call keeps InputMagnitude at 1 and sends fAngle as
 * InputDirection. It sets shouldRotate once per recheck interval for the caller.
 */
using UnityEngine;
using UnityEngine.AI;

public class DActWalkAround : DAct
{
	private float StartTime = float.MaxValue;
    
    private Transform targetTransform;
    public AnimationTriggerDelegate SetTrigger;
    public AnimationParameterDelegateFloat SetParameter;
    public AnimationParameterDelegateBool SetParameterBool;
    
    float RecheckTime;
    Vector3 TargetPos;
    public Vector3 RotateTargetPos;
    float fAngle;
    public bool shouldRotate;


    bool fromFootPos;
    float fromFootPosDist;

    public DActWalkAround()
    {
		type = D_ACT_TYPE.WalkAround;
	}

    public void Setup(float fTime, Transform transform, Vector3 targetPos, bool FromFootPos, float FromFootPosDist)
    {
		Start = false;
		End = false;
        StartTime = fTime;
		targetTransform = transform;
		RecheckTime = float.MinValue;
		TargetPos = targetPos;
        fAngle = 0;
        shouldRotate=false;
        fromFootPos = FromFootPos;
        fromFootPosDist = FromFootPosDist;
    }

    public bool CalcWalkAround(Vector3 LookPos, bool bLeftHand,float CurTime)
    {
        if (null == targetTransform)
        {
            return false;
        }
        Vector3 fromPos = targetTransform.position;
        fromPos.y = 0;
        SetParameter("InputMagnitude", 1.0f);
        SetParameter("InputDirection", fAngle);

        if (Vector3.Distance(fromPos, TargetPos) < 0.5f)
        {
            End = true;
            // Unlike the catch walk, this stop sets IsCatchStop to false.
            SetParameterBool("IsCatchStop", false);
            SetParameter("InputMagnitude", 0.0f);
            return true;
        }

        // 再計算時間
        if (RecheckTime > CurTime)
        {
            return false;
        }
        RecheckTime = CurTime + DDefine.Stand_Turn_Recheck_Time;

        shouldRotate = true;

        return true;
    }


    public bool Update(float fTime, Vector3 LookPos, bool bLeftHand)
    {
        if (End == true)
        {
            return false;
        }
        if (fTime > StartTime)
        {
            if (Start == false)
            {
                Start = true;

                SetParameter("InputMagnitude", 1.0f);

                // ここでWalk開始
                SetTrigger("WalkSeq");

                // 向きに関係なくアニメーション始めてから向き算出
                Vector3 fromPos = targetTransform.position;
                fromPos.y = 0;

                if(fromFootPos)
                {
                    // The new target lies fromFootPosDist from the fielder, away from the given
                    // target. For example, fielder (0,0,0), target (0,0,5) and distance 2 give
                    // (0,0,-2). If the two points coincide, the target becomes the fielder's own
                    // position.
                    TargetPos = (Vector3.Normalize(fromPos - TargetPos) * fromFootPosDist) + fromPos;
                }

                DEFENSE_DIRECTION Dir = DPlayerFunc.CalcDirection(targetTransform.forward, false, TargetPos - fromPos, out fAngle);

                // fAngle is reset to 0 after CalcDirection, so InputDirection is sent as 0.
                fAngle = 0;

                // 最初に回転させる向き
                RotateTargetPos = TargetPos;
            }

            return CalcWalkAround(LookPos, bLeftHand,fTime);
        }
        return false;
    }

}
