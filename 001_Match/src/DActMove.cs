/*
 * Moves an object from a start position to an end position between two times, writing each new
 * position through SetPos. Update does nothing until fTime passes the start time. Its first call
 * after that only marks the act started and returns true. Later calls interpolate, either linearly
 * or with an acceleration ramp, and snap to the end position once the end time is reached.
 */
using UnityEngine;

public class DActMove : DAct
{
    public GetPositionDelegate GetPos;
    public SetPositionDelegate SetPos;

	protected float m_StartTime;
	protected float m_EndTime;
	protected Vector3 m_StartPos = Vector3.zero;
	protected Vector3 m_EndPos = Vector3.zero;
	protected bool m_AtStartTimePos;
	protected bool m_End;
	protected bool m_Accel;
	protected float m_FullSpeedReachDist;

    public DActMove()
    {
		type = D_ACT_TYPE.Move;
    }

    /// <summary>
    /// With bAtStartTimePos set, startPos is replaced by GetPos on the first moving frame, so the
    /// move begins from wherever the object is then.
    /// </summary>
    public void Setup(float StartTime, float EndTime, Vector3 startPos,Vector3 endPos,bool bAtStartTimePos,bool bAccel = false,float fFullSpeedReachDist = 0.0f)
    {
        m_StartTime = StartTime;
        m_EndTime = EndTime;
		m_StartPos = startPos;
        m_EndPos = endPos;
		m_Accel = bAccel;
		m_FullSpeedReachDist = fFullSpeedReachDist;
		m_AtStartTimePos = bAtStartTimePos;
		m_End = false;
    }

	public void ForceEnd()
	{
		m_End = true;
	}

	/// <summary>
	/// Snaps to the end position only if the act has not already ended. ForceEnd sets the flag
	/// without moving.
	/// </summary>
	public void End()
	{
        if(SetPos == null)
        {
            return;
        }
		if (m_End == true)
		{
			return;
		}

		SetPos(m_EndPos);

		m_End = true;
	}

	public bool Update( float fTime)
	{
        if(SetPos == null)
        {
            return false;
        }

        if (m_End == true)
        {
            return false;
        }
		// 開始時間まで到達していないのでOUT
		if (fTime <= m_StartTime)
		{
			return false;
		}


		if (!Start)
		{
			Start = true;
			return true;
		}


		// 既に終了している オーバーシュートしている場合対策
		if (m_EndTime <= fTime)
		{
			End();
			return false;
		}

		// A zero or negative duration snaps straight to the end, which also avoids dividing by
		// zero below.
		if (m_EndTime <= m_StartTime)
		{
			End();
			return false;
		}

        if (m_AtStartTimePos)
        {
			m_StartPos = GetPos();
			m_AtStartTimePos = false;
		}

		if (m_Accel)
        {
			UpdateMoveAccel(fTime);
		}
		else
        {
			UpdateMoveLinear(fTime);
		}

        return false;
	}

	void UpdateMoveAccel(float fTime)
	{
        if(SetPos == null)
        {
            return;
        }
		Vector3	diffpos = m_EndPos - m_StartPos;

		float diffdist = diffpos.magnitude;


		float DiffTime = fTime - m_StartTime;
		float TotalTime = m_EndTime - m_StartTime;

		Vector3 pos;

        {
            // Moves shorter than one second use constant acceleration from rest: distance is
            // d·t²/T². For example, d 2 and T 0.5 give 0.5 at t 0.25 and 2 at t 0.5.
            float fAllTimeTmp = 1.0f; //移動の合計時間がこの値未満になったら、等加速減速が怪しくなるので、一定時間は一定速度で移動させる。判定はかつかつだとブレるのであまり近づけすぎず小さくしすぎない

            if (TotalTime < fAllTimeTmp)
            {
                float UnitTime = TotalTime / 2.0f;
                float fSppedTmp = (diffdist / UnitTime);

                float CalcSpdTmp = 0.0f; //DiffTimeの時の速度計算用

                CalcSpdTmp = Mathf.Lerp(0.0f, fSppedTmp, DiffTime / TotalTime) / 2.0f;

                float SetDist = CalcSpdTmp * DiffTime;

                pos = m_StartPos + diffpos.normalized * SetDist;
            }
            else
            {

                // Longer moves accelerate over the first second and then hold speed s = d/(T−0.5):
                // distance is s·t²/2 during the ramp and s·(t−0.5) after it. For example, d 10 and
                // T 3 give s 4, so the distance is 0.5 at t 0.5, 6 at t 2 and 10 at t 3.
                float fSppedTmp = (diffdist / (TotalTime - fAllTimeTmp / 2));
                
               float CalcSpdTmp = 0.0f;

            
                if (DiffTime < fAllTimeTmp)
                {
                    CalcSpdTmp = Mathf.Lerp(0.0f, fSppedTmp, DiffTime / fAllTimeTmp) / 2.0f;

                }
                else
                {
                    CalcSpdTmp = (fSppedTmp * (DiffTime - fAllTimeTmp) + fSppedTmp / 2.0f * fAllTimeTmp) / DiffTime;
                }

                float SetDist = CalcSpdTmp * DiffTime;


                pos = m_StartPos + diffpos.normalized * SetDist;
            }
		}
	
        SetPos(pos);

	}
    void UpdateMoveLinear(float fTime)
	{
        if(SetPos == null)
        {
            return;
        }
		// Covers the same share of the distance as the share of elapsed time. For example, half
		// the duration gives the midpoint.
		Vector3	diffpos = m_EndPos - m_StartPos;
		   		
		float DiffTime = fTime - m_StartTime;
		float TotalTime = m_EndTime - m_StartTime;

		Vector3 DiffXZ = diffpos * ( DiffTime / TotalTime);
	
		Vector3 pos = m_StartPos + DiffXZ; 

        SetPos(pos);

	}

	/// <summary>
	/// Makes both times relative to CurTime. For example, a start of 5 at CurTime 3 becomes 2.
	/// </summary>
	public void ReCalcCurTime( float CurTime )
	{
		m_StartTime -= CurTime;
		m_EndTime -= CurTime;
	}
}
