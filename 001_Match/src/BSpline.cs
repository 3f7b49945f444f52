/*
 * Builds a Spline from the world positions of its BSplineControlPoint objects and samples it by a
 * fraction, which BSplineMover and BSplineTargetMover use to move cameras and targets. Initialize
 * runs at Start and again on every gizmo draw, so the path follows control points that are moved
 * in the editor. Each rebuild carries over the rotation and apply-rotate settings of the previous
 * Spline.
 */
using UnityEngine;

public class BSpline : MonoBehaviour {

    public BSplineControlPoint[] m_controlPoints;

    SplineData m_SplineData;
    Spline m_Spline;

    public float fSplineTime;
    public Color gizmoColor = Color.red;

    void Start()
    {
        Initialize();
    }

    public void SetSplineColor( Color color )
    {
        gizmoColor = color;
    }

    public bool Initialize()
    {
        // Both early returns leave m_Spline untouched, so a path built earlier stays in use.
        if( m_controlPoints == null )
        {
			Debug.LogWarning ("BSpline, No Control Point...");
            return false;
        }

        // Spline 작성에 Control Point Size >= 4 가 보장됨
        if( m_controlPoints.Length <= 3 )
        {
            Debug.LogWarning("BSpline, Control Point Length <= 3");
            return false;
        }

		Vector3[] pos = new Vector3[m_controlPoints.Length];

        for( int i = 0; i < m_controlPoints.Length; i++ )
        {
			pos[i] = m_controlPoints[i].transform.position;
        }

		Quaternion rot = Quaternion.identity;

		bool bApplyRot = false;
		// Read before m_Spline is replaced below, so the rotation settings survive a rebuild.
		if( m_Spline != null )
		{
			rot = m_Spline.GetRotation();
			bApplyRot = m_Spline.GetApplyRotate();
		}

		m_SplineData = new SplineData();
		m_SplineData.Initialize();

		m_Spline = new Spline();

        if( m_Spline.Initialize( m_controlPoints.Length, pos, m_SplineData) == false )
        {
            Debug.LogWarning("BSpline, Spline Initialize Fail!!");
            return false;
        }

		m_Spline.SetRotation( rot );
		m_Spline.SetApplyRotate( bApplyRot );

        return true;
    }

    void Clean()
    {
        m_Spline = null;
    }

    /// <summary>
    /// Returns Vector3.zero until Initialize has created a Spline.
    /// </summary>
    public Vector3 FindPosition( float fDelta )
    {
        if( m_Spline == null )
        {
            return Vector3.zero;
        }

        return m_Spline.FindPosition(fDelta);
    }

    public void SetApplyRotation( bool bApply )
    {
        m_Spline.SetApplyRotate( bApply );
    }

    public void SetRotation( Quaternion rot )
    {
        if( m_Spline != null )
        {
            m_Spline.SetRotation( rot );
        }
    }

    void OnDrawGizmos()
    {
        Initialize();

        // Draw Spline..

        Gizmos.color = this.gizmoColor;

        // 0.1. start
        Vector3 prev = FindPosition( 0);
        Vector3 curPos = Vector3.zero;

        // Draws 100 segments, from fraction 0 up to about 0.99.
        for( float fDelta = 0.0f; fDelta < 1.0f; fDelta += 0.01f )
        {
            curPos = FindPosition( fDelta );
            Gizmos.DrawLine( prev, curPos );

            prev = curPos;
        }
    }
}
