/*
 * Triggers an in-place turn animation toward a target point. After the start time, each Update
 * calls CalcStandTurn. At most once per recheck interval, that measures the ground-plane angle
 * from the current forward to the target and, if it reaches the minimum angle, fires Turn with
 * TurnAngle. Update returns true only when a turn was triggered.
 */
using UnityEngine;
using UnityEngine.AI;

public class DActStandTurn : DAct {
    private float StartTime = float.MaxValue;
    private Transform targetTransform;
    public AnimationTriggerDelegate SetTrigger;
    public AnimationParameterDelegateFloat SetParameter;

    float RecheckTime;

    public DActStandTurn()
    {
		type = D_ACT_TYPE.StandTurn;
	}

    public void Setup(float fTime,Transform transform)
    {
		Start = false;
		End = false;
        StartTime = fTime;
		targetTransform = transform;
		RecheckTime = float.MinValue;
    }

    public bool CalcStandTurn(Vector3 TargetPos,bool bLeftHand,float CurTime)
    {
		if(null == targetTransform)
		{
			return false;
		}
        // 再計算時間
        if (RecheckTime > CurTime)
        {
            return false;
        }
        // The recheck time is set before the angle tests, so a NaN or too-small angle still waits
        // a full recheck interval before trying again.
        RecheckTime = CurTime + DDefine.Stand_Turn_Recheck_Time;

        // 向きの計算
        Vector3 fromPos = targetTransform.position;
        fromPos.y = 0;
        float Angle = 0;
		DEFENSE_DIRECTION Dir = DPlayerFunc.CalcDirection(targetTransform.forward, bLeftHand, TargetPos - fromPos, out Angle);
        bool badAngle = float.IsNaN(Angle);
        if (badAngle)
        {
            return false;
        }

        // An angle smaller than Stand_Turn_Minimum_Angle in either direction triggers nothing.
        if (Mathf.Abs(Angle) < DefenseConst_No_TBL.Stand_Turn_Minimum_Angle)
        {
            return false;
        }

        // 完全にno-YのStateで行う
        fromPos.y = 0;

        SetTrigger("Turn");
        SetParameter("TurnAngle", Angle);

        // 指定時間後に再計算 
        RecheckTime = CurTime + DDefine.Stand_Turn_Restart_Time;
        return true;
    }

    public bool Update(float fTime, Vector3 TargetPos, bool bLeftHand)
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
            }
            return CalcStandTurn(TargetPos,bLeftHand,fTime);
        }
        return false;
    }
}
