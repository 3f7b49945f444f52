/*
 * Turns a transform to face the ball on the ground plane over a set window. The end facing is
 * fixed from the ball position on the first Update inside the window, then lerped each call and
 * snapped at the end. An fStartTime of zero or less never begins a turn. Finishing resets it to
 * -1, so the act does not restart until Setup runs again.
 */
using UnityEngine;

public class DActRotationToBall : DAct {
	Transform targetTransform = null;
	float fTargetTime = float.MaxValue;
	Quaternion qStart = Quaternion.identity;
	Quaternion qEnd = Quaternion.identity;
	bool bExistMid = false;
	Quaternion qMid = Quaternion.identity;
	float fStartTime = -1f;

    public DActRotationToBall(){
		type = D_ACT_TYPE.RotationToBall;
    }

    public void Setup(Transform transfrom, float fStart, float fDuration)
    {
        targetTransform = transfrom;
        fStartTime = fStart;
        fTargetTime = fDuration + fStart;
    }

	public void OnStart(Quaternion end)
	{
		if(targetTransform != null)
		{
			Start = true;
			qStart = Quaternion.LookRotation(targetTransform.forward);
			qEnd = end;
			targetTransform.rotation = qStart;
		}
	}

	public void Update(float CurTime, Vector3 BallPos)
	{
		if(fStartTime > 0f && Start == false){
			// Outside the window no turn begins. The ball's direction is captured only once, so
			// later ball movement does not change the end facing.
			if(fStartTime > CurTime || CurTime > fTargetTime){
				return;
			}
			BallPos.y = 0.0f;
			Vector3 pos = targetTransform.position;
			pos.y = 0.0f;
			OnStart(Quaternion.LookRotation(BallPos - pos));
		}

		if(Start == true)
		{
			float fLerpRate = (CurTime - fStartTime)/(fTargetTime - fStartTime);
			targetTransform.rotation = Quaternion.Lerp(qStart,qEnd,(fLerpRate > 1.0f)?1.0f:fLerpRate);

			// 時間になったら終わる
			if(CurTime > fTargetTime)
			{
				targetTransform.rotation = qEnd;
				fStartTime = -1f;
				Start = false;
			}
		}
	}
}
