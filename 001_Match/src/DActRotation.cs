/*
 * Rotates a transform from one facing to another over a time window, optionally through a middle
 * facing. SetTarget must come first. A SetRotate overload starts the turn at once and sets the
 * transform to the start rotation. ReserveRotate instead stores the request, and Update resolves
 * it against the current position at the start time. Update then lerps the rotation each call and
 * snaps to the end once past fTargetTime.
 */
using UnityEngine;

public class DActRotation : DAct {
    public GetPositionDelegate GetPos;

	Transform targetTransform = null;
	bool Reserve = false;
	bool ReserveThrow = false;
	bool ReserveThrowLeft;
	bool ReserveForceOrigPos;
	Vector3 vOrig;
	Vector3 vEnd;
	public float fTargetTime = float.MaxValue;
	Quaternion qStart = Quaternion.identity;
	Quaternion qEnd = Quaternion.identity;
	bool bExistMid = false;
	Quaternion qMid = Quaternion.identity;
	public float StartTime = -1f;

	public DActRotation(){
		type = D_ACT_TYPE.Rotation;
	}

    public bool MustSetStartQuaternion { get; set; }

	public void SetTarget(Transform transfrom){
		targetTransform = transfrom;
	}

	/// <summary>
	/// Measures the angle on the ground plane from the current forward to the target. A zero or NaN
	/// angle turns straight. Otherwise qMid is built from CalcMidRotPosition with a side flag
	/// chosen by the angle's sign and the throwing hand. For example, left hand at 150 degrees uses
	/// true and at 60 uses false.
	/// </summary>
	public void SetRotateThrow(Vector3 end,float fTime,float fStart,bool LeftHand){
		end.y = 0.0f;
		end = Vector3.Normalize(end);
		Quaternion qs = Quaternion.LookRotation(targetTransform.forward);
		Quaternion qe = Quaternion.LookRotation(end);

		float fDeg = PhysicsUtil.GetAngleXZ(targetTransform.forward,end);
		if(float.IsNaN(fDeg) || fDeg == 0.0f){
			bExistMid = false;
			SetRotate(qs,qe,fTime,fStart);
			return;
		}
		if(LeftHand){
			if( (fDeg <= 0.0f && fDeg >= -180.0f) ||
				(fDeg < 180.0f && fDeg > 120.0f ) )
            {
				bExistMid = true;
				qMid =  Quaternion.LookRotation( PhysicsUtil.CalcMidRotPosition(qs, qe, true));
				SetRotate(qs,qe,fTime,fStart);
			}else{
				bExistMid = true;
				qMid =  Quaternion.LookRotation( PhysicsUtil.CalcMidRotPosition(qs, qe, false));
				SetRotate(qs,qe,fTime,fStart);
			}
		}else if(!LeftHand){
			if( (fDeg >= 0.0f && fDeg <= 180.0f) ||
				(fDeg > -180.0f && fDeg < -120.0f ) )
            {
				bExistMid = true;
				qMid =  Quaternion.LookRotation( PhysicsUtil.CalcMidRotPosition(qs, qe, false));
				SetRotate(qs,qe,fTime,fStart);
			}else{
				bExistMid = true;
				qMid =  Quaternion.LookRotation( PhysicsUtil.CalcMidRotPosition(qs, qe, true));
				SetRotate(qs,qe,fTime,fStart);
			}
		}
	}

    /// <summary>
    /// Stores absolute points. When Update resolves them, SetRotate adds fStart to fTime, so fTime
    /// acts as a duration. For example, fStart 2 and fTime 0.5 turn until 2.5.
    /// </summary>
    public void ReserveRotate(Vector3 orig, Vector3 end, float fTime, float fStart, bool bThrow, bool bThrowLeft, bool bForceOrigPos = false)
    {
        Reserve = true;
        ReserveThrow = bThrow;
        ReserveThrowLeft = bThrowLeft;
        vOrig = orig;
        vEnd = end;
        StartTime = fStart;
        fTargetTime = fTime;
        ReserveForceOrigPos = bForceOrigPos;
    }

	public void SetRotate(Vector3 end,float fTime,float fStart)
	{
		end.y = 0.0f;
		bExistMid = false;
		qMid = Quaternion.identity;
		SetRotate(Quaternion.LookRotation(Vector3.Normalize(end)),fTime,fStart);
	}

	public void SetRotate(Vector3 start,Vector3 end,float fTime,float fStart)
	{
		SetRotate(Quaternion.LookRotation(start),Quaternion.LookRotation(end),fTime,fStart);
	}

	public void SetRotate(Quaternion start,Quaternion end,float fTime,float fStart)
	{
        // A negative duration is ignored and leaves the previous turn in place.
        if(fTime < 0f) return;
        
		if(targetTransform != null)
		{
			Start = true;
			qStart = start;
			qEnd = end;
			fTargetTime = fTime + fStart;
			StartTime = fStart;
			targetTransform.rotation = qStart;
		}
	}

    public void SetRotate(Quaternion end, float fTime, float fStart)
    {
        if (fTime < 0f) return;
      
        if (targetTransform != null)
        {
            Start = true;
            MustSetStartQuaternion = true;
            qStart = Quaternion.LookRotation(targetTransform.forward);

            qEnd = end;
            fTargetTime = fTime + fStart;
            StartTime = fStart;
            targetTransform.rotation = qStart;
        }
    }

    public void Update(float CurTime)
	{
		if(End == true)
		{
			return;
		}
		// A StartTime of zero or less means no waiting.
		if( (StartTime > 0.0f && StartTime > CurTime) )
		{
			return;
		}

		if(Reserve == true)
		{
            
            Vector3 pos = GetPos();
            if (ReserveForceOrigPos) {
                pos = vOrig;
            }
			// vEnd becomes a direction from the current position, or from vOrig when forced.
			// Reserve is cleared afterward, so a reservation resolves only once.
			vEnd -= pos;

			if(ReserveThrow){
				SetRotateThrow(vEnd,fTargetTime,StartTime,ReserveThrowLeft);
			}else{
				SetRotate(vEnd,fTargetTime,StartTime);
			}
            
			Reserve = false;
		}
		if(Start == true)
		{
			// With a middle facing, the first half goes from start to mid at double rate and the
			// second half from mid to end. For example, a rate of 0.75 is halfway between mid and
			// end.
			float fLerpRate = (CurTime - StartTime)/(fTargetTime - StartTime);
			if(bExistMid){
				if(fLerpRate > 0.5f){
					float fLerpRate2 = (fLerpRate - 0.5f) * 2.0f;
					targetTransform.rotation = Quaternion.Lerp(qMid,qEnd,(fLerpRate2 > 1.0f)?1.0f:fLerpRate2);
				}else{
					targetTransform.rotation = Quaternion.Lerp(qStart,qMid,fLerpRate * 2.0f);
				}
			}else{
				targetTransform.rotation = Quaternion.Lerp(qStart,qEnd,(fLerpRate > 1.0f)?1.0f:fLerpRate);
			}

      		// Past the target time the transform is set exactly to qEnd and Start is cleared,
      		// which stops further lerping.
      		if(CurTime > fTargetTime)
			{
				targetTransform.rotation = qEnd;
				Start = false;
			}

		}
	}

	/// <summary>
	/// Makes both times relative to CurTime. For example, a target of 4 at CurTime 3 becomes 1.
	/// </summary>
	public void ReCalcCurTime( float CurTime )
	{
		StartTime -= CurTime;
		if(!Reserve) fTargetTime -= CurTime;
	}
}
