/*
 * Moves a position along a cubic Bézier curve on the ground plane from start to end, bending the
 * path to one side of the current facing. Setup builds a midpoint by rotating the start-to-end
 * vector by 40 degrees and taking 75% of the distance, and the two inner control points come from
 * that midpoint. Update is driven with the current time, recomputes at most about 60 times per
 * second, and turns the character toward each curve point once 0.1 s have passed.
 */
using UnityEngine;
using System.Collections.Generic;
using Match;

public class DefenseMoveCurve : DefenseMove
{
    public GetFrontDelegate GetFront;
    public LookAtDelegate LookAt;

    private List<Vector3> posList = new List<Vector3>();

    public Vector3 m_vMidPointPos;

    private float beforeTime = 0;
    public void Setup(float StartTime, float EndTime, Vector3 startPos, Vector3 endPos)
    {
        type = 3;
        m_StartTime = StartTime;
        m_EndTime = EndTime;

        m_StartPos = startPos;
        m_EndPos = endPos;
        m_StartPos.y = 0;
        m_EndPos.y = 0;

        m_End = false;

        beforeTime = StartTime;

        // GetFront is called here, so that delegate must be set before Setup.
        SetUpMoveCurve(40);
    }

    void SetUpMoveCurve(float fAngle)
    {
        Vector3 logVec = (m_EndPos - m_StartPos);
        
        float fDist = Vector3.Distance(m_EndPos, m_StartPos);

        Vector3 front = GetFront();

        Vector3 bef = m_EndPos - m_StartPos;

        Vector3 v2 = (-1 * front);
        bef.Normalize();
        // The sign of this XZ angle, measured from the reversed facing, picks which way the path
        // is rotated, so the bend side depends on where the target lies relative to the facing.
        float fAngleXZ = PhysicsUtil.GetAngleXZ(Vector3.zero - v2, bef - v2);
        if (fAngleXZ > 0)
            fAngle *= -1;

        logVec = PhysicsUtil.RotateVectorToAngle(logVec, fAngle);
        logVec.Normalize();
        // Example: with the end 10 units from the start, the midpoint sits 7.5 units out along the
        // rotated direction.
        m_vMidPointPos = (logVec * fDist * 0.75f) + m_StartPos;
    }

    public void Update(float fTime)
    {
        if (SetPos == null)
        {
            return;
        }

        if (m_EndTime <= fTime)
        {
            End();
            return;
        }

        if (m_EndTime <= m_StartTime)
        {
            End();
            return;
        }

        if (fTime <= m_StartTime)
        {
            SetPos(m_StartPos);
            return;
        }
        UpdateMoveCurve(fTime);
    }

    void UpdateMoveCurve(float fTime)
    {
        if (SetPos == null)
        {
            return;
        }
        // Calls less than 1/60 s after the previous update are skipped, leaving the last position
        // in place.
        if (fTime < beforeTime + 0.016666666f)
            return;
        beforeTime = fTime;

        // The first inner control point is a quarter of the way from start to midpoint, and the
        // second is three quarters of the way from midpoint to end.
        Vector3 v = m_vMidPointPos - m_StartPos;
        v *= 0.25f;
        v += m_StartPos;
        Vector3 v2 = m_EndPos - m_vMidPointPos;
        v2 *= 0.75f;
        v2 += m_vMidPointPos;
        // t runs from 0 at the start time to 1 at the end time; at t = 0.5 the four Bernstein
        // weights are 0.125, 0.375, 0.375 and 0.125.
        float t = (fTime - m_StartTime) / (m_EndTime - m_StartTime);
        Vector3 v0 = m_StartPos * (1 - t) * (1 - t) * (1 - t);
        Vector3 v1 = v * 3 * t * (1 - t) * (1 - t);
        Vector3 v3 = v2 * 3 * t * t * (1 - t);
        Vector3 v4 = m_EndPos * t * t * t;

        Vector3 result = v0 + v1 + v3 + v4;
        if (fTime > m_StartTime + 0.1f)
        {
            LookAt(result);
        }
        SetPos(result);
    }
}
