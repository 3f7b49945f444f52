/*
 * Precomputes a ball's whole path at launch and then replays it over time. AddForce chains a fixed
 * pool of bounce segments, each starting where and when the previous one hit something, with its
 * force reduced by surface and angle, then chains roll segments from the last bounce; m_fLiveTime
 * adds up every segment's duration. Time-based queries such as GetPosition find the segment whose
 * time range holds the requested time and evaluate it with segment-local time. UpdatePosition
 * advances the clock each frame, moves the transform and fires the callback for first impact,
 * infield-fly timing, dead balls and the end of motion. Initialize and the setters must run before
 * AddForce, and AddForce before UpdatePosition.
 */
using System;
using UnityEngine;
using Match;

/// <summary>
/// Receives event reports while the ball moves; only UpdatePosition raises them, directly or
/// through CheckZeroImpact and CheckHomeRun.
/// </summary>
public delegate void BallReportCallBack( ObjectReportType type );

public class OldBallPhysics : MonoBehaviour {

	/// <summary>
	/// When true, CalcAttenValue returns the bare material factor, and batted (never thrown) bounce
	/// segments are switched to this air-resistance mode.
	/// </summary>
	public bool NEW_AIR_RESIST = false;
	// 누적 갯수.
	// cfBallImpactCount 값을 수정할 경우 연쇄적으로 발생되는 문제점이 많습니다.
	private BallBounceItem[]		m_BallBounceItem;
	/// <summary>
	/// Both pools are allocated once in the constructor and reused by every AddForce; index order
	/// is time order, so segment i starts when segment i-1 ends.
	/// </summary>
	private BallRollItem[]			m_BallRollItem;


	private float		m_fMass;
	/// <summary>
	/// Horizontal launch angle in degrees; only the first segment uses it directly, and later
	/// segments start from the previous segment's outgoing angle.
	/// </summary>
	private float		m_fLRDegree;
	/// <summary>
	/// Vertical launch angle in degrees for the first bounce segment; the chained outgoing value
	/// later picks the band in CalcAttenValue.
	/// </summary>
	private float		m_fLHDegree;
	private float		m_fOrigForce;		// Convert전의 원래 입력 Force
	private float		m_fForce;			// 보정된 Force
	
	private Vector3		m_v3StartPos = Vector3.zero;
	private Quaternion	m_QRotate = Quaternion.identity;

	/// <summary>
	/// Set true only by AddForce and false once UpdatePosition passes m_fLiveTime.
	/// </summary>
	private bool		m_bActive;
	/// <summary>
	/// Total duration of the precomputed path: the sum of every bounce and roll segment's impact
	/// time.
	/// </summary>
	private float		m_fLiveTime;
	/// <summary>
	/// Replay clock used for position lookups; it advances only while the ball is active.
	/// </summary>
	private float		m_fActionTime;
	/// <summary>
	/// Advances on every UpdatePosition call, active or not.
	/// </summary>
	private float		m_fCurAliveTime;

	// 지오메트리 Trigger 체크용
	private BallReportCallBack	m_ReportCallback;
	/// <summary>
	/// Each of these flags lets its report fire once per launch; AddForce does not clear them, so
	/// Initialize must run between launches for the reports to fire again.
	/// </summary>
	private bool			m_bImpacted;
	private bool			m_bRepHomerun;
	private bool			m_bInfieldFlyJudge;
	
	// 최근 Fense충돌 정보
	private float			m_fFenceImpactForce;
	/// <summary>
	/// Overwritten on each bounce fence hit and each colliding roll, so after AddForce they hold
	/// the latest one; Initialize does not reset them.
	/// </summary>
	private float			m_fFenceImpactTime;

	// 타구 표현
	private bool			m_bSlice;
	private float			m_fSliceAngle;
	/// <summary>
	/// Slice values are handed only to the first bounce segment, so the curve affects the initial
	/// flight alone.
	/// </summary>
	private float			m_fSlicePoint;

	/// <summary>
	/// Enables the low-angle skim rule for bounces and the fixed first acceleration argument for
	/// rolls.
	/// </summary>
	public bool NEW_BOUND = true;

	/// <summary>
	/// Skim tunables: a bounce whose in/out angle lies below DriveGroundAngleDiff keeps a force
	/// fraction interpolated from DriveGroundFactorMax at 0 degrees down to DriveGroundFactorMin at
	/// the threshold.
	/// </summary>
	public float DriveGroundAngleDiff = PhysicsUtil.cfDriveGroundAngleDiff;
	public float DriveGroundFactorMax = PhysicsUtil.cfDriveGroundFactorMax;
	public float DriveGroundFactorMin = PhysicsUtil.cfDriveGroundFactorMin;

	/// <summary>
	/// Copied into every bounce segment at the start of each AddForce.
	/// </summary>
	public float AirResistDecreasePer10ThousandSec = PhysicsUtil.cfBallSpeedDecreaPer10ThousandSec;

	public OldBallPhysics() {
		// Pool sizes are fixed here; the rest of the class indexes these arrays up to the same
		// counts, and AddForce also reads index 1 directly, so cfBallImpactCount must be at least
		// 2.
		m_BallBounceItem = new BallBounceItem[PhysicsUtil.cfBallImpactCount];
		m_BallRollItem = new BallRollItem[PhysicsUtil.cfBallRollCount];
		for ( int i = 0; i < PhysicsUtil.cfBallImpactCount; i++ ) {
			m_BallBounceItem[i] = new BallBounceItem();
		}
		for ( int i = 0; i < PhysicsUtil.cfBallRollCount; i++ ) {
			m_BallRollItem[i] = new BallRollItem();
		}
	}

	~OldBallPhysics() {}

	// Public Method
	#region Public method
	public void Initialize() {
		// Resets launch parameters, clocks, report flags and every pooled segment; m_fOrigForce
		// and the fence impact values keep their old contents.
		m_v3StartPos = Vector3.zero;
		m_fMass = 0.0f;
		m_fLRDegree = 0.0f;
		m_fLHDegree = 0.0f;
		m_fForce = 0.0f;
		m_QRotate = Quaternion.identity;
		
		m_bActive = false;
		m_fLiveTime = 0.0f;
		m_fActionTime = 0.0f;
		m_fCurAliveTime = 0.0f;

		m_bImpacted = false;
		m_bRepHomerun = false;
		m_bInfieldFlyJudge = false;

		m_bSlice = false;
		m_fSliceAngle = 0.0f;
		m_fSlicePoint = 0.0f;
		for ( int i = 0; i < PhysicsUtil.cfBallImpactCount; i++ ) {
			m_BallBounceItem[i].Initialize();
		}
		for ( int i = 0; i < PhysicsUtil.cfBallRollCount; i++ ) {
			m_BallRollItem[i].Initialize();
		}
	}

	public float GetActionTime() { return m_fActionTime; }
	public float GetCurAliveTime() { return m_fCurAliveTime; }

	public void SetMass( float fMass ) { m_fMass = fMass; }
	public float GetMass() { return m_fMass; }

	public void SetLHDegree( float fDegree ) { m_fLHDegree = fDegree; }
	public bool IsImpacted() { return m_bImpacted; }
	public float GetLHDegree() { return m_fLHDegree; }

	public void SetLRDegree( float fDegree ) { m_fLRDegree = fDegree; }
	public float GetLRDegree() { return m_fLRDegree; }

	public void SetRotation( Quaternion qt ) { m_QRotate = qt; }
	public Quaternion GetRotation() { return m_QRotate; }

	public void SetStartPos( Vector3 v3Pos ) { m_v3StartPos = v3Pos; }
	public Vector3 GetStartPos() { return m_v3StartPos; }

	// 슬라이스 여부 설정
	public void SetSlice( bool bSlice, float fSliceAngle, float fSlicePoint ) {
		m_bSlice = bSlice;
		m_fSliceAngle = fSliceAngle;	// Radian, +, -, 0
		m_fSlicePoint = fSlicePoint;
	}

	public void SetLiveTime( float fTime ) { m_fLiveTime = fTime; }
	public float GetLiveTime() { return m_fLiveTime; }
	/// <summary>
	/// No bounds check: index must be below cfBallImpactCount, as for GetBallBounceItem's roll
	/// counterpart below.
	/// </summary>
	public BallBounceItem GetBallBounceItem( int index ) { return m_BallBounceItem[index]; }
	public BallRollItem GetBallRollItem( int index ) { return m_BallRollItem[index]; }
	// 지오메트리 이벤트 리포트 Delegate 함수 설정
	public void SetReportFunction( BallReportCallBack callback ) { m_ReportCallback = callback; }

	
	// 각도에 따른 재질에따른 감쇠 값 
	public float CalcAttenValue( float fLHDegree, float matAttenValue, bool bFense = false ) {
		
		// In the new air-resistance mode the angle plays no part and the material factor is
		// returned as is.
		if(this.NEW_AIR_RESIST == true)
			return matAttenValue;

		float fAbsDegree = Mathf.Abs ( fLHDegree );

		// Fence and web hits measure the angle from the vertical surface, so 10 degrees becomes 80
		// for band selection and interpolation.
		if ( bFense ) fLHDegree = fAbsDegree = 90.0f - fAbsDegree;

		// The band is chosen by the absolute angle, while the interpolation uses the signed angle;
		// Mathf.Lerp clamps its factor to 0..1. Example: 20 degrees falls in the second band, t =
		// (20 - 15) / 15 = 0.33, a third of the way from cfBoundAtten2 to cfBoundAtten3, then
		// multiplied by the material factor.
		if ( fAbsDegree >= 0.0f && fAbsDegree < 15.0f ) {
			float fAttenValue = Mathf.Lerp( PhysicsUtil.cfBoundAtten1, PhysicsUtil.cfBoundAtten2, fLHDegree / 15.0f );
			return fAttenValue * matAttenValue;
		} else if ( fAbsDegree >= 15.0f && fAbsDegree < 30.0f ) {
			float fAttenValue = Mathf.Lerp( PhysicsUtil.cfBoundAtten2, PhysicsUtil.cfBoundAtten3, ( fLHDegree - 15.0f ) / 15.0f );
			return fAttenValue * matAttenValue;
		} else if ( fAbsDegree < 90 ) {
			float fAttenValue = Mathf.Lerp( PhysicsUtil.cfBoundAtten3, PhysicsUtil.cfBoundAtten4, ( fLHDegree - 30.0f ) / 60.0f );
			return fAttenValue * matAttenValue;
		}
		// Angles of 90 or more keep the bare material factor.
		return matAttenValue;
	}

	/// <summary>
	/// Returns false only when the first bounce segment rejects the force, leaving the ball
	/// inactive. A later rejection ends the bounce chain, sets bImpact and skips all rolling. When
	/// bConverted is false, the raw force is kept in m_fOrigForce and PhysicsUtil.ConvertForce
	/// supplies the working force.
	/// </summary>
	public bool AddForce( Match.GameManager gameMgr, float fForce, bool bConverted, bool bThrowBall ) {

		// Force 보정
		if ( bConverted ) {
			m_fForce = fForce;
		} else {
			m_fOrigForce = fForce;
			m_fForce = PhysicsUtil.ConvertForce( fForce );
		}

		// System 저장
		float		tmp_fMass		= m_fMass;
		float		tmp_fLRDegree	= m_fLRDegree;
		float		tmp_fLHDegree	= m_fLHDegree;
		float		tmp_fForce		= m_fForce;
		
		Vector3		tmp_v3StartPos	= m_v3StartPos;
		Quaternion	tmp_QRotate		= m_QRotate;
		
		// Restarted so segment start times accumulate from zero.
		m_fLiveTime = 0.0f;

		// 타격 계산
		BallBounceItem	boundItem = null;

		// Fense에서 충돌하였는지 확인
		bool			bImpact = false;
		// 계산하는 도중 펜스 지나서 발생하는 경우
		bool			bAfterFence = false;

		for ( int i = 0; i < PhysicsUtil.cfBallImpactCount; i++ ) {
			// 타격 취득 아이템 가져오기
			// 타구에 대한 내부 처리
			boundItem = m_BallBounceItem[i];
			boundItem.NEW_BOUND = NEW_BOUND;
			// Thrown balls always use the old air-resistance mode, whatever NEW_AIR_RESIST holds.
			if ( bThrowBall ) {
				boundItem.NEW_AIR_RESIST = false;
			} else {
				boundItem.NEW_AIR_RESIST = NEW_AIR_RESIST;
			}
			boundItem.AirResistDecreasePer10ThousandSec = AirResistDecreasePer10ThousandSec;

			// Carries the past-the-fence state from earlier segments into this one.
			boundItem.AfterFence = bAfterFence;
			// 타격 아이템 리셋
			boundItem.Initialize();
			// 타격 아이템에 대한 물리, 시작각도 및 타다
			boundItem.SetMass( tmp_fMass );
			boundItem.SetLHDegree( tmp_fLHDegree );
			boundItem.SetLRDegree( tmp_fLRDegree );
			boundItem.SetRotate( tmp_QRotate );
			boundItem.SetStartPos( tmp_v3StartPos );

			// Starting each segment at the running live time keeps the segment time ranges back to
			// back.
			boundItem.SetStartTime( m_fLiveTime );

			// 슬라이스 정보 넣어주기
			if ( m_bSlice && i == 0 ) {
				boundItem.SetSlice( m_bSlice, m_fSliceAngle, m_fSlicePoint );
			}

			// 타다함수
			if ( boundItem.AddForce( tmp_fForce, true, bThrowBall, i ) == false ) {
				if ( i == 0 ) {
					Debug.LogErrorFormat ( " AddForce Error!! fLHDegree = {0}, fLRDegree = {1}, v3StartPos = {2}, fCalcForce = {3}",
						tmp_fLHDegree, tmp_fLRDegree, tmp_v3StartPos, tmp_fForce );
					return false;
				} else {
					bImpact = true;
					break;
				}
			}
			
			if ( bImpact == false ) {
				// 아이템의 계산 내용을 가지고 새로운 상태에 값을 대입하여 연장계산
				tmp_fLRDegree	= boundItem.GetImpactLRDegree();
				tmp_fLHDegree	= boundItem.GetImpactLHDegree();
				tmp_v3StartPos	= boundItem.GetImpactPos();
				
				// 펜스에 충돌했는지 확인
				if ( boundItem.AfterFence ) {
					bAfterFence = true;
				} else {
					if ( boundItem.GetFenceCollision() ) {
						// LH각도가 낮아지면 문제가됨
						if ( Mathf.Abs(tmp_v3StartPos.x) < Mathf.Abs(tmp_v3StartPos.z) ) {
							bAfterFence = true;
						}
					}
				}

				// The next segment heads along the outgoing horizontal angle with no tilt in the
				// rotation.
				tmp_QRotate = Quaternion.Euler ( 0, tmp_fLRDegree, 0 );

				// 최종 LiveTime 을 계산하자.
				m_fLiveTime += boundItem.GetImpactTime();
	
				if ( boundItem.GetFenceCollision() ) {
					m_fFenceImpactTime = m_fLiveTime;
					m_fFenceImpactForce = boundItem.GetForce();
				}
				
				// ------------------------------------------------------------
				// Force계산
				// 충돌각이 DriveGroundAngleDiff보다 작을 경우 힘의 감소가 적게 된다
				float degreeYZ = PhysicsUtil.GetAngleYZ ( boundItem.GetImpactInVector(), boundItem.GetImpactOutVector() );
				
				// Skim rule, never applied to the last segment. Example: if DriveGroundAngleDiff
				// is 10 and degreeYZ is 5, the factor is halfway between DriveGroundFactorMax and
				// DriveGroundFactorMin and multiplies the previous force. Negative angles fall to
				// the material branch.
				if ( NEW_BOUND && degreeYZ >= 0 && degreeYZ < DriveGroundAngleDiff && i < PhysicsUtil.cfBallImpactCount-1 ) {
					tmp_fForce *= Mathf.Lerp( DriveGroundFactorMax, DriveGroundFactorMin, ( degreeYZ / DriveGroundAngleDiff ) );
				} else {
					// 타격 받은 Collider 재질 구하기
					MeshAttribute matAttr = boundItem.GetImapctMeshAttribute();
					
					// Time 에 따른 Force
					tmp_fForce = boundItem.CalcForceAtTime( boundItem.GetImpactTime() );
					// 염두 타구의 감속 비율
					if ( bThrowBall ) {
						// 재질에 따른 감속 계산
						switch ( matAttr ) {
						// Thrown balls take the flat material factor; attributes not listed leave
						// the force unchanged.
						case MeshAttribute.NN_Normal :
						case MeshAttribute.HR_HomerunChecker :
						case MeshAttribute.Max :
							tmp_fForce = tmp_fForce * PhysicsUtil.cfBoundNormal;
							break;
							
						case MeshAttribute.IR_WireMesh :
							tmp_fForce = tmp_fForce * PhysicsUtil.cfBoundWire;
							break;
							
						case MeshAttribute.HD_Cement :
							tmp_fForce = tmp_fForce * PhysicsUtil.cfBoundCement;
							break;
							
						case MeshAttribute.HD_Stand :
							tmp_fForce = tmp_fForce * PhysicsUtil.cfBoundStand;
							break;
							
						case MeshAttribute.FS_Fence :
							tmp_fForce = tmp_fForce * PhysicsUtil.cfBoundFence;
							break;
							
						case MeshAttribute.WB_Web :
							tmp_fForce = tmp_fForce * PhysicsUtil.cfBoundWeb;
							break;
							
						case MeshAttribute.MD_Mound :
							tmp_fForce = tmp_fForce * PhysicsUtil.cfBoundMound;
							break;
							
						case MeshAttribute.OT_Stadium :
							tmp_fForce = tmp_fForce * PhysicsUtil.cfBoundWeb;
							break;
						} // switch
					} else {
						// Batted balls scale the material factor by the outgoing vertical angle;
						// fence and web pass true so the angle is measured from the wall.
						switch ( matAttr ) {
						case MeshAttribute.NN_Normal :
						case MeshAttribute.HR_HomerunChecker :
						case MeshAttribute.Max :
							tmp_fForce = tmp_fForce * CalcAttenValue ( tmp_fLHDegree, PhysicsUtil.cfBoundNormal, false );
							break;
							
						case MeshAttribute.IR_WireMesh :
							tmp_fForce = tmp_fForce * CalcAttenValue ( tmp_fLHDegree, PhysicsUtil.cfBoundWire, false );
							break;
							
						case MeshAttribute.HD_Cement :
							tmp_fForce = tmp_fForce * CalcAttenValue ( tmp_fLHDegree, PhysicsUtil.cfBoundCement, false );
							break;
							
						case MeshAttribute.HD_Stand :
							tmp_fForce = tmp_fForce * CalcAttenValue ( tmp_fLHDegree, PhysicsUtil.cfBoundStand, false );
							break;
							
						case MeshAttribute.FS_Fence :
							tmp_fForce = tmp_fForce * CalcAttenValue ( tmp_fLHDegree, PhysicsUtil.cfBoundFence, true );
							break;
							
						case MeshAttribute.WB_Web :
							tmp_fForce = tmp_fForce * CalcAttenValue ( tmp_fLHDegree, PhysicsUtil.cfBoundWeb, true );
							break;
							
						case MeshAttribute.MD_Mound :
							tmp_fForce = tmp_fForce * CalcAttenValue ( tmp_fLHDegree, PhysicsUtil.cfBoundMound, false );
							break;
							
						case MeshAttribute.OT_Stadium :
							tmp_fForce = tmp_fForce * CalcAttenValue ( tmp_fLHDegree, PhysicsUtil.cfBoundWeb, false );
							break;
						} // switch
					}
				}
			}
		}  // for

		// 파울 조건 처리
		// 파울 아님 타자 이동            타석 파울 
		// 펜스 통과 후 모든 충돌 파울은 제외
		if ( gameMgr != null && gameMgr.playerMgr.CheckFoulBall(-1) ) {
			// Fence Collision 이후 충돌 파울 제외
			for ( int i = 0; i < PhysicsUtil.cfBallImpactCount; i++ ) {
				// A foul ball never keeps an over-fence mark, so CheckHomeRun cannot report it as
				// a dead home run.
				m_BallBounceItem[i].SetOverFence( false );
			}
		}
		else {
			// 첫번째 충돌에서 2루 LHDegree 예외 처리
			BallBounceItem item = GetBallBounceItem(0);
			// Fair ball whose first landing lies more than 45 degrees left or right: if any later
			// segment is judged foul and some later impact is off the floor, the earliest
			// off-floor segment is marked as out of the fence.
			if ( item != null ) {
				int	FenceIdx = -1;
				
				if ( item.GetImpactLRDegree () > 45f || item.GetImpactLRDegree () < -45f ) {
					bool	bPlayChune = false;
					bool	bSheild = false;
					for ( int i = 1; i < PhysicsUtil.cfBallImpactCount; i++ ) {
						if ( gameMgr != null && gameMgr.playerMgr.CheckFoulBall(i) ) {
							// 한번만 넣어주면 플레이체인지 한것으로 처리
							bPlayChune = true;
						}
						
						if ( MatchUtility.IsFloor ( GetBallBounceItem ( i ).GetImpactPos () ) == false ) {
							// 펜스 안튀고 나가는 공 아웃 시키기
							bSheild = true;
							
							// Only the earliest off-floor segment is recorded.
							if ( FenceIdx < 0 ) {
								FenceIdx = i;
							}
						}
					}

					if ( bPlayChune ) {
						if ( bSheild && FenceIdx > 0 && FenceIdx < PhysicsUtil.cfBallImpactCount ) {
							GetBallBounceItem ( FenceIdx ).SetOutFence ( true );
						}
					}
				}
			}
		}

		// When the second segment clears the fence after the first hit cement, fence or web, the
		// first segment is marked over the fence as well and takes the second's crossing time as
		// its home-run time.
		if ( m_BallBounceItem[1].IsOverFence () ) {
			if ( m_BallBounceItem[0].GetImapctMeshAttribute () == MeshAttribute.HD_Cement ||
				m_BallBounceItem[0].GetImapctMeshAttribute () == MeshAttribute.FS_Fence ||
				m_BallBounceItem[0].GetImapctMeshAttribute () == MeshAttribute.WB_Web ) {

				m_BallBounceItem [0].SetOverFence (true);
				m_BallBounceItem[0].SetHomeRunTime ( m_BallBounceItem[1].GetOverFenceTime () );
			}
		}


		// Roll 처리
		BallRollItem	rollItem = null;

		// All rolls are reset even when rolling is skipped, so rolls from an earlier launch never
		// answer time queries.
		for ( int i = 0; i < PhysicsUtil.cfBallRollCount; i++ ) {
			rollItem = m_BallRollItem[i];
			
			rollItem.Initialize ();
		}				

		// Rolling continues from the final bounce state only when the bounce chain finished
		// without a rejection.
		if ( bImpact == false ) {
			for ( int i = 0; i < PhysicsUtil.cfBallRollCount; i++ ) {
				rollItem = m_BallRollItem[i];
				
				rollItem.AfterFence = bAfterFence;
				rollItem.SetMass ( tmp_fMass );
				rollItem.SetRotate ( tmp_QRotate );
				rollItem.SetStartPos ( tmp_v3StartPos );
				rollItem.SetStartTime ( m_fLiveTime );

				// With NEW_BOUND the first acceleration argument is fixed, -1 for thrown and -3
				// for batted balls; without it both arguments are the negated force.
				if ( NEW_BOUND ) {
					if ( bThrowBall ) {
						rollItem.SetAcceleration ( -1f, -1.0f * tmp_fForce );

					}
					else {
						rollItem.SetAcceleration ( -3f, -1.0f * tmp_fForce );
					}
				}
				else {
					rollItem.SetAcceleration ( -1.0f * tmp_fForce, -1.0f * tmp_fForce );
				}
				
				rollItem.SetLRDegree ( tmp_fLRDegree );
				
				// A roll that cannot start ends the chain and adds no time.
				if ( rollItem.AddConvertForce ( tmp_fForce ) == false ) {
					break;
				}

				tmp_fLRDegree = rollItem.GetImpactLRDegree ();
				tmp_v3StartPos = rollItem.GetImpactPos ();
				tmp_fForce = rollItem.GetImpactForce ();

				tmp_QRotate = Quaternion.Euler ( 0, tmp_fLRDegree, 0 );
				
				m_fLiveTime += rollItem.GetImpactTime ();

				// A roll that stops without a collision is the final motion; a colliding roll
				// records fence data and the next roll starts from its impact with reduced force.
				if ( rollItem.GetCollision () == false ) {
					break;
				}
				
				m_fFenceImpactTime = m_fLiveTime;
				m_fFenceImpactForce = tmp_fForce;
	
				// Same depth test as for bounces; the flag reaches the next roll, because this
				// roll's AfterFence was assigned before it ran.
				if ( Mathf.Abs ( tmp_v3StartPos.x ) < Mathf.Abs ( tmp_v3StartPos.z ) ) {
					bAfterFence = true;
				}
				
				// 충돌 감소 처리
				MeshAttribute matAttr = rollItem.GetImpactMeshAttribute();
				// Fence and web collisions use cfRollingFence, every other surface
				// cfRollingNormal.
				if ( matAttr == MeshAttribute.FS_Fence || matAttr == MeshAttribute.WB_Web ) {
					tmp_fForce = tmp_fForce * PhysicsUtil.cfRollingFence;
				} else {
					tmp_fForce = tmp_fForce * PhysicsUtil.cfRollingNormal;
				}
			}
		}

		// 시간 초기화
		m_bActive = true;
		m_fActionTime = 0.0f;
		m_fCurAliveTime = 0.0f;

		return true;
	}

	/// <summary>
	/// Returns the first segment marked out of the fence, which only the fair-ball rule in AddForce
	/// sets; index is -1 when there is none.
	/// </summary>
	public bool IsOutSideFenceAfterFair ( out int index ) {
		for ( int i = 0; i < PhysicsUtil.cfBallImpactCount; i++ ){
			if ( m_BallBounceItem[i] == null ) {
				continue;
			}
			
			if ( m_BallBounceItem[i].IsOutFence () ) {
				index = i;
				return true;
			}
		}
		
		index = -1;
		return false;
	}
	

	public Vector3 GetPosition() {
		return GetPosition ( m_fActionTime );
	}

	/// <summary>
	/// Bounce segments are searched before rolls and the first match wins, evaluated with
	/// segment-local time. Times beyond the live time are clamped to it by recursing once; any
	/// other unmatched time yields Vector3.zero.
	/// </summary>
	public Vector3 GetPosition( float fTime ) {
		for ( int i = 0; i < PhysicsUtil.cfBallImpactCount; i++ ) {
			if ( m_BallBounceItem[i].CheckMyTimeRange ( fTime ) ) {
				Vector3 tempV = m_BallBounceItem[i].CalcPosition ( fTime - m_BallBounceItem[i].GetStartTime () );
				return tempV;
			}
		}

		for ( int i = 0; i < PhysicsUtil.cfBallRollCount; i++ ) {
			if ( m_BallRollItem[i].CheckMyTimeRange ( fTime ) ) {
				Vector3 tempV = m_BallRollItem[i].CalcPosition ( fTime - m_BallRollItem[i].GetStartTime () );
				return tempV;
			}
		}

		// 위에서 처리되지 않았으면 해당 시간 하고 남은 시간은 계속 진행.
		if ( GetLiveTime() < fTime ) {
			return GetPosition ( GetLiveTime() );
		}

		return Vector3.zero;
	}

	/// <summary>
	/// Force of the segment active at fTime, turned back to the unconverted scale by
	/// PhysicsUtil.RevertForce; 0 when no segment matches.
	/// </summary>
	public float GetRevertForce( float fTime ) {
		for ( int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i ) {
			if ( m_BallBounceItem[i].CheckMyTimeRange ( fTime ) ) {
				return PhysicsUtil.RevertForce ( m_BallBounceItem[i].GetForce () );
			}
		}
		for ( int i = 0; i < PhysicsUtil.cfBallRollCount; ++i ) {
			if ( m_BallRollItem[i].CheckMyTimeRange ( fTime ) ) {
				return PhysicsUtil.RevertForce ( m_BallRollItem[i].GetForce () );
			}
		}
		return 0.0f;
	}

	public bool IsBounce( float fTime, out int idx ) {
		// idx stays 0 when nothing matches, so callers must check the return value.
		idx = 0;
		for ( int i = 0; i < PhysicsUtil.cfBallImpactCount; i++ ) {
			if ( m_BallBounceItem[i].CheckMyTimeRange ( fTime ) ) {
				idx = i;
				return true;
			}
		}
		return false;
	}
	public bool IsBounce( float fTime ) {
		for ( int i = 0; i < PhysicsUtil.cfBallImpactCount; i++ ) {
			if ( m_BallBounceItem[i].CheckMyTimeRange ( fTime ) ) {
				return true;
			}
		}
		return false;
	}

	public bool IsRoll( float fTime, out int idx ) {
		idx = 0;
		for ( int i = 0; i < PhysicsUtil.cfBallRollCount; i++ ) {
			if ( m_BallRollItem[i].CheckMyTimeRange ( fTime ) ) {
				idx = i;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Chord from the active segment's start to its impact point, not normalized and not the
	/// instantaneous velocity; Vector3.zero when no segment matches.
	/// </summary>
	public Vector3 GetDir( float fTime ) {
		for ( int i = 0; i < PhysicsUtil.cfBallImpactCount; i++ ) {
			if ( m_BallBounceItem[i].CheckMyTimeRange ( fTime ) ) {
				return m_BallBounceItem[i].GetImpactPos() - m_BallBounceItem[i].GetStartPos();
			}
		}

		for ( int i = 0; i < PhysicsUtil.cfBallRollCount; i++ ) {
			if ( m_BallRollItem[i].CheckMyTimeRange ( fTime ) ) {
				return m_BallRollItem[i].GetImpactPos() - m_BallRollItem[i].GetStartPos();
			}
		}

		return Vector3.zero;
	}

	public bool CheckBallisBound( out BallBounceItem boundItem ) {
		for ( int i = 0; i < PhysicsUtil.cfBallImpactCount; i++ ) {
			// Both checks use the replay clock rather than a passed time.
			if ( m_BallBounceItem[i].CheckMyTimeRange( m_fActionTime ) ) {
				boundItem = m_BallBounceItem[i];
				return true;
			}
		}
		boundItem = null;
		return false;
	}
	public bool CheckBallisRoll( out BallRollItem rollItem ) {
		for ( int i = 0; i < PhysicsUtil.cfBallRollCount; i++ ) {
			if ( m_BallRollItem[i].CheckMyTimeRange( m_fActionTime ) ) {
				rollItem = m_BallRollItem[i];
				return true;
			}
		}
		rollItem = null;
		return false;
	}

	public Vector3 GetPosition( int index, float fTime ) {
		// Unlike GetPosition(float), fTime here is local to the chosen bounce segment.
		return m_BallBounceItem[index].CalcPosition ( fTime );
	}

	public Vector3 GetImpactPosition( int index ) {
		return m_BallBounceItem[index].GetImpactPos ();
	}

	public Vector3 GetYPos( int index, float fHeight, out float fTime ) {
		return m_BallBounceItem[index].GetYPos ( fHeight, out fTime );
	}

	public bool IsOverFence( out int index ) {
		for ( int i = 0; i < PhysicsUtil.cfBallImpactCount; i++ ){
			if ( m_BallBounceItem[i] == null ) {
				continue;
			}
			
			if ( m_BallBounceItem[i].IsOverFence () ) {
				index = i;
				return true;
			}
		}
		
		index = -1;
		return false;
	}

	public bool IsBallOutSide() {
		// Tests the ball's final resting position, not its current one.
		return MatchUtility.BallOutSide ( GetPosition ( GetLiveTime () ) );
	}


	public float GetImpactTime( int index ) {
		if ( m_BallBounceItem[index] == null ) {
			return 0.0f;
		}

		// Returns 0 for an empty slot.
		return m_BallBounceItem[index].GetEndTime ();
	}

	public bool IsCollision( out Vector3 collisionPos, out int index ) {
		for ( int i = 0; i < PhysicsUtil.cfBallImpactCount; i++ ){
			if ( m_BallBounceItem[i] == null ) {
				continue;
			}

			// Reports the first bounce that hit the fence, with its impact point; index -1 and
			// Vector3.zero otherwise.
			if ( m_BallBounceItem[i].GetFenceCollision () ) {
				collisionPos = m_BallBounceItem[i].GetImpactPos ();
				index = i;
				return true;
			}
		}

		collisionPos = Vector3.zero;
		index = -1;
		return false;
	}

	public float GetZPosTime( int index, float fZPos ) {
		if ( m_BallBounceItem[index] == null ) {
			return 0.0f;
		}

		return m_BallBounceItem[index].GetZPosTime ( fZPos );
	}

	public float GetZPosTime( float fZPos ) {
		// Treats each segment's GetImpactZPos as the z length it covers and subtracts lengths
		// until the remainder fits one segment, then adds that segment's start time. Example: if
		// the first two bounces cover 40 and 20, a request for 50 skips the first, leaves 10, and
		// returns the second's start time plus its time to 10. Negative or unreachable distances
		// return 0.
		if ( fZPos < 0 ) {
			return 0.0f;
		}

		float	fValue = 0.0f;
		for ( int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i ) {
			fValue = m_BallBounceItem[i].GetImpactZPos();
			if ( fZPos > fValue ) {
				fZPos -= fValue;
			}
			else {
				return m_BallBounceItem[i].GetStartTime () + m_BallBounceItem[i].GetZPosTime ( fZPos );
			}
		}

		for ( int i = 0; i < PhysicsUtil.cfBallRollCount; ++i ) {
			fValue = m_BallRollItem[i].GetImpactZPos ();
			if ( fZPos > fValue ) {
				fZPos -= fValue;
			}
			else {
				return m_BallRollItem[i].GetStartTime () + m_BallRollItem[i].CalcZPosTime ( fZPos );
			}
		}
		return 0.0f;
	}
	#endregion

	// Private Method
	#region Private method

	// zero Impact 체크하는 부분
	private void CheckZeroImpact( float fTime ) {
		// First-impact report fires once, as soon as the replay clock reaches the end of the first
		// flight.
		if ( m_bImpacted == false && m_BallBounceItem[0].GetEndTime () <= fTime ) {
			m_bImpacted = true;
			if ( m_ReportCallback != null ) {
				m_ReportCallback ( ObjectReportType.BallImpact );
			}
		}

		if ( m_bInfieldFlyJudge == false ) {
            // The infield-fly timing report fires once, at the configured call time or at the
            // first flight's max time, whichever comes first.
            if (AIDefenseConstTBL.GetData(AIDefenseConstantsType.INFIELDFLY_CALL_TIME) <= fTime || m_BallBounceItem[0].GetMaxTime() <= fTime) {
                m_bInfieldFlyJudge = true;
                
                if (m_ReportCallback != null) {
                    m_ReportCallback ( ObjectReportType.BallInfieldFlyJudgeTiming );
                }
            }
        }
	}

	/// <summary>
	/// Finds the last bounce segment holding fTime and returns true if any earlier bounce hit the
	/// fence; only when no bounce matches are rolls checked, against earlier roll collisions alone.
	/// </summary>
	public bool CheckFenseImpact( float fTime ) {
		bool bResult = false;
		bool bBoundSearch = false;
		bool bRollSearch = false;

		int index = -1;
		
		for ( int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i ) {
			if ( m_BallBounceItem[i].CheckMyTimeRange ( fTime ) ) {
				bBoundSearch = true;
				index = i;
			}
		}

		if ( bBoundSearch ) {
			for ( int i = 0; i < index; ++i ) {
				if ( m_BallBounceItem[i].GetFenceCollision () ) {
					bResult = true;
				}
			}

			return bResult;
		}

		index = -1;
		for ( int i = 0; i < PhysicsUtil.cfBallRollCount; ++i ) {
			if ( m_BallRollItem[i].CheckMyTimeRange ( fTime ) ) {
				bRollSearch = true;
				index = i;
			}
		}
		if ( bRollSearch ) {
			for ( int i = 0; i < index; ++i ) {
				if ( m_BallRollItem[i].GetCollision () ) {
					bResult = true;
				}
			}

			return bResult;
		}

		return false;
	}

	public bool CheckFenseImpact() {
		for ( int i = 0; i < PhysicsUtil.cfBallImpactCount; i++ ) {
			// True if any used segment was flagged as past the fence during AddForce.
			if ( m_BallBounceItem[i].GetUsedItem () == false ) {
				continue;
			}

			if ( m_BallBounceItem[i].AfterFence ) {
				return true;
			}
		}

		for ( int i = 0; i < PhysicsUtil.cfBallRollCount; i++ ) {
			if ( m_BallRollItem[i].GetUseItem () == false ) {
				continue;
			}
			
			if ( m_BallRollItem[i].AfterFence ) {
				return true;
			}
		}

		return false;
	}

	public float GetOverFenseTime() {
		for ( int i = 0; i < PhysicsUtil.cfBallImpactCount; i++ ) {
			// Crossing time of the first over-fence segment, or -1 when none.
			if ( m_BallBounceItem[i].IsOverFence () ) {
				return m_BallBounceItem[i].GetOverFenceTime ();
			}
		}
		return -1.0f;
	}

	//--------------------------------------------------------------------------
	// -- 홈런 체크 --
	//--------------------------------------------------------------------------
	private bool CheckHomeRun( float fTime ) {
		// Reports BallDead at most once: for a first-flight home run when that flight ends,
		// otherwise when a later segment crosses the fence or an out-of-fence segment ends.
		// Without a callback nothing is marked and the check repeats every frame.
		if ( m_bRepHomerun == false ) {
			if ( m_BallBounceItem[0].IsOverFence () ) {
				if ( m_BallBounceItem[0].GetEndTime () <= fTime ) {
					if ( m_ReportCallback != null ) {
						m_bRepHomerun = true;
						m_ReportCallback ( ObjectReportType.BallDead );
						return true;
					}
				}
			}
			else {
				for ( int i = 1; i < PhysicsUtil.cfBallImpactCount; i++ ) {
					if ( m_BallBounceItem[i].IsOverFence () && m_BallBounceItem[i].GetOverFenceTime () < fTime ) {
						if ( m_ReportCallback != null ) {
							m_bRepHomerun = true;
							m_ReportCallback ( ObjectReportType.BallDead );
							return true;
						}
					}

					if ( m_BallBounceItem[i].IsOutFence () && fTime > m_BallBounceItem[i].GetEndTime () ) {
						if ( m_ReportCallback != null ) {
							m_bRepHomerun = true;
							m_ReportCallback ( ObjectReportType.BallDead );
							return true;
						}
					}
				}
			}
		}

		return false;
	}

	public bool CheckBoundPosition( Vector3 v3Position, out Vector3 v3Result ) {
		float	distance ;
		float	subdist = 0.0f;

		float	fZTime;

		// Maps a straight-line distance from the launch point to a point on the bounce path.
		// Example: first impact 30 from the start, second 50, target 40: the second segment
		// matches, the distance becomes 40 - 30 = 10 and is passed to that segment's GetZPosTime.
		distance = Vector3.Distance ( m_v3StartPos, v3Position );
		
		for ( int i = 0; i < PhysicsUtil.cfBallImpactCount; i++ ) {
			subdist = Vector3.Distance ( m_BallBounceItem[i].GetImpactPos (), m_v3StartPos );

			if ( distance < subdist ) {
				if ( i == 0 ) {
					fZTime = m_BallBounceItem[i].GetZPosTime ( distance );
					v3Result = GetPosition ( i, fZTime );
					return true;
				}
				else {
					Vector3 v3PrevPos = m_BallBounceItem[i-1].GetImpactPos ();
					float fPrevDist = Vector3.Distance ( m_v3StartPos, v3PrevPos );
					distance -= fPrevDist;
					fZTime = m_BallBounceItem[i].GetZPosTime ( distance );
					v3Result = GetPosition ( i, fZTime );
					return true;
				}
			}
		}

		v3Result = Vector3.zero;
		return false;
	}

	public void UpdatePosition( float deltaTime ) {
		// Runs every call, even before launch or after the end.
		m_fCurAliveTime += deltaTime;

		if ( m_bActive ) {
			m_fActionTime += deltaTime;

			// 남은 시간 확인
			if ( m_fActionTime <= m_fLiveTime ) {
				Vector3	v3Pos = GetPosition ( m_fActionTime );
				transform.position = v3Pos;

				// 홈런이 아닌 경우 ZeroImpact 와 Impact Report
				CheckZeroImpact ( m_fActionTime );
				// 홈런 체크
				CheckHomeRun ( m_fActionTime );
			}
			else { // 볼이 모든 시간을 사용
				// 마지막 순간에 펜스 넘어가는지 체크
				if ( CheckHomeRun ( m_fActionTime ) == false ) {
					CheckZeroImpact ( m_fActionTime );

					m_bActive = false;
					Vector3	v3EndPos = GetPosition ( m_fLiveTime );
					transform.position = v3EndPos;
					if ( m_ReportCallback != null ) {
						m_ReportCallback ( ObjectReportType.BallEnd );
					}
				}
			}
		}
	}
	#endregion

	//////////////////////////////////////////////////////////////////////////////
	// 이하는 EditorScene에서 사용하기위해 임시로 사용하는 함수와 변수들
	public float GetOrigForce() { return m_fOrigForce; }

	public void OnDrawGizmos() {
	}
	/////////////////////////////////////////////////////////////////////////////
	// 필요한 부분만 복사해서 사용하기.

	public void SetCurAliveTime( float fTime ) { m_fCurAliveTime = fTime; }

	/// <summary>
	/// Moving the replay clock does not reset report flags, so reports already fired stay fired.
	/// </summary>
	public void SetActionTime( float fTime ) { m_fActionTime = fTime; }

	/// <summary>
	/// Values left by the most recent AddForce; they keep older values when that launch hit no
	/// fence.
	/// </summary>
	public float GetFenseImpactTime() { return m_fFenceImpactTime; }
	public float GetFenseImpactForce() { return m_fFenceImpactForce; }
	
}
