/*
 * Drives a walk toward a catch point through animator parameters. On the first Update after the
 * start time it fires WalkSeq; each call then sends the signed angle to the target as
 * InputDirection, with InputMagnitude 1. Within 0.5 of the target it ends the act and sets
 * IsCatchStop. Otherwise it returns true at most once per recheck interval and sets shouldRotate
 * for the caller.
 */
using UnityEngine;

public class DActCatchWalk : DAct {
	private float StartTime = float.MaxValue;
	private float EndTime = float.MaxValue;
    private Transform targetTransform;
    public AnimationTriggerDelegate SetTrigger;
    public AnimationParameterDelegateFloat SetParameter;
    public AnimationParameterDelegateBool SetParameterBool;
    
    float RecheckTime;
    Vector3 TargetPos;
    public Vector3 RotateTargetPos;
    float fAngle;
    public bool shouldRotate;

    //WalkAroundBase
    float beforeTime;
    Vector3 beforePos;

    public DActCatchWalk(){
		type = D_ACT_TYPE.CatchWalk;
	}

	public void Setup(float fTime,float endTime,Transform transform,Vector3 targetPos){
		Start = false;
		End = false;
        StartTime = fTime;
        EndTime = endTime;
		targetTransform = transform;
		RecheckTime = float.MinValue;
		TargetPos = targetPos;
        fAngle = 0;
        shouldRotate=false;
    }

    public bool CalcWalkAround(Vector3 LookPos, bool bLeftHand, float CurTime)
    {
        if (null == targetTransform)
        {
            return false;
        }
        Vector3 fromPos = targetTransform.position;
        fromPos.y = 0;
        // The reference direction is the negated position, which is the vector from the fielder
        // toward the world origin, height included. The angle is wrapped into -180..180 and sent
        // negated. For example, 200 becomes -160 and is sent as 160.
        DEFENSE_DIRECTION Dir = DPlayerFunc.CalcDirection(-targetTransform.position, false, TargetPos - fromPos, out fAngle);
        if (!float.IsNaN(fAngle))
        {
            if (fAngle < -180.0f)
            {
                fAngle += 360.0f;
            }
            if (fAngle > 180.0f)
            {
                fAngle -= 360.0f;
            }
            SetParameter("InputDirection", -fAngle);
        }
        SetParameter ("InputMagnitude", 1.0f);

        // fromPos has its height removed, but TargetPos is compared as given. Reaching the target
        // returns true and stops the walk input.
        if (Vector3.Distance(fromPos, TargetPos) < 0.5f)
        {
            End = true;
            SetParameterBool("IsCatchStop", true);
            SetParameter("InputMagnitude", 0.0f);
            return true;
        }

        // 再計算時間
        if (RecheckTime > CurTime)
        {
            return false;
        }
        RecheckTime = CurTime + DDefine.Stand_Turn_Recheck_Time;
        RotateTargetPos = Vector3.zero;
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
            // The first call after the start time starts the walk animation. Later calls only
            // record the current ground position and time before recalculating.
            if (Start == false)
            {
                Start = true;
                SetParameter("InputMagnitude", 1.0f);
                // ここでWalk開始
                SetTrigger("WalkSeq");
                Vector3 fromPos = targetTransform.position;
                fromPos.y = 0;
                // 時間の初期化
                beforeTime = fTime;
                beforePos = fromPos;
            }
            else
            {
                // 現在位置を記録
                Vector3 pos = targetTransform.position;
                pos.y = 0;
                beforeTime = fTime;
                beforePos = pos;
            }
            return CalcWalkAround(LookPos, bLeftHand, fTime);
        }
        return false;
    }
}
