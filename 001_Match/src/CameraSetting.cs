/*
 * Stores one camera preset on a GameObject and converts it to and from CameraData. Import copies
 * the preset values and writes position, rotation, field of view and clip planes onto a Camera
 * component; Export reads them back. Replay plays the preset's named animation clip, loaded from
 * Resources under resourceDir, on that camera.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class CameraSetting : MonoBehaviour
{
	public static string resourceDir = "Camera";

	/// <summary>
	/// Serializable, so Unity saves and shows the preset values together with the component.
	/// </summary>
	[Serializable]
	public class Value
	{
		public int                  no;
		public string               name;
		public CameraActionType     action;
		public CameraType           type;
		public CameraLevel          level;
	    public bool                 activeName;
	    public bool                 activeCatcherArm;
        public string               animationClip;    
		public Vector3				offset;
		public float				damping;
	}

	public Value cameraValue = new Value();


    /// <summary>
    /// An auto-property, which Unity does not serialize, so the loaded clip is not saved with the
    /// scene; Replay reloads it when it is null.
    /// </summary>
    public AnimationClip animClipObject { get; set; }

	/// <summary>
	/// Presets of type Idle count as invalid, and Replay does nothing for them.
	/// </summary>
	public bool isValid
	{
		get { return cameraValue.type == CameraType.None ? false : true; }
	}

	public void Import(CameraData camData)
	{
		cameraValue.no        = camData.no;
		cameraValue.name      = camData.name;
	    cameraValue.action    = camData.action;
	    cameraValue.type	  = camData.type;
		cameraValue.level     = camData.level;
	    cameraValue.activeName = camData.activeName;
	    cameraValue.activeCatcherArm = camData.activeCatcherArm;
        cameraValue.animationClip   = camData.animationClip;
        cameraValue.offset	  = camData.offset;
		cameraValue.damping	  = camData.damping;

		Camera camera = this.gameObject.GetComponent<Camera>();
		// Adds a Camera when none exists, so Import always leaves one on the object.
		if (camera == null)
		{
			camera = this.gameObject.AddComponent<Camera>();
		}

		if (camera != null)
		{
			if (Camera.main != null)
			{
				// CopyFrom also copies the main camera's transform, which is why position and
				// rotation are written after it. Every setting not overwritten below keeps the
				// main camera's value.
				camera.CopyFrom(Camera.main);
			}

			camera.transform.localPosition  = camData.position;
		    camera.transform.localEulerAngles = camData.rotation;
		    camera.fieldOfView   = camData.fov;
		    camera.nearClipPlane = camData.near;
		    camera.farClipPlane  = camData.far;
		}

        // Example: with resourceDir "Camera" and clip name "clipA", this loads the Resources path
        // "Camera/clipA". A missing asset, or one of another type, leaves animClipObject null.
        if (string.IsNullOrEmpty(cameraValue.animationClip) == false)
        {
            //Resource에서 참조. 
            animClipObject = Resources.Load(string.Format("{0}/{1}", resourceDir, cameraValue.animationClip)) as AnimationClip;
        }
    }

    public void Export(out CameraData camData)
	{
        camData = new CameraData();
		camData.no			   = cameraValue.no;
		camData.name		   = cameraValue.name;

        camData.action         = cameraValue.action;
	    camData.type		   = cameraValue.type;
	    camData.level          = cameraValue.level;
        camData.activeName     = cameraValue.activeName;
        camData.activeCatcherArm = cameraValue.activeCatcherArm;
        camData.animationClip  = cameraValue.animationClip;
        camData.offset		   = cameraValue.offset;
		camData.damping		   = cameraValue.damping;

		Camera camera = this.gameObject.GetComponent<Camera>();
		// Without a Camera, position, rotation, fov and clip planes stay at CameraData's defaults.
		if (camera != null)
		{
			camData.position    = camera.transform.localPosition;
		    camData.rotation    = camera.transform.localEulerAngles;
		    camData.fov         = camera.fieldOfView;
		    camData.near	    = camera.nearClipPlane;
		    camData.far		    = camera.farClipPlane;
		}
	}

	public void Replay(bool isAnimActive)
	{
        if (isValid == false)
            return;

        // Relies on the Camera that Import adds.
        var curCamera = this.gameObject.GetComponent<Camera>();

        var animation = curCamera.GetComponent<Animation>();
        if (null == animation)
        {
            animation = curCamera.gameObject.AddComponent<Animation>();
        }

        // Stop runs for every valid preset, so Replay(false) only halts any clip that is playing.
        animation.Stop();

        if (null ==  animClipObject && string.IsNullOrEmpty(cameraValue.animationClip) == false)
        {
            animClipObject = Resources.Load(string.Format("{0}/{1}", resourceDir, cameraValue.animationClip)) as AnimationClip;
        }
        
		if (null != animClipObject)
        {
            if (isAnimActive)
            {
                // The clip is registered under its name only once, so later Replays reuse it.
                if (null == animation.GetClip(cameraValue.animationClip))
                {
                    animation.AddClip(animClipObject, cameraValue.animationClip);
                }

                if (null != animation.GetClip(cameraValue.animationClip))
                {
                    animation.Play(cameraValue.animationClip);
                }
            }
        }
	}
}
