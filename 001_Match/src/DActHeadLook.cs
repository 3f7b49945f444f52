/*
 * Turns head-look on between a start time and an end time. Once started it uses either the
 * AIHeadLookAt component, ramping its weight, or the PerfectLookAt component, aimed at the given
 * target; bOldVersion picks which. Past EndTime it ends the act and disables both components.
 */
using UnityEngine;
using Match.AI;

public class DActHeadLook : DAct {
	public bool bOldVersion;
	public float StartTime;
	public float EndTime;
	float Weight;
	float CurWeight = 0.0f;
	public PerfectLookAt LookComponent;
	public AIHeadLookAt OldLookComponent;
    public GetPositionDelegate GetPlayerPos;

    public DActHeadLook(){
		type = D_ACT_TYPE.HeadLook;
		Start = false;
		End = false;

		StartTime = 0.0f;
		EndTime = 0.0f;
		Weight = 0.0f;
		LookComponent = null;
	}

	public void Setup(PerfectLookAt lookComponent,AIHeadLookAt oldLookComponent,float start,float end,float weight)
	{
		type = D_ACT_TYPE.HeadLook;
		LookComponent = lookComponent;
		OldLookComponent = oldLookComponent;
		StartTime = start;
		EndTime = end;
		Weight = weight;
		CurWeight = 0.0f;
		Start = false;
		End = false;
	}

	/// <summary>
	/// Disables whichever of the two components is assigned; a null one is skipped.
	/// </summary>
	public void SetEnd()
	{
		End = true;
		if(null != OldLookComponent) OldLookComponent.enabled = false;
		if(null != LookComponent) LookComponent.enabled = false;
	}

    /// <summary>
    /// Returns the target unchanged, whether or not GetPlayerPos is set.
    /// </summary>
    public Vector3 CalcTargetPos(Vector3 targetPos)
    {
        if (GetPlayerPos == null) {
            return targetPos;
        }

        return targetPos;
    }

	public void Update(float fTime, Vector3 TargetPos)
	{
		if(End == true)
		{
			return;
		}

		if(!Start && fTime > StartTime)
		{
			CurWeight = 0.0f;
			Start = true;
		}
		
		if(Start == true)
		{
			if(fTime > EndTime)
			{
				SetEnd();
				return;
			}
            // Mathf.Lerp clamps its fraction to 0..1, so the weight rises from 0 to Weight over
            // the first second after StartTime. For example, Weight 0.8 half a second in gives
            // 0.4.
            CurWeight = Mathf.Lerp(0.0f, Weight, fTime - StartTime);

            if (bOldVersion)
            {
                if(null != OldLookComponent)
                {
                    OldLookComponent.enabled = true;
                    OldLookComponent.SetWeight(CurWeight);
                }
            }
            else  if (null != LookComponent)
			{
				LookComponent.enabled = true;
                LookComponent.TargetPosition = CalcTargetPos(TargetPos);
			}
        }
    }
};
