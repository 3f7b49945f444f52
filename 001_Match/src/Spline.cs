/*
 * Evaluates a curve through 4 to 10 points at a parameter from 0 to 1, using lookup tables from a
 * SplineData. Initialize copies the points and builds padded blend points by multiplying them with
 * a square weight table. FindSplinePoint blends four neighbouring blend points with weights
 * sampled from SplineData. FindCRSplinePoint evaluates a Hermite cubic directly on the original
 * points. Both replace y and z on the earlier segments with a direct step between original points,
 * then scale z by the throw ratio. The public Find methods optionally rotate and offset the
 * result, and return zero until Initialize has run.
 */
using UnityEngine;

public class Spline {

    public bool isTool;
	
	/// <summary>
	/// Holds the original point count plus two padding slots, one before the first point and one
	/// after the last.
	/// </summary>
	int				m_ctrlPoints;
    int             m_OrigNumPoints;		
	Vector3[]		m_Points;
    Vector3[]       m_OrigPoints;
	
	float			m_fRatio;			// 0 - 1.0f
    /// <summary>
    /// The number of table samples per segment. SplineData's tables hold one extra entry, so
    /// reading index i + 1 at i = 255 stays in range.
    /// </summary>
    int             SPL_WEIGHT  =   256;

    bool bInitialize = false;

    Quaternion m_Rotation = Quaternion.identity;
    Vector3 m_StartPos = Vector3.zero;
    bool m_bApplyRotate = false;

    /// <summary>
    /// Multiplies the final z of every evaluated point. The default of 1 leaves z unchanged.
    /// </summary>
    float m_fThrowRatio = 1.0f;

    public Spline() {
		m_ctrlPoints = 0;
		m_Points = null;
        m_OrigPoints = null;
        m_Rotation = Quaternion.identity;
    }

	~Spline() {
		m_Points = null;
        m_OrigPoints = null;
    }

    public void SetRatio(float fRatio) {
        m_fRatio = fRatio;
    }

    public float GetRatio() {
        return m_fRatio;
    }

    public void SetThrowRatio(float ratio) {
        m_fThrowRatio = ratio;
    }

    SplineData  m_SplineData;

	/// <summary>
	/// numPoints must be between 4 and 10, because GetRapGTable returns a table only for those
	/// sizes and a null table throws in the loop below. Points must hold at least numPoints
	/// entries, and spData must already be initialized.
	/// </summary>
	public bool Initialize(int numPoints, Vector3[] Points, SplineData spData) {
		m_fRatio = 0;
		m_ctrlPoints = numPoints + 2;
        m_OrigNumPoints = numPoints;

        m_Points = new Vector3[m_ctrlPoints];
        m_OrigPoints = new Vector3[numPoints];

        m_SplineData = spData;

        for (int idx = 0; idx < numPoints; ++idx) {
            m_OrigPoints[idx] = Points[idx];
        }

        float[] pRapG;
        pRapG = m_SplineData.GetRapGTable(numPoints);

        int ndim = numPoints;
        int ndim1 = numPoints;
        // ndim and ndim1 both equal numPoints, so every branch below reads row i of the table.
        // Each blend point m_Points[i + 1] is therefore the sum over j of table[i·n + j] ·
        // Points[j]. With n = 5: rows 0 and 1 take the first branch, row 2 takes the middle branch
        // with offset 0, and rows 3 and 4 take the last branch.
        int ndim2 = ndim1 / 2;
        for(int i=0;i<numPoints;i++) {
            Vector3 dummy = Vector3.zero;
            if(i < ndim2) {
                for(int j=0;j<ndim;j++) {
                    dummy += Points[j] * pRapG[i * ndim + j];
                }
            } else if(i < ndim1 - ndim2) {
                for(int j=0;j<ndim;j++) {
                    dummy += Points[i - ndim2 + j] * pRapG[ndim * ndim2 + j];
                }
            } else {
                for(int j=0;j<ndim;j++) {
                    dummy += Points[ndim1 - ndim + j] * pRapG[ndim * (ndim - ndim1 + i) + j];
                }
            }
            m_Points[i + 1] = dummy;
        }

        // The pads mirror the neighbour of each end so that the first and last segments still have
        // four points to blend. With n = 5 there are 7 slots: slot 0 copies slot 2, and slot 6
        // copies slot 4.
        m_Points[0] = m_Points[2];
        m_Points[ndim1 + 1] = m_Points[ndim1 - 1];

        bInitialize = true;

        return true;
	}

    public void SetRotation(Quaternion rot) {
        m_Rotation = rot;
    }

    public Quaternion GetRotation() {
        return m_Rotation;
    }

    public void SetApplyRotate(bool bApply) {
        m_bApplyRotate = bApply;
    }

    public bool GetApplyRotate() {
        return m_bApplyRotate;
    }

    public void SetStartPos(Vector3 Pos) {
        m_StartPos = Pos;
    }

    Vector3 FindSplinePoint(float fDelta) {
        if (bInitialize == false) {
            return Vector3.zero;
        }

        int		N=0;
        int		i=0;
        float	delt1, delt2, delt3;
        float	r, rr;

        // A parameter of 1 or more is pinned to the end of the last segment: N = n − 2, sample
        // 255, and delt1 = 1, which lands on table entry 256.
        if (1.0f <= fDelta) {
		    fDelta = 1.0f;
		    N	= m_ctrlPoints-4;
		    delt1	= 1.0f;
		    i		= this.SPL_WEIGHT-1;
        } else {
            // Picks the segment and the sample within it. With n = 5 and fDelta = 0.6: r = 2.4, so
            // N = 2; the fraction 0.4 × 256 = 102.4, so sample 102 with delt1 = 0.4.
            r = (float)((m_ctrlPoints - 3) * fDelta);
            N = (int)(r);
            rr = (r - N);
            r = rr * this.SPL_WEIGHT;
            i = (int)r;
            delt1 = r - i;
        }

        Vector3 P0 = m_Points[N];
        Vector3 P1 = m_Points[N + 1];
        Vector3 P2 = m_Points[N + 2];
        Vector3 P3 = m_Points[N + 3];

        float a, b, c, d;
        // Each weight is interpolated linearly between samples i and i + 1, so the result changes
        // smoothly within a sample step.
        d = this.m_SplineData.SPPosition0[i] + delt1 * (this.m_SplineData.SPPosition0[i + 1] - this.m_SplineData.SPPosition0[i]); // P3
        c = this.m_SplineData.SPPosition1[i] + delt1 * (this.m_SplineData.SPPosition1[i + 1] - this.m_SplineData.SPPosition1[i]); // P2
        b = this.m_SplineData.SPPosition2[i] + delt1 * (this.m_SplineData.SPPosition2[i + 1] - this.m_SplineData.SPPosition2[i]); // P1
        a = this.m_SplineData.SPPosition3[i] + delt1 * (this.m_SplineData.SPPosition3[i + 1] - this.m_SplineData.SPPosition3[i]); // P0

        Vector3	res = a * P0;
        res += b * P1;
        res += c * P2;
        res += d * P3;

        // Every segment except the last gets y and z rebuilt from original points N and N + 1. fDt
        // is the fraction within the segment, and the ratio compares the next step to this one to
        // bend the curve. With z steps of 1 then 2, the ratio is 1, and at fDt = 0.5 z becomes z_N
        // + 0.5 × 1 × 0.75 = z_N + 0.375. fDt = 0 gives point N and fDt = 1 gives point N + 1.
        if(N < m_OrigNumPoints - 2) {
            float fRatioZ = 0.0f;
            float fDt = fDelta * (m_OrigNumPoints-1) - N;
            fRatioZ = (m_OrigPoints[N + 2].z - m_OrigPoints[N + 1].z) / (m_OrigPoints[N + 1].z - m_OrigPoints[N].z) - 1.0f;
            res.z = m_OrigPoints[N].z + fDt * (m_OrigPoints[N + 1].z - m_OrigPoints[N].z) * (1.0f - fRatioZ * 0.5f * (1.0f-fDt));

            float fDenY = m_OrigPoints[N + 1].y - m_OrigPoints[N].y;
            // When two consecutive original y values are equal, the y ratio falls back to 0, which
            // makes that step plain linear.
            fRatioZ = (fDenY != 0.0f) ? (m_OrigPoints[N + 2].y - m_OrigPoints[N + 1].y) / fDenY - 1.0f : 0.0f;
            res.y = m_OrigPoints[N].y + fDt * (m_OrigPoints[N + 1].y - m_OrigPoints[N].y) * (1.0f - fRatioZ * 0.5f * (1.0f-fDt));
        }

        // The scaling comes last, so it also applies to z values replaced above and to the start
        // point.
        res.z = res.z * m_fThrowRatio;

        return res;
    }

    /// <summary>
    /// Returns half of p1 minus p2. Called with points one apart, this gives a one-sided slope;
    /// called with points two apart, it gives a centred slope.
    /// </summary>
    private Vector3 tangent(Vector3 p1, Vector3 p2) {
        return new Vector3((p1.x - p2.x) * 0.5f, (p1.y - p2.y) * 0.5f, (p1.z - p2.z) * 0.5f);
    }

    /// <summary>
    /// Uses only the original points. The segment is floor((n − 1) · fDelta), and r is the fraction
    /// within it. A parameter of 1 or more is pinned to r = 1 on the last segment.
    /// </summary>
    Vector3 FindCRSplinePoint(float fDelta) {
        if(bInitialize == false) {
            return Vector3.zero;
        }

        int N = 0;
        float r;
        if (1.0f <= fDelta) {
            fDelta = 1.0f;
            N = (m_OrigNumPoints - 1) - 1;
            r = 1.0f;
        } else {
            r = (float)((m_OrigNumPoints - 1) * fDelta);
            N = (int)(r);
            r = r - N;
        }

        Vector3 tangent1 = Vector3.zero;
        Vector3 tangent2 = Vector3.zero;
        float x = 0.0f, y = 0.0f, z = 0.0f;
        float a, b, c, d, e, dd1, dd2;
        Vector3 res = Vector3.zero;

        // These are the Hermite weights e = (1 + 2r)(1 − r)², a = r(1 − r)², dd1 = r²(3 − 2r) and
        // dd2 = r²(r − 1). At r = 0 only e is 1, giving point N; at r = 1 only dd1 is 1, giving
        // point N + 1.
        b = r * r;
        c = 1.0f - r;
        d = 2.0f * r;
        e = (1.0f + d) * c * c;
        a = r * c * c;
        dd1 = b * (3.0f - d);
        dd2 = b * (r - 1.0f);

        // The first segment uses a one-sided start slope, and the last segment uses a one-sided
        // end slope. Interior segments use centred differences.
        if (N == 0) {
            tangent1 = tangent(m_OrigPoints[N + 1], m_OrigPoints[N]);
            tangent2 = tangent(m_OrigPoints[N + 2], m_OrigPoints[N]);
        } else if (N < m_OrigNumPoints - 2) {
            tangent1 = tangent(m_OrigPoints[N + 1], m_OrigPoints[N - 1]);
            tangent2 = tangent(m_OrigPoints[N + 2], m_OrigPoints[N + 0]);
        } else if (N == m_OrigNumPoints - 2) {
            tangent1 = tangent(m_OrigPoints[N + 1], m_OrigPoints[N - 1]);
            tangent2 = tangent(m_OrigPoints[N + 1], m_OrigPoints[N + 0]);
        }

        x = e * m_OrigPoints[N].x + a * tangent1.x + dd1 * m_OrigPoints[N + 1].x + dd2 *  tangent2.x;
        y = e * m_OrigPoints[N].y + a * tangent1.y + dd1 * m_OrigPoints[N + 1].y + dd2 *  tangent2.y;
        z = e * m_OrigPoints[N].z + a * tangent1.z + dd1 * m_OrigPoints[N + 1].z + dd2 *  tangent2.z;

		res = new Vector3(x,y,z);

        // Same y and z rebuild as FindSplinePoint, but only while N < n − 3, so the final two
        // segments keep the Hermite y and z.
        if(N < m_OrigNumPoints - 3) {
            float fRatioZ = 0.0f;
            float fDt = fDelta * (m_OrigNumPoints-1) - N;
            fRatioZ = (m_OrigPoints[N + 2].z - m_OrigPoints[N + 1].z) / (m_OrigPoints[N + 1].z - m_OrigPoints[N].z) - 1.0f;
            res.z = m_OrigPoints[N].z + fDt * (m_OrigPoints[N + 1].z - m_OrigPoints[N].z) * (1.0f - fRatioZ * 0.5f * (1.0f-fDt));

            float fDenY = m_OrigPoints[N + 1].y - m_OrigPoints[N].y;
            fRatioZ = (fDenY != 0.0f) ? (m_OrigPoints[N + 2].y - m_OrigPoints[N + 1].y) / fDenY - 1.0f : 0.0f;
            res.y = m_OrigPoints[N].y + fDt * (m_OrigPoints[N + 1].y - m_OrigPoints[N].y) * (1.0f - fRatioZ * 0.5f * (1.0f-fDt));
        }

        res.z = res.z * m_fThrowRatio;

        return res;
    }

    /// <summary>
    /// Always applies the given rotation and offset, whatever the stored rotation, start position
    /// and apply flag are.
    /// </summary>
    public Vector3 FindPosition(Quaternion rot, Vector3 startPos, float fDelta) {
        Vector3 splinePoint = FindSplinePoint(fDelta);
        splinePoint = rot * splinePoint;
        splinePoint += startPos;
        return splinePoint;
    }

    /// <summary>
    /// Rotates and offsets by the stored values only when the apply flag is set. Otherwise the
    /// point stays in the curve's own frame.
    /// </summary>
    public Vector3 FindCRPosition(float fDelta) {
        Vector3 splinePoint = FindCRSplinePoint(fDelta);
        if (m_bApplyRotate == true) {
            splinePoint = m_Rotation * splinePoint;
            splinePoint += m_StartPos;
        }
        return splinePoint;
    }
	public Vector3 FindPosition(float fDelta) {
		Vector3 splinePoint = FindSplinePoint(fDelta);
		if (m_bApplyRotate == true) {
			splinePoint = m_Rotation * splinePoint;
			splinePoint += m_StartPos;
		}
        return splinePoint;
    }

    /// <summary>
    /// Returns the point in the curve's own frame and ignores the apply flag.
    /// </summary>
    public Vector3 FindABSPosition(float fDelta) {
        Vector3 splinePoint = FindSplinePoint(fDelta);
        return splinePoint;
    }

    /// <summary>
    /// Draws the blended curve in red, the original points as spheres placed the same way, and the
    /// Hermite curve in white. Each curve is drawn as about a hundred short lines. The loop stops
    /// below 1, so the exact end point may not be joined.
    /// </summary>
    public void OnDrawGizmos() {
        Gizmos.color = Color.red;

        Vector3 pos = FindPosition(0);
        Vector3 v = Vector3.zero;

        for(float i=0;i<1.0f;i+=0.01f) {
            v = FindPosition(i);
            Gizmos.DrawLine(pos, v);
            pos = v;
        }

        Vector3 p = Vector3.zero;
        for(int i=0;i<m_OrigNumPoints;i++) {
            p = m_OrigPoints[i];
            if (m_bApplyRotate == true) {
                p = m_Rotation * p + m_StartPos;
            }

            Gizmos.DrawSphere(p, 0.05f);
        }

        Gizmos.color = Color.white;
        pos = FindCRPosition(0);
        v = Vector3.zero;

        for(float i=0;i<1.0f;i+=0.01f) {
            v = FindCRPosition(i);
            Gizmos.DrawLine(pos, v);
            pos = v;
        }
    }
}
