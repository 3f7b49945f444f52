using UnityEngine;

/// <summary>
/// 공타구에 대한 클래스
/// </summary>
public class BallBounce
{
	// Member Var
	private BallBounceItem[]	m_BallBounceItem;		// 공 튕긴 후의 정보...
	private float				m_fMass;				// 질량 Kg
	private float				m_fLRDegree;			// L/R 회전값 (-180:이루디안:180)
	private float				m_fLHDegree;			// L/H 회전값(0:수평,90:수직)
	private float				m_fForce = 0.0f;				// 타구속도[충격량]
	private float				m_fLiveTime = 0.0f;			// 공이 살어 있는 시간 : 초
	private Quaternion			m_QRotate;				// 회전
	private Vector3				m_v3StartPos;			// 타격한 위치값.

	/// <summary>
	/// construct
	/// </summary>
	public BallBounce()
	{
		m_BallBounceItem = new BallBounceItem[ PhysicsUtil.cfBallImpactCount ];
		for( int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i )
		{
			m_BallBounceItem[ i ] = new BallBounceItem();
		}
		Initialize();
	}
	~BallBounce()
	{}

	/// <summary>
	/// Init
	/// </summary>
	public void Initialize()
	{
		m_v3StartPos = Vector3.zero;

		m_fMass = 0;
		m_fLRDegree = 0;
		m_fLHDegree = 0;
		m_fForce = 0;
		m_QRotate = Quaternion.identity;

		m_fLiveTime = 0;
		
		for( int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i )
		{
			m_BallBounceItem[ i ].Initialize();
		}
	}

	/// <summary>
	/// 질량 셋팅[공질량]
	/// </summary>
	/// <param name="fMass">Kg단위</param>
	public void SetMass( float fMass )
	{
		m_fMass = fMass;
	}

	/// <summary>
	/// 타구방향 UP/Down Level
	/// </summary>
	/// <param name="fDegree">각도, 0:Level, 90:UP</param>
	public void SetLHDegree( float fDegree )
	{
		m_fLHDegree = fDegree;
	}
	public float GetLHDegree()
	{
		return m_fLHDegree;
	}

	/// <summary>
	/// 타구방향 Left/Right
	/// </summary>
	/// <param name="fDegree">각도 : Left(음수):0:Right(양수)</param>
	public void SetLRDegree( float fDegree )
	{
		m_fLRDegree = fDegree;
	}
	public float GetLRDegree()
	{
		return m_fLRDegree;
	}

	/// <summary>
	/// Rotation
	/// </summary>
	/// <param name="qt">공이 펜스방향을 바라보는 방향</param>
	public void SetRotation( Quaternion qt )
	{
		m_QRotate = qt;
	}
	public Quaternion GetRotation()
	{
		return m_QRotate;
	}

	/// <summary>
	/// 시작 포지션
	/// </summary>
	/// <param name="v3Pos">월드좌표, 유니트는 M단위</param>
	public void SetStartPos( Vector3 v3Pos )
	{
		m_v3StartPos = v3Pos;
	}

	public Vector3 GetStartPos()
	{
		return( m_v3StartPos );
	}

	/// <summary>
	/// 공의 운동 시간
	/// </summary>
	/// <returns>AddForce()로 계산된 전체 운동 시간</returns>
	public float GetLiveTime()
	{
		return m_fLiveTime;
	}

	/// <summary>
	/// 바운스 정보, 0 Base Index
	/// </summary>
	/// <param name="index"></param>
	/// <returns></returns>
	public BallBounceItem GetBallBounceItem( int index )
	{
		return m_BallBounceItem[ index ];
	}

	/// <summary>
	/// Hit시 튕김 방향 ReCalc..
	/// 바운스간 Atten Damping
	/// </summary>
	/// <param name="fLHDegree">충돌시 L/H Degree...</param>
	/// <param name="matAttenValue">Mesh Attribute Atten Value</param>
	/// <returns></returns>
	private float CalcAttenValue( float fLHDegree, float matAttenValue )
	{
		float fLHAbsDegree = Mathf.Abs( fLHDegree );
		if( fLHAbsDegree >= 0.0f && fLHAbsDegree < 15.0f )
		{
			float result = Mathf.Lerp( PhysicsUtil.cfBoundAtten1, PhysicsUtil.cfBoundAtten2, fLHDegree / 15.0f );
			return result * matAttenValue;
		}
		else if( fLHAbsDegree >= 15.0f && fLHAbsDegree < 30.0f )
		{
			float result = Mathf.Lerp( PhysicsUtil.cfBoundAtten2, PhysicsUtil.cfBoundAtten3, (fLHDegree - 15.0f) / 15.0f );
			return result * matAttenValue;
		}
		else if( fLHAbsDegree < 90.0f )
		{
			float result = Mathf.Lerp( PhysicsUtil.cfBoundAtten3, PhysicsUtil.cfBoundAtten4, (fLHDegree - 30.0f) / 60.0f );
			return result * matAttenValue;
		}
		return matAttenValue;
	}

	/// <summary>
	/// 힘
	/// </summary>
	/// <param name="fForce">타구 속도</param>
	/// <param name="bConverted">보정 여부, True:보정된 값, False:보정되지 않은 값</param>
	/// <returns></returns>
	public bool AddForce( float fForce, bool bConverted )
	{
		if( bConverted == true )
		{
			m_fForce = fForce;
		}
		else
		{
			m_fForce = PhysicsUtil.ConvertForce( fForce );
		}
		
		float fMass = m_fMass;
		float fLRDegree = m_fLRDegree;
		float fLHDegree = m_fLHDegree;
		float f_fForce = m_fForce;
		Vector3 pos = m_v3StartPos;
		Quaternion qRot = m_QRotate;
		m_fLiveTime = 0.0f;
		BallBounceItem curItem = null;
		for( int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i )
		{
			curItem = m_BallBounceItem[ i ];

			curItem.Initialize();
			curItem.SetMass( fMass );
			curItem.SetLHDegree( fLHDegree );
			curItem.SetLRDegree( fLRDegree );
			curItem.SetRotate( qRot );
			curItem.SetStartPos( pos );
			curItem.SetStartTime( m_fLiveTime );

			if( curItem.AddForce( f_fForce, true, false, 0 ) == false ) return false;

			fLRDegree = curItem.GetImpactLRDegree();
			fLHDegree = curItem.GetImpactLHDegree();
			pos = curItem.GetImpactPos();
			qRot = Quaternion.Euler( 0, fLRDegree, 0 );
			m_fLiveTime += curItem.GetImpactTime();

			if( i < PhysicsUtil.cfBallImpactCount )
			{
				switch( curItem.GetImapctMeshAttribute() )
				{
					case MeshAttribute.FS_Fence:		f_fForce *= CalcAttenValue( fLHDegree, PhysicsUtil.cfBoundFence ); break;
					case MeshAttribute.WB_Web:			f_fForce *= CalcAttenValue( fLHDegree, PhysicsUtil.cfBoundWeb ); break;
					case MeshAttribute.HD_Cement:		f_fForce *= CalcAttenValue( fLHDegree, PhysicsUtil.cfBoundCement ); break;
					case MeshAttribute.MD_Mound:		f_fForce *= CalcAttenValue( fLHDegree, PhysicsUtil.cfBoundMound ); break;
					case MeshAttribute.HD_Stand:		f_fForce *= CalcAttenValue( fLHDegree, PhysicsUtil.cfBoundStand ); break;
					case MeshAttribute.IR_WireMesh:		f_fForce *= CalcAttenValue( fLHDegree, PhysicsUtil.cfBoundWire ); break;
					case MeshAttribute.NN_Normal:
					case MeshAttribute.HR_HomerunChecker:
					case MeshAttribute.Max:				f_fForce *= CalcAttenValue( fLHDegree, PhysicsUtil.cfBoundNormal ); break;
				default:								break;
				}
			}
		}

		return true;
	}

	/// <summary>
	/// 특정시간의 위치값
	/// </summary>
	/// <param name="fTime">타격 기준으로 흐른 시간</param>
	/// <returns>해당 시간의 월드 위치</returns>
	public Vector3 GetPosition( float fTime )
	{
		for( int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i )
		{
			if( m_BallBounceItem[ i ].CheckMyTimeRange( fTime ) == true )
			{
				return( m_BallBounceItem[ i ].CalcPosition( fTime - m_BallBounceItem[ i ].GetStartTime() ) );
			}
		}

		return( Vector3.zero );
	}

	/// <summary>
	/// 특정 인덱스에 해당하는 공 위치 계산
	/// </summary>
	/// <param name="index">공 바운싱 인덱스 : 0, 1, 2, 3</param>
	/// <param name="fTime">특정 시간</param>
	/// <returns></returns>
	public Vector3 GetPosition( int index, float fTime )
	{
		return( m_BallBounceItem[ index ].CalcPosition( fTime ) );
	}

	/// <summary>
	/// 충돌지점
	/// </summary>
	/// <param name="index">0,1,2,3</param>
	/// <returns></returns>
	public Vector3 GetImpactPosition( int index )
	{
		return( m_BallBounceItem[ index ].GetImpactPos() );
	}

	/// <summary>
	/// 지정한 공 높이에 해당하는 시간과 월드 위치 정보...
	/// 특정 인덱스에 해당하는 바닥 바운싱 위치
	/// </summary>
	/// <param name="index">공 바운싱 인덱스 : 0, 1, 2, 3</param>
	/// <param name="fHeight"></param>
	/// <param name="fTime">해당 시간</param>
	/// <returns>월드 위치</returns>
	public Vector3 GetYPos( int index, float fHeight, out float fTime )
	{
		return( m_BallBounceItem[ index ].GetYPos( fHeight, out fTime ) );
	}

    /// <summary>
    /// 펜스 넘김..
    /// </summary>
    /// <param name="index">펜스를 넘긴 바운스 인덱스, 없으면 -1</param>
    /// <returns>TRUE:넘김, FALSE:못넘김</returns>
    public bool IsOverFence( out int index )
	{
		for( int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i )
		{
			if( m_BallBounceItem[ i ] == null ) continue;
			if( m_BallBounceItem[ i ].IsOverFence() == true )
			{
				index = i;
				return ( true );
			}
		}

		index = -1;

        return false;
	}

	/// <summary>
	/// 구조물 충돌시간 : 0.xxf
	/// </summary>
	/// <param name="index"></param>
	/// <returns></returns>
	public float GetImpactTime( int index )
	{
		return( m_BallBounceItem[ index ].GetEndTime() );
	}

	/// <summary>
	/// 펜스 충돌?
	/// </summary>
	/// <param name="collisionPos">충돌 후 펜스 충돌 지점 중심 월드 좌표</param>
	/// <param name="index">어떤 Bound에서 충돌 했는가..?</param>
	/// <returns></returns>
	public bool IsCollision( out Vector3 collisionPos, out int index )
	{
		for( int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i )
		{
			if( m_BallBounceItem[ i ] == null ) continue;
			if( m_BallBounceItem[ i ].GetFenceCollision() == true )
			{
				collisionPos = m_BallBounceItem[ i ].GetImpactPos();
				index = i;
				return( true );
			}
		}
		
		collisionPos = Vector3.zero;
		index = -1;
		return( false );
	}

	/// <summary>
	/// 특정 Index일때 ZPos 도달시간
	/// </summary>
	/// <param name="index"></param>
	/// <param name="zPos"></param>
	/// <returns></returns>
	public float GetZPosTime( int index, float zPos )
	{
		return m_BallBounceItem[ index ].GetZPosTime( zPos );
	}

	/// <summary>
	/// 아무것도 모르고 ZPos 도달시간
	/// </summary>
	/// <param name="zPos"></param>
	/// <returns></returns>
	public float GetZPosTime( float zPos )
	{
		float calcPos = 0.0f;
		for( int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i )
		{
			calcPos = m_BallBounceItem[ i ].GetImpactZPos();

			if( zPos > calcPos )
			{
				zPos -= calcPos;
			}
			else
			{
				return m_BallBounceItem[ i ].GetStartTime() + m_BallBounceItem[ i ].GetZPosTime( zPos );
			}
		}
		
		return 0.0f;
	}

    /// <summary>
    /// 타구위치가 펜스를 넘어 갔는지 체크
    /// </summary>
    /// <param name="v3Position"></param>
    /// <returns></returns>
    public bool CheckBoundPosition( Vector3 v3Position, out Vector3 v3Result )
	{
		// 원점과 충돌 지점까지의 거리 계산
		float calcImpactDist = Vector3.Distance( m_v3StartPos, v3Position );

		float testDist = 0;
		for( int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i )
		{
			// 원점과 Impact 위치까지의 거리
			testDist = Vector3.Distance( m_BallBounceItem[ i ].GetImpactPos(), m_v3StartPos );

			if( calcImpactDist < testDist )
			{
				if( i == 0 )
				{
					// 바로 첫번째 바운드 구간에 충돌한 경우
					float time = m_BallBounceItem[ i ].GetZPosTime( calcImpactDist );
					v3Result = GetPosition( i, time );

					return true;
				}
				else
				{
					// 이전 구간의 Impact 위치
					Vector3 pos = m_BallBounceItem[ i - 1 ].GetImpactPos();
					float calcDist = Vector3.Distance( m_v3StartPos, pos );

					// 이전구간 Dist 뺀다
					calcImpactDist -= calcDist;
					float time = m_BallBounceItem[ i ].GetZPosTime( calcImpactDist );

					v3Result = GetPosition( i, time );
					return true;
				}
			}
		}

        v3Result = Vector3.zero;
        return false;
    }

}
