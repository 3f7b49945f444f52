/*
 * While active, advances a timer each frame, places the render camera at the matching fraction of
 * m_MoveSpline and turns it toward the target. When the time runs out it either restarts with
 * bLoop or leaves the camera where it last stood and keeps re-aiming it.
 */
using UnityEngine;

/// <summary>
/// Moves a camera along a BSpline while looking at a target..
/// </summary>

public class BSplineMover : MonoBehaviour {

    public GameObject m_CameraTarget;
    public BSpline m_MoveSpline;

    public Camera m_RenderCamera;

    public float fMoveTime;
	public bool bLoop = false;
    protected float fAnimTime;
    protected bool bActive;
    protected bool bComplete;
    protected bool m_bGroundMode;

    public bool bAnimOnActive = true;

    void Start()
    {
        if( bAnimOnActive )
        {
            bActive = true;
            bComplete = false;
        }
    }

    /// <summary>
    /// Restarts the run from fraction 0.
    /// </summary>
    public void SetActive()
    {
        bActive = true;
        fAnimTime = 0.0f;
        bComplete = false;
    }

    public void SetGroundMode( bool bGround )
    {
        m_bGroundMode = bGround;
    }

    void Update()
    {
        // Animation Camera!
        if( bActive )
        {
            // Without a target the run stops and stays stopped until SetActive is called.
            if( m_CameraTarget == null )
            {
                bComplete = true;
                bActive = false;
                return;
            }

            fAnimTime += Time.deltaTime;

            // fDelta stays in [0,1). With fMoveTime 2 and 0.5 seconds elapsed, the camera sits at
            // fraction 0.25.
            if( fMoveTime > fAnimTime )
            {
                // Target Looks..
                float fDelta = fAnimTime / fMoveTime;

                m_RenderCamera.transform.position = m_MoveSpline.FindPosition( fDelta );
                Vector3 lookPos = m_CameraTarget.transform.position;
                if( m_bGroundMode )
                {
                    // Ground mode aims at the target's point on y = 0 rather than at the target
                    // itself.
                    lookPos.y = 0.0f;
                }
                m_RenderCamera.transform.LookAt( lookPos );
            }
            else
            {
				if (bLoop) {
					fAnimTime = 0.0f;
				} else {
					bComplete = true;

					Vector3 lookPos = m_CameraTarget.transform.position;
					if( m_bGroundMode )
					{
						lookPos.y = 0.0f;
					}

					m_RenderCamera.transform.LookAt( lookPos );
				}
            }
        }
    }

}
