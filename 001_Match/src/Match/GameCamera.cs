/*
 * Drives the match camera object named "BatterCamera". A nested CameraSetter loads camera data for
 * each type from tables, and on activation applies position, rotation, FOV, clip planes and
 * animation; ActiveCamera then chooses how the view is aimed. Each fixed step, FixedUpdate
 * advances the camera clock, runs the trace logic for tracing action types and plays any pending
 * FOV shake. During a trace, targetPos carries the aim point between steps while lazily added
 * Smooth* components run timed moves, FOV changes and look-ats. Initialize must run first, since
 * the components and CameraSetter depend on the camera object it finds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using KneadCamera;

namespace Match
{
    /// <summary>
    /// Not a MonoBehaviour: its owner must call FixedUpdate every physics step, or tracing and
    /// shaking never run.
    /// </summary>
    public class GameCamera
    {
        #region private fields
        /// <summary>
        /// Remaining shake time in seconds; Shake sets it to two cycles and UpdateSkake counts it
        /// down to zero or below.
        /// </summary>
        float shakeTime = 0f;
        GameManager gameMgr;
        /// <summary>
        /// Seconds spent tracing, reset by SetTraceBall and advanced on each traced step.
        /// </summary>
        float traceTime = 0;
        /// <summary>
        /// Lowest aim height, used as a floor so the camera does not look down at ground level.
        /// </summary>
        const float defaultTargetY = 0.9f;
        /// <summary>
        /// Current aim point, carried between fixed steps so each step eases from the previous
        /// value instead of snapping.
        /// </summary>
        Vector3 targetPos = Vector3.zero;
        /// <summary>
        /// Destination of the trace drift; Vector3.zero means no drift, and ActiveCamera resets it
        /// to that.
        /// </summary>
        Vector3 movePos = Vector3.zero;
        /// <summary>
        /// Base drift speed, drawn again from the global min/max each time SetTraceBall runs.
        /// </summary>
        float fovSpeed = 5;

        /// <summary>
        /// Length of one shake oscillation in seconds; with intensity 20 the FOV peaks at 0.075 *
        /// 20 = 1.5 above its base.
        /// </summary>
        float shaKeCycletime = 0.15f;
        float shake_intensity = 20f;
        /// <summary>
        /// Smoothed aim point used instead of targetPos while isAfterError is set, so the view
        /// slides to the new target rather than jumping.
        /// </summary>
        Vector3 targetAfterError = Vector3.zero;

        #endregion

        #region public methods
        /// <summary>
        /// Keeps the manager for access to ball, defense, players and game info; no camera work
        /// happens until Initialize.
        /// </summary>
        public GameCamera( GameManager gm )
        {
            this.gameMgr = gm;
        }

        protected GameObject goCamera { get; set; }
        protected GameObject goTarget { get; set; }

        /// <summary>
        /// Looks up the Camera component on every access; null before Initialize or after Destroy.
        /// </summary>
        public UnityEngine.Camera camera
        {
            get{ return goCamera == null ? null : goCamera.GetComponent<UnityEngine.Camera>(); }
        }

        /// <summary>
        /// While set, ActiveCamera, SetTargetPos, tracing and shaking do nothing; only curCamTime
        /// keeps advancing.
        /// </summary>
        public bool isLock { get; private set; }

        public CameraActionType actionType { get; protected set; }
        public CameraType cameraType { get; protected set; }
        protected CameraSetter cameraSetter { get; set; }

        /// <summary>
        /// True only when the active camera data enables the name display and the ball is not a hit
        /// ball.
        /// </summary>
        public bool isActiveName
        {
            get{ return cameraSetter == null ? false : (cameraSetter.isActiveName && gameMgr.ballMgr.ballType != BallType.HitBall); }
        }

        #region camera components
        SmoothLookAt _camLookAt;
        /// <summary>
        /// Adds the component to the camera object on first access and reuses it afterward; the
        /// other Smooth* properties below work the same way, and all need goCamera set by
        /// Initialize.
        /// </summary>
        public SmoothLookAt camLookAt
        {
            get{ if (_camLookAt == null) { _camLookAt = goCamera.AddComponent<SmoothLookAt>(); } return _camLookAt; }
        }
        SmoothMove _camMove;
        public SmoothMove camMove
        {
            get{ if( _camMove == null ){ _camMove = goCamera.AddComponent<SmoothMove>(); } return _camMove; }
        }
        SmoothFov _camSmoothFov;
        public SmoothFov camSmoothFov
        {
            get{ if( _camSmoothFov == null ){ _camSmoothFov = goCamera.AddComponent<SmoothFov>(); } return _camSmoothFov; }
        }
        SmoothPositionLook _camPosLook;
        public SmoothPositionLook camPosLook
        {
            get{ if( _camPosLook == null ){ _camPosLook = goCamera.AddComponent<SmoothPositionLook>(); } return _camPosLook; }
        }
        SmoothNear _camSmoothNear;
        public SmoothNear camSmoothNear
        {
            get{ if( _camSmoothNear == null ){ _camSmoothNear = goCamera.AddComponent<SmoothNear>(); } return _camSmoothNear; }
        }
        SmoothRotate _camRotate;
        public SmoothRotate camRotate
        {
            get { if (_camRotate == null) { _camRotate = goCamera.AddComponent<SmoothRotate>(); } return _camRotate; }
        }
        #endregion

        public bool isActiveCatcherArm
        {
            get { return cameraSetter != null && cameraSetter.isActiveCatcherArm; }
        }
        /// <summary>
        /// Base FOV that the shake offsets; Shake captures it together with the position and
        /// rotation.
        /// </summary>
        float originFov { get; set; }
        Vector3 originPosition { get; set; }
        Quaternion originRotation { get; set; }
        /// <summary>
        /// Seconds since the last camera switch, reset by ActiveCamera and advanced in FixedUpdate
        /// even while locked.
        /// </summary>
        public float curCamTime { get; set; }
        protected bool isTraceBall { get; set; }
        protected bool isAfterError { get; set; }
        /// <summary>
        /// Remembered choice for each camera group, cycled by the Next*Camera methods and clamped
        /// back into range before use.
        /// </summary>
        public CameraType curViewCamera { get; private set; }
        public CameraType curBatterCamera { get; private set; }
        public CameraType curPitcherCamera { get; private set; }

        /// <summary>
        /// Zero-based index of the active camera within its group, e.g. Batter_View_03 gives 2.
        /// </summary>
        public int curViewCameraNO{ get; private set; }
        #endregion public methods

        #region public interface

        /// <summary>
        /// Returns false and leaves the camera unusable when the "BatterCamera" object or its
        /// Camera component is missing. Values restored from PlayerPrefs are cast without checks;
        /// ActiveViewCamera and ActiveBatterCamera clamp them when applied.
        /// </summary>
        public bool Initialize()
        {
            goCamera = GameObject.Find( "BatterCamera" );
            if( null == goCamera )
            {
                Debug.LogError("[CAMERA] object find failed!");
                return false;
            }
            if( null == goCamera.GetComponent<UnityEngine.Camera>() )
            {
                Debug.LogError("[CAMERA] camera find failed!");
                return false;
            }
            isLock = false;
            // None ensures the first ActiveCamera call is never skipped by its same-type check.
            cameraType = CameraType.None;

            cameraSetter = new CameraSetter();
            // Builds all camera data at level _02 and registers animation clips on the camera
            // object.
            cameraSetter.Initialize( goCamera, CameraLevel._02 );
            curCamTime = 0.0f;
            curViewCamera = CameraType.AutoPlayCamera_01;
            curBatterCamera = CameraType.Batter_View_01;
            curPitcherCamera = CameraType.Pitcher_View_01;

            if (PlayerPrefs.HasKey("ViewCameraNumber"))
            {
                curViewCamera = (CameraType)PlayerPrefs.GetInt("ViewCameraNumber");
            }

            if (PlayerPrefs.HasKey("BatterCameraNumber"))
            {
                curBatterCamera = (CameraType)PlayerPrefs.GetInt("BatterCameraNumber");
            }

            return true;
        }

        /// <summary>
        /// Rebuilds the camera tables from scratch; the current camera data stays as it was until
        /// the next apply.
        /// </summary>
        public void ReloadCameraData()
        {
            cameraSetter.LoadCameraData();
        }

        /// <summary>
        /// Drops references without removing the components added to the camera object; Initialize
        /// must run again before further use.
        /// </summary>
        public void Destroy()
        {
            goCamera = null;
            goTarget = null;
            if( cameraSetter != null )
            {
                cameraSetter.Destroy();
                cameraSetter = null;
            }
        }

        public GameObject GetCameraObj()
        {
            return goCamera;
        }

        public void SetLock( bool bLock )
        {
            isLock = bLock;
        }

        /// <summary>
        /// A new target restarts the tracing state and cancels after-error smoothing; a null target
        /// stops the goTarget path of UpdateTraceCamera.
        /// </summary>
        public void SetTarget( GameObject go, bool trace = false )
        {
            goTarget = go;
            SetTraceBall( trace );
            SetAfterError( false );
        }

        /// <summary>
        /// Also draws a new fovSpeed, so every call to SetTarget or ActiveCamera picks a new drift
        /// speed.
        /// </summary>
        public void SetTraceBall( bool trace )
        {
            isTraceBall = trace;
            traceTime = 0;
            fovSpeed = UnityEngine.Random.Range(Singleton<GameGlobal>.Inst.fovSpeedMin, Singleton<GameGlobal>.Inst.fovSpeedMax);
        }

        /// <summary>
        /// On enable, snapshots the current aim point so UpdateTraceCamera can ease from it toward
        /// the new target.
        /// </summary>
        public void SetAfterError( bool afterError )
        {
            isAfterError = afterError;
            if ( isAfterError )
            {
                targetAfterError = targetPos;
            }
        }

        /// <summary>
        /// Turns the camera to face the target at once unless locked; goTarget must be set. For an
        /// untraced hit ball the aim height becomes half of moveCameraY, or 0.9 when the camera
        /// sits lower than that, so it does not look upward.
        /// </summary>
        public void SetTargetPos()
        {
            if( !isLock )
            {
                targetPos = goTarget.transform.position;
                if( !isTraceBall && gameMgr.ballMgr.ballType == BallType.HitBall )
                {
                    targetPos.y = Singleton<GameGlobal>.Inst.moveCameraY * 0.5f;

                    if ( camera.transform.position.y < targetPos.y )
                    {
                        targetPos.y = defaultTargetY;
                    }
                }
                goCamera.transform.LookAt( targetPos );
            }
        }

        /// <summary>
        /// Copies camera number, offset and damping from the current data; with a null object the
        /// look-at has no target, and UpdateTraceCamera then aims from goTarget instead.
        /// </summary>
        public void SetLookAt( GameObject go )
        {
            CameraData data = cameraSetter.curCameraData;
            if( data == null ){ return; }

            camLookAt.camNo = data.no;
            camLookAt.SetTarget( go );
            camLookAt.SetOffset( data.offset );
            camLookAt.SetDamping( data.damping );
        }

        /// <summary>
        /// Keeps the camera's current x and takes y and z from the data, e.g. a camera at x 4 with
        /// data position (0, 6, -10) drifts toward (4, 6, -10).
        /// </summary>
        public void SetMove()
        {
            CameraData data = cameraSetter.curCameraData;
            if (data == null) { return; }

            movePos = new Vector3(camera.transform.position.x, data.position.y, data.position.z);
        }

        /// <summary>
        /// Widens the view to FOV 13 over t seconds only when it is narrower; a view at 13 or wider
        /// is left alone.
        /// </summary>
        public void SetupThrowToInfieldCam( float t )
        {
            if( camera.fieldOfView < 13f ) { camSmoothFov.Set(-1f, 13f, 0f, t); }
        }
        
        /// <summary>
        /// Aims at a fixed point near home plate, then camPosLook swings the aim to where the loose
        /// ball lands, or to the catch point once the catch manager's setup is done. The point is
        /// flattened to y 0 and kept as targetPos.
        /// </summary>
        public void SetupWildPitchCam()
        {
            Vector3 impactPos = this.gameMgr.ballMgr.ballPhysics.GetImpactPosition(0);
            float ImpactTIme = this.gameMgr.ballMgr.ballPhysics.GetImpactTime(0);

            if( true == this.gameMgr.defenseCoreMgr.LOSE_BALL_CATCH_MANAGER.SetupDone )             
            {
                impactPos = this.gameMgr.defenseCoreMgr.LOSE_BALL_CATCH_MANAGER.CatchPos;
                ImpactTIme = this.gameMgr.defenseCoreMgr.LOSE_BALL_CATCH_MANAGER.Time;
            }

            impactPos.y = 0;

            Vector3 baserPos = new Vector3(0f, 1f, 3f);

            goCamera.transform.LookAt(baserPos);
            camPosLook.Set(baserPos, impactPos, 0.0f, 1.0f );

            targetPos = impactPos;
        }

        /// <summary>
        /// Plans the hit-ball camera from the landing or catch point: its horizontal distance gives
        /// a rate that blends table values for move offset and FOV, and timings scale with the
        /// ball's flight time.
        /// </summary>
        public void SetupHitBallCam()
        {
            Vector3 impactPos = gameMgr.ballMgr.ballPhysics.GetImpactPosition(0);
            float ImpactTIme = gameMgr.ballMgr.ballPhysics.GetImpactTime(0);

            // The catch point replaces the landing point only when a catch is planned and the hit
            // is neither a home run nor a ground-rule double; its time is the mean of the catch
            // time and the move end time.
            if (gameMgr.defenseCoreMgr.HIT_CATCH_MANAGER.SetupDone == true &&  
              ( gameMgr.gameInfo.hitResult != HitResult.Homerun && gameMgr.gameInfo.hitResult != HitResult.GroundDouble ) )
            {
                impactPos = gameMgr.defenseCoreMgr.HIT_CATCH_MANAGER.CatchPos;
                ImpactTIme = (gameMgr.defenseCoreMgr.HIT_CATCH_MANAGER.Time + gameMgr.defenseCoreMgr.HIT_CATCH_MANAGER.MoveEndTime)/2;
            }

            impactPos.y = 0;
            float impactDistance = impactPos.magnitude;
            float DistMin = HitCameraMovementTBL.GetData(HitCameraMovementDataType.Distance_Lerp_Min);
            float DistMax = HitCameraMovementTBL.GetData(HitCameraMovementDataType.Distance_Lerp_Max);

            // Example: with min 20, max 100 and a landing 60 away, rate is 0.5; Mathf.Lerp clamps
            // rate to 0..1, so landings outside the range use the end values.
            float rate = (impactDistance - DistMin) / (DistMax - DistMin);

            float camMoveX = Mathf.Lerp(HitCameraMovementTBL.GetData(HitCameraMovementDataType.Cam_Move_X_Min_Dist), HitCameraMovementTBL.GetData(HitCameraMovementDataType.Cam_Move_X_Max_Dist), rate);
            // Mirrors the sideways move when the ball lands on the positive-x side.
            if (impactPos.x > 0f) { camMoveX *= -1f; }

            float camMoveY = Mathf.Lerp(HitCameraMovementTBL.GetData(HitCameraMovementDataType.Cam_Move_Y_Min_Dist), HitCameraMovementTBL.GetData(HitCameraMovementDataType.Cam_Move_Y_Max_Dist), rate);

            float camMoveZ = Mathf.Lerp(HitCameraMovementTBL.GetData(HitCameraMovementDataType.Cam_Move_Z_Min_Dist), HitCameraMovementTBL.GetData(HitCameraMovementDataType.Cam_Move_Z_Max_Dist), rate);
            
            // Each timing is a share of the flight time with a table floor, e.g. a 2 s flight at
            // rate 0.5 gives 1 s unless the minimum is higher.
            float camMoveTime = ImpactTIme * HitCameraMovementTBL.GetData(HitCameraMovementDataType.Cam_Move_Time_Rate);
            if (camMoveTime < HitCameraMovementTBL.GetData(HitCameraMovementDataType.Cam_Move_Time_Min)) { camMoveTime = HitCameraMovementTBL.GetData(HitCameraMovementDataType.Cam_Move_Time_Min); }

            camMove.Set(new Vector3(camMoveX, camMoveY, camMoveZ), HitCameraMovementTBL.GetData(HitCameraMovementDataType.Cam_Move_Time_Delay), camMoveTime);
            // Starts the near-plane change with the same delay as the move.
            camSmoothNear.Set(5.0f, 7.0f, HitCameraMovementTBL.GetData(HitCameraMovementDataType.Cam_Move_Time_Delay), 0.5f);

            float fovTime = ImpactTIme * HitCameraMovementTBL.GetData(HitCameraMovementDataType.Cam_Fov_Time_Rate);
            if (fovTime < HitCameraMovementTBL.GetData(HitCameraMovementDataType.Cam_Fov_Time_Min)) { fovTime = HitCameraMovementTBL.GetData(HitCameraMovementDataType.Cam_Fov_Time_Min); }

            float fovResult = Mathf.Lerp(HitCameraMovementTBL.GetData(HitCameraMovementDataType.Cam_Fov_Min_Dist), HitCameraMovementTBL.GetData(HitCameraMovementDataType.Cam_Fov_Max_Dist), rate);

            camSmoothFov.Set(-1f, fovResult, HitCameraMovementTBL.GetData(HitCameraMovementDataType.Cam_Fov_Time_Delay), fovTime);

            Vector3 baserPos = new Vector3( 0f, 1f, 3f );

            // Starts from the home-plate point; camPosLook then swings the aim to the impact point
            // after its delay, over followTime.
            goCamera.transform.LookAt( baserPos );

            float followTime = ImpactTIme * HitCameraMovementTBL.GetData(HitCameraMovementDataType.Cam_Follow_Time_Rate);
            if (followTime < HitCameraMovementTBL.GetData(HitCameraMovementDataType.Cam_Follow_Time_Min)) { followTime = HitCameraMovementTBL.GetData(HitCameraMovementDataType.Cam_Follow_Time_Min); }

            camPosLook.Set(baserPos, impactPos, HitCameraMovementTBL.GetData(HitCameraMovementDataType.Cam_Follow_Time_Delay), followTime);

            // Keeps the impact point as the aim so later steps start from it.
            targetPos = impactPos;
        }

        /// <summary>
        /// Starts a 0.3 s FOV wobble of two cycles, using the current FOV as its base.
        /// </summary>
        public void Shake()
        {
            shakeTime = shaKeCycletime * 2;
            originFov = camera.fieldOfView;
            originPosition = goCamera.transform.position;
            originRotation = goCamera.transform.rotation;
        }

        /// <summary>
        /// Switches to a camera type unless locked or already active, so repeating the current type
        /// keeps its moves, target and timer running. After applying the data it picks the aiming
        /// mode: a look-at for other TraceTarget cameras, the hit-ball plan for TraceCamera_02, the
        /// wild-pitch plan for Wild_Pitch_Defense, or a plain target.
        /// </summary>
        public void ActiveCamera( CameraType type, bool mirror=false, GameObject target=null )
        {
            if( isLock ){ return; }
            if (cameraType == type)
                return;

            // 간혹 이전 카메라의 이펙트가 
            camMove.Stop();
            camRotate.Stop();

            // Also publishes the type to the FPS display.
            FPSDisplay.cameraType = type;

            curCamTime = 0.0f;
            cameraType = type;

            // Places the camera from its data; returns None when no data exists, and with None
            // FixedUpdate does no tracing.
            actionType = cameraSetter.ApplyCamera( camera, cameraType, mirror );

            // Clears the old target first, so no branch below keeps aiming at it.
            SetTarget( null );
            if( cameraType != CameraType.TraceCamera_02 && cameraType != CameraType.Wild_Pitch_Defense && actionType == CameraActionType.TraceTarget)
            {
                SetLookAt( target );
            }
            else if( cameraType == CameraType.TraceCamera_02 && actionType == CameraActionType.TraceTarget )
            {
                // Order matters: the hit-ball plan starts the timed moves, then the look-at is
                // cleared so UpdateTraceCamera follows goTarget.
                SetupHitBallCam();
                SetLookAt( null );
                SetTarget(target, false);
            }
            else if (cameraType == CameraType.Wild_Pitch_Defense)
            {
                SetupWildPitchCam();
                SetLookAt( target );
            }
            else
            {
                SetLookAt( null );
                SetTarget(target, false);

            }
            SetAfterError( false );
            // Zero turns the trace drift off until SetMove sets a destination.
            movePos = Vector3.zero;

            // 포수는 강제로 몸통숨김 해제
            Player push = gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_C);
            if ( push != null && push.model != null && push.parts != null)
            {
                push.parts.ExceptActiveParts_Camera(false, true);
            }
        }

        /// <summary>
        /// Clamps the saved view into the loaded auto cameras, activates it and saves it. The last
        /// loaded entry is always stored as AutoPlayCamera_End: with 5 auto cameras,
        /// AutoPlayCamera_01 + 4 becomes End, which GetCameraData maps to list entry 4.
        /// </summary>
        public void ActiveViewCamera()
        {
            if (curViewCamera < CameraType.AutoPlayCamera_01)
            {
                curViewCamera = CameraType.AutoPlayCamera_01;
            }
            else if (curViewCamera >= CameraType.AutoPlayCamera_01 + cameraSetter.autoCamCount - 1)
            {
                curViewCamera = CameraType.AutoPlayCamera_End;
            }
            
            ActiveCamera(curViewCamera);
            // For End this is the last list index rather than End's enum offset.
            curViewCameraNO = (curViewCamera == CameraType.AutoPlayCamera_End) ? cameraSetter.autoCamCount - 1 : (int)(curViewCamera) - (int)CameraType.AutoPlayCamera_01;

            PlayerPrefs.SetInt("ViewCameraNumber", (int)curViewCamera);
        }

        /// <summary>
        /// Steps forward one view and wraps from End back to the first; the clamp in
        /// ActiveViewCamera turns a step onto the last loaded camera into End.
        /// </summary>
        public CameraType NextViewCamera()
        {
            if (curViewCamera != CameraType.AutoPlayCamera_End)
            {
                curViewCamera++;
            }
            else
            {
                curViewCamera = CameraType.AutoPlayCamera_01;
                
            }

            ActiveViewCamera();

            return curViewCamera;
        }

        /// <summary>
        /// Batter views run from Batter_View_01 to Batter_View_03; any value outside falls back to
        /// the first.
        /// </summary>
        public void ActiveBatterCamera(bool mirror)
        {
            if (curBatterCamera < CameraType.Batter_View_01)
            {
                curBatterCamera = CameraType.Batter_View_01;
            }
            else if (curBatterCamera > CameraType.Batter_View_03)
            {
                curBatterCamera = CameraType.Batter_View_01;
            }

            ActiveCamera(curBatterCamera, mirror);
            curViewCameraNO = (int)curBatterCamera - ((int)CameraType.Batter_View_01);

            PlayerPrefs.SetInt("BatterCameraNumber", (int)curBatterCamera);
        }

        /// <summary>
        /// Stepping past Batter_View_03 wraps to Batter_View_01 through the clamp.
        /// </summary>
        public CameraType NextBatterCamera(bool mirror)
        {
            curBatterCamera = (CameraType)((int)curBatterCamera + 1);
            ActiveBatterCamera(mirror);

            return curBatterCamera;
        }

        public void SetDefaultPitcherCamera()
        {
            curPitcherCamera = CameraType.Pitcher_View_01;
        }

        /// <summary>
        /// With bZoomInMove the camera starts at (±1, 3, 40) on the chosen side and moves back to
        /// where the camera data placed it, after a 0.25 delay over 0.75.
        /// </summary>
        public void ActivePitcherZoomCamera( bool left, bool bZoomInMove )
        {
            if( left )
            {   ActiveCamera( CameraType.Pitcher_ZoomInCam_L );    }
            else
            {   ActiveCamera( CameraType.Pitcher_ZoomInCam_R );    }

            if( bZoomInMove )
            {
                // Captures the applied position before overwriting it, to use as the end of the
                // move.
                Vector3 toPos = camera.transform.position;
                float fToFov = camera.fieldOfView;
                camera.transform.position = new Vector3((left) ? 1 : -1, 3f, 40f);
                camMove.Set(toPos, 0.25f, 0.75f);
            }
        }

        /// <summary>
        /// Classic pitcher views are Pitcher_View_01 and the next three types; values outside reset
        /// to the first. A forced type is applied after the clamp, so it bypasses the range and
        /// becomes the remembered pitcher camera.
        /// </summary>
        public void ActivePitcherCamera_Classic(bool mirror ,CameraType ForceCameraType = CameraType.None)
        {
            if (curPitcherCamera < CameraType.Pitcher_View_01)
            {
                curPitcherCamera = CameraType.Pitcher_View_01;
            }
            else if (curPitcherCamera > CameraType.Pitcher_View_01 + 3)
            {
                curPitcherCamera = CameraType.Pitcher_View_01;
            }

            if( CameraType.None != ForceCameraType ) 
            {
                curPitcherCamera = ForceCameraType;
            }

            ActiveCamera(curPitcherCamera, mirror);
            curViewCameraNO = curPitcherCamera - CameraType.Pitcher_View_01;

            PlayerPrefs.SetInt("PitcherCameraNumber", (int)curPitcherCamera);
        }

        /// <summary>
        /// Chooses by the pitching control setting: 0 uses the classic cycle; 1 uses the zoom
        /// camera in Ready2Hit and the release camera otherwise. Other values change nothing.
        /// </summary>
        public void ActivePitcherCamera(bool mirror, bool batterFirstBall, GameStateType state)
        {
            switch( GameSetting.GetSetting_Int( SettingType.PB_ControlType))
            {
                case 0: // 원리모콘
                    ActivePitcherCamera_Classic(mirror, CameraType.None);
                    break;
                case 1: // 릴리즈
                    if( state == GameStateType.Ready2Hit )
                    {
                        // The mirror flag selects the left zoom camera, and batterFirstBall turns
                        // on the zoom-in move.
                        ActivePitcherZoomCamera(mirror, batterFirstBall);
                    }
                    else
                    {
                        ActiveCamera(CameraType.Pitcher_Release_Cam, mirror);
                    }
                    break;
            }
        }

        /// <summary>
        /// Past the fourth view, the clamp in ActivePitcherCamera_Classic wraps back to
        /// Pitcher_View_01.
        /// </summary>
        public CameraType NextPitcherCamera(bool mirror)
        {
            curPitcherCamera = (CameraType)((int)curPitcherCamera + 1);
            ActivePitcherCamera_Classic(mirror, CameraType.None);

            return curPitcherCamera;
        }

        /// <summary>
        /// Switches camera data without moving the camera and without the lock or same-type checks,
        /// and turns the name display and catcher arm on whatever the data says. Data must exist
        /// for the type, since its action is read right away.
        /// </summary>
        public void OnHitCamera( CameraType type )
        {
            cameraType = type;
            cameraSetter.ApplyCamera(cameraType);
            cameraSetter.isActiveName = true;
            cameraSetter.isActiveCatcherArm = true;
            actionType = cameraSetter.curCameraData.action;
        }

        /// <summary>
        /// Moves to TraceCamera_02 following the ball, unless a trace camera is active or a
        /// batter-linked camera is kept because the runner has not overrun. SetTargetPos then
        /// points the camera at the ball at once.
        /// </summary>
        public void CheckDefenderCamera( bool overrun )
        {
            if( cameraType == CameraType.TraceCamera_01 || cameraType == CameraType.TraceCamera_02 ){ return; }
            if( overrun == false && actionType == CameraActionType.BatterLink )
            { 
                return;
            }
            ActiveCamera( CameraType.TraceCamera_02 );
            SetTarget( gameMgr.ballMgr.ballObject );
            SetTargetPos();
        }

        #endregion

        #region unity methods
        /// <summary>
        /// Ticks the camera clock even when locked; tracing runs only for trace and batter-link
        /// actions, and the shake runs after it, so its FOV change lands last in the step.
        /// </summary>
        public void FixedUpdate()
        {
            curCamTime += Time.fixedDeltaTime;
            if( isLock ){ return; }
            switch( actionType )
            {
            case CameraActionType.TraceTarget:
            case CameraActionType.TraceHit:
            case CameraActionType.TraceHomerun:
            case CameraActionType.BatterLink:
                UpdateTraceCamera();
                break;
            }
            UpdateSkake();
        }
        public void Update()
        {
        }

        /// <summary>
        /// Makes a triangle wave: num rises from 0 to half a cycle and falls back within each
        /// cycle. At shakeTime 0.225, 0.225 % 0.15 is 0.075, so num is 0.075 and FOV is base + 1.5;
        /// at 0.15, num is 0 and FOV is the base.
        /// </summary>
        public void UpdateSkake()
        {
            if (shakeTime > 0)
            {
                shakeTime -= Time.fixedDeltaTime;
                float num = shaKeCycletime * 0.5f - Mathf.Abs((shakeTime % shaKeCycletime) - (shaKeCycletime * 0.5f));
                camera.fieldOfView = originFov + num * shake_intensity;
            }
        }

        void UpdateFOV()
        {
            if( isTraceBall ){ return; }
        }
        /// <summary>
        /// Updates the aim each fixed step. An active look-at only copies its aim into targetPos.
        /// Otherwise the aim eases toward the target by rules that depend on action and ball state,
        /// the camera drifts or follows the batter, and then it faces the aim.
        /// </summary>
        void UpdateTraceCamera()
        {
            if (camLookAt.target != null)
            {
                targetPos = camLookAt.target.position + camLookAt.offset;
                return;
            }
            if( goTarget == null ){ return; }
            traceTime += Time.fixedDeltaTime;
            // Works on a copy so the batter-link placement below still uses the previous step's
            // aim.
            Vector3 targetPosCopy = targetPos;
            if (gameMgr.ballMgr.ballObject == goTarget)
            {
                // Home runs follow the ball exactly, with no easing.
                if (actionType == CameraActionType.TraceHomerun)
                {
                    targetPosCopy = goTarget.transform.position;
                }
                else if (actionType == CameraActionType.BatterLink)
                {
                    // Aims at 70% of the ball's height, never under 0.9, and changes the height by
                    // at most 0.5 per step. The height is then capped at limitAngleX above the
                    // camera: 30 away horizontally at 20 degrees allows about 10.9 above the
                    // camera's height.
                    Vector3 bpos = goTarget.transform.position;
                    bpos.y = Mathf.Max(bpos.y * 0.7f, defaultTargetY);
                    bpos.y = Mathf.MoveTowards(targetPosCopy.y, bpos.y, 0.5f);

                    targetPosCopy = bpos;

                    bpos -= goCamera.transform.position;
                    bpos.y = 0.0f;
                    float distance = bpos.magnitude;
                    float limitAngle = Singleton<GameGlobal>.Inst.limitAngleX;
                    float hy = distance * Mathf.Tan(limitAngle * Mathf.Deg2Rad) + goCamera.transform.position.y;
                    if( hy < targetPosCopy.y ){ targetPosCopy.y = hy; }
                }
                else if (isTraceBall)
                {
                    // Same aim rule as the batter-link branch above.
                    Vector3 bpos = goTarget.transform.position;
                    bpos.y = Mathf.Max(bpos.y * 0.7f, defaultTargetY);
                    bpos.y = Mathf.MoveTowards(targetPosCopy.y, bpos.y, 0.5f);

                    targetPosCopy = bpos;

                    bpos -= goCamera.transform.position;
                    bpos.y = 0.0f;
                    float distance = bpos.magnitude;
                    float limitAngle = Singleton<GameGlobal>.Inst.limitAngleX;
                    float hy = distance * Mathf.Tan(limitAngle * Mathf.Deg2Rad) + goCamera.transform.position.y;
                    if (hy < targetPosCopy.y) { targetPosCopy.y = hy; }
                }
                else if (gameMgr.ballMgr.ballType == BallType.HitBall)
                {
                    // Untraced hit balls aim at the landing point (home run, ground-rule double)
                    // or the defense camera point, and camPosLook does the turning; returning here
                    // skips the look-at, the drift and the FOV step below.
                    Vector3 posEnd = Vector3.zero;

                    if (gameMgr.gameInfo.hitResult == HitResult.Homerun || gameMgr.gameInfo.hitResult == HitResult.GroundDouble)
                    {
                        posEnd = gameMgr.ballMgr.ballPhysics.GetImpactPosition(0);
                    }
                    else
                    {
                        posEnd = gameMgr.defenseCoreMgr.Pos_For_Cam;
                    }

                    posEnd.y = Mathf.Max(posEnd.y, defaultTargetY);
                    camPosLook.target = posEnd;

                    targetPos = posEnd;
                    return;
                }
                else if (gameMgr.ballMgr.ballType == BallType.CatchBall)
                {
                    // Follows the catching player when known, at fixed height 0.9, moving at most
                    // 0.7 per step.
                    Vector3 bpos = goTarget.transform.position;

                    if (null != gameMgr.ballMgr.catchPlayerTransfrom)
                    {
                        bpos = gameMgr.ballMgr.catchPlayerTransfrom.position;
                    }

                    bpos.y = defaultTargetY;
                    targetPosCopy = Vector3.MoveTowards(targetPosCopy, bpos, 0.7f);
                }
                else
                {
                    Vector3 bpos = goTarget.transform.position;
                    bpos.y = defaultTargetY;
                    targetPosCopy = Vector3.MoveTowards(targetPosCopy, bpos, 0.7f);
                }
            }
            else
            {
                // Targets other than the ball ease 0.3 per step and are never aimed below 0.9.
                Vector3 gpos = goTarget.transform.position;
                gpos.y = Mathf.Max(gpos.y, defaultTargetY);
                targetPosCopy = Vector3.MoveTowards(targetPosCopy, gpos, 0.3f);
            }

            if (actionType == CameraActionType.BatterLink)
            {
                // Places the camera relative to the batter: the data position is rotated to face
                // from the batter toward the aim, kept at least 1 high, shifted to the batter's x
                // and z, and approached at most 0.15 per step.
                var p = gameMgr.attackTeam.curBatter.model.GetPosition();
                p.y = cameraSetter.curCameraData.position.y;

                var rp = Quaternion.FromToRotation(Vector3.forward, targetPos - p) * cameraSetter.curCameraData.position;
                if (rp.y < 1.0f) { rp.y = 1.0f; }
                rp.x += gameMgr.attackTeam.curBatter.model.GetPosition().x;
                rp.z += gameMgr.attackTeam.curBatter.model.GetPosition().z;

                camera.transform.position = Vector3.MoveTowards(camera.transform.position, rp, 0.15f);
            }
            else if( isTraceBall==false && movePos != Vector3.zero )
            {
                Vector3 tmpVec = targetPos;
                tmpVec.y = 0.0f;
                float tmpDis = Vector3.Distance(camera.transform.position, tmpVec);
                
                float randBothAside = (cameraType == CameraType.TraceCamera_01) ? 3.0f : 0.0f;
                // Step size also grows with distance to the aim's ground point, e.g. fixed step
                // 0.02, fovSpeed 5, the TraceCamera_01 bonus 3 and distance 50 give 0.16 + 0.01 =
                // 0.17.
                float moveSpeedWithDelta = Time.fixedDeltaTime * (fovSpeed + randBothAside) + (tmpDis * 0.0002f);

                camera.transform.position = Vector3.MoveTowards(camera.transform.position, movePos, moveSpeedWithDelta);

            }
            targetPos = targetPosCopy;

            if( isAfterError )
            {
                // Each step closes a fixedDeltaTime share of the remaining gap (0.02 closes 2%),
                // so the view eases in with no fixed end time.
                targetAfterError = Vector3.MoveTowards( targetAfterError, targetPos, Time.fixedDeltaTime * Vector3.Distance(targetAfterError, targetPos) );
                goCamera.transform.LookAt( targetAfterError );
            }
            else
            {
                goCamera.transform.LookAt( targetPos );
            }

            if( actionType != CameraActionType.BatterLink )
            {
                UpdateFOV();
            }
        }
        #endregion

        /// <summary>
        /// Owns the camera table for one detail level: CameraData per type in an array, the
        /// auto-play cameras in a list, and the last applied data.
        /// </summary>
        public class CameraSetter
        {
            public CameraSetter()
            {

            }
            public CameraData curCameraData { get; private set; }
            public bool isActiveName { get; set; }
            public bool isActiveCatcherArm { get; set; }
            public int autoCamCount
            {
                get { return autoCamData.Count; }
            }

            #region private fields
            /// <summary>
            /// Indexed by CameraType; auto-play types leave their slots empty.
            /// </summary>
            ICameraData[] camData;
            /// <summary>
            /// Auto-play cameras in loading order; GetCameraData indexes it by offset from
            /// AutoPlayCamera_01.
            /// </summary>
            List<ICameraData> autoCamData;
            Animation camAnim;
            CameraLevel camLevel = CameraLevel._02;
            #endregion

            #region public interface
            /// <summary>
            /// Adds an Animation component when the camera has none, so clips can be registered
            /// while loading.
            /// </summary>
            public void Initialize( GameObject camera, CameraLevel level )
            {
                camLevel = level;

                camAnim = camera.GetComponent<Animation>();
                if( null == camAnim )
                {
                    camAnim = camera.AddComponent<Animation>();
                }

                LoadCameraData();
            }

            /// <summary>
            /// Replaces both tables. Types for which the table yields nothing are skipped and stay
            /// null. Several rows for one type are wrapped in a CameraDataEx; a single row is
            /// stored as is.
            /// </summary>
            public void LoadCameraData()
            {
                camData = new ICameraData[ (int)CameraType.Max ];
                autoCamData = new List<ICameraData>();

                List<CameraData> lstCamData = new List<CameraData>();
                for( int i=0; i<(int)CameraType.Max; ++i )
                {
                    if( CameraDataTBL.GatherFromTBL( (CameraType)i, camLevel, lstCamData ) == false ){ continue; }
                    if((int)CameraType.AutoPlayCamera_01 <= i && i <= (int)CameraType.AutoPlayCamera_10)
                    {
                        if( 1 < lstCamData.Count )
                        {
                            autoCamData.Add( new CameraDataEx(lstCamData) );
                        }
                        else
                        {
                            autoCamData.Add( lstCamData[0] );
                        }
                    }
                    else
                    {
                        if( 1 < lstCamData.Count )
                        {
                            camData[i] = new CameraDataEx(lstCamData);
                        }
                        else
                        {
                            camData[i] = lstCamData[0];
                        }
                    }               

                    // Loads each named clip from Resources under "Camera/" once, skipping names
                    // already registered and clips that fail to load.
                    foreach( CameraData data in lstCamData )
                    {
                        if(string.IsNullOrEmpty( data.animationClip )==false && null!=camAnim && null==camAnim.GetClip(data.animationClip) )
                        {
                            AnimationClip clip = Resources.Load( string.Format("Camera/{0}", data.animationClip) ) as AnimationClip;
                            if( null != clip )
                            {
                                camAnim.AddClip( clip, data.animationClip );
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Releases only the array.
            /// </summary>
            public void Destroy()
            {
                camData = null;
            }
            #region camera action
            public void ApplyCamera(CameraType camType)
            {
                curCameraData = GetCameraData(camType);
            }

            /// <summary>
            /// Applies a type's data to the camera's local transform and lens; mirroring negates
            /// the x position and the y rotation, reflecting the view left to right. Returns None
            /// and leaves the camera untouched when no data exists.
            /// </summary>
            public CameraActionType ApplyCamera( UnityEngine.Camera camera, CameraType camType, bool mirror )
            {
                curCameraData = GetCameraData(camType);
                if( curCameraData == null ){ return CameraActionType.None ; }

                if (mirror == true)
                {
                    camera.transform.localPosition = new Vector3(-curCameraData.position.x, curCameraData.position.y,curCameraData.position.z);
                    camera.transform.localEulerAngles = new Vector3(curCameraData.rotation.x, -curCameraData.rotation.y, curCameraData.rotation.z);
                }
                else
                {
                    camera.transform.localPosition = curCameraData.position;
                    camera.transform.localEulerAngles = curCameraData.rotation;
                }
                camera.fieldOfView = curCameraData.fov;
                camera.nearClipPlane = curCameraData.near;
                camera.farClipPlane = curCameraData.far;
                isActiveName = curCameraData.activeName;
                isActiveCatcherArm = curCameraData.activeCatcherArm;
                if( string.IsNullOrEmpty( curCameraData.animationClip ) == false )
                {
                    // Plays the clip only if it was registered during loading; data without a clip
                    // stops any running animation.
                    if(null != camera.gameObject.GetComponent<Animation>()[curCameraData.animationClip])
                    {
                        camera.gameObject.GetComponent<Animation>().Play(curCameraData.animationClip);
                    }
                }
                else
                {
                    camera.gameObject.GetComponent<Animation>().Stop();
                }

                return curCameraData.action;
            }
            #endregion

            /// <summary>
            /// Auto-play types read the list by offset, and AutoPlayCamera_End reads its last
            /// entry; other types read the array, where empty slots give null.
            /// </summary>
            private CameraData GetCameraData(CameraType camType)
            {
                ICameraData data = null;
                if( (int)CameraType.AutoPlayCamera_01 <= (int)camType && (int)camType < (int)CameraType.AutoPlayCamera_End )
                {
                    data = autoCamData[(int)camType - (int)CameraType.AutoPlayCamera_01];
                }
                else if( camType == CameraType.AutoPlayCamera_End )
                {
                    data = autoCamData[ autoCamData.Count - 1 ];
                }
                else
                {
                    data = camData[(int)camType];
                }
                if( data == null ){ return null; }
                return data.getData;
            }
            void OnActiveName( bool active )
            {
            }
            #endregion public interface
        }
    }
}
