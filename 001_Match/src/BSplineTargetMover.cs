/*
 * Samples two BSplines at the same time fraction each frame. It moves the target spline's object
 * and the camera spline's object to those points and turns the camera object toward the target.
 * Without bLoop, both objects stay at their last sampled points once fMoveTime has passed.
 */
using UnityEngine;

/// <summary>
/// Moves a camera and its target along two BSplines..
/// </summary>

public class BSplineTargetMover : MonoBehaviour {

    public BSpline camTarget;
    public BSpline moveCamera;

    public float fMoveTime;
	public bool bLoop = false;
    protected float fAnimTime;
    protected bool bActive;


    public bool bAnimOnActive = true;

    void Start()
    {
        if( bAnimOnActive )
        {
            bActive = true;
        }
    }

    /// <summary>
    /// Leaves fAnimTime as it is, so this resumes a run rather than restarting it.
    /// </summary>
    public void SetActive()
    {
        bActive = true;
    }

    void Update()
    {
        // Animation Camera!
        if( bActive )
        {
            fAnimTime += Time.deltaTime;

            if( fMoveTime > fAnimTime )
            {
                // Target Looks..
                float fDelta = fAnimTime / fMoveTime;
                camTarget.transform.position = camTarget.FindPosition( fDelta );
                moveCamera.transform.position = moveCamera.FindPosition( fDelta );

                moveCamera.transform.LookAt( camTarget.transform );
            }
            else
            {
				if (bLoop) {
					fAnimTime = 0.0f;
				}
            }
        }
    }

}
