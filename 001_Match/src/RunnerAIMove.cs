/*
 * Moves a runner's GameObject along a timed path; a per-frame Update advances a CustomTimer and
 * positions the target for that time. The linear mover goes straight from start to end over
 * reachTime. The curve mover runs a straight lead-in to startCurvePos, then a quadratic Bézier to
 * endPos, spaced by arc length using per-section lengths. It also keeps a list of forecast paths,
 * so one absolute time can be mapped into the right section. Positions go through the optional
 * SetPositionDelegate, or straight to the transform when none is given. OnGUI and OnGizmos draw
 * debug text and path lines.
 */
using Match;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 러너 이동 클래스.
/// </summary>
public class RunnerAIMove
{
	/// <summary>
	/// Callers move the runner through this delegate; both movers always pass isForce true.
	/// </summary>
	public delegate void SetPositionDelegate( Vector3 pos, bool isForce = false, bool isJump = false );
	/// <summary>
	/// When null, movers write target.transform.position directly.
	/// </summary>
	protected SetPositionDelegate	setposition;
	protected GameObject			target;
	protected CustomTimer			timer;

	/// <summary>
	/// Set true on arrival or stop; Update does nothing while it is true.
	/// </summary>
	public bool moveEnd;
	public bool curveMove;

	// 생성자
	public RunnerAIMove() { }
	// 도달 시간.
	public virtual float GetReachTime() { return 0f; }
	// 남은 도달 시간.( Arg1( fTIme ) 값이 입력 되면 , 해당 시간을 기준으로 도달 시간을 계산한다. )
	public virtual float GetRemainTime( float fTIme ) { return 0f; }
	// 리셋
	public virtual void Reset() { }
	// 업데이트 ( 매 프레임 )
	public virtual void Update() { }
	// 강제 이동
	public virtual void UpdateMove( float fTime ) { }
	// debug - 2D
	public virtual void OnGUI() { }
	// debug - 3D
	public virtual void OnGizmos() { }

	// 주자가 홈으로 돌아오는 동작과 같은 경우 타이머 동기화가 필요하다.
	public virtual void SetTimeToPosition( float currTime )
	{
		// Jumps the timer without moving the target; the next Update or UpdateMove places it.
		timer.Time = currTime;
	}
}

/// <summary>
/// 베지어 곡선 주루 이동 클래스
/// </summary>
public class RunnerAIMove_Curve : RunnerAIMove
{
	/// <summary>
	/// Used only to colour forecast-path gizmos by role.
	/// </summary>
	private Player player;
	// 생성자
	public RunnerAIMove_Curve( GameObject _target, Player _player = null, SetPositionDelegate del = null )
	{
		target = _target;
		setposition = del;
		player = _player;
		timer = new CustomTimer();
		this.forecastPath = new List<RunPathData>();

		// Reset runs last, after the timer and list exist, because it uses both.
		Reset();
	}
	/// <summary>
	/// SetForecastPath replaces this with the caller's list, and Reset then clears that same list
	/// object.
	/// </summary>
	public List<RunPathData> forecastPath { get; private set; }
	public RunPathData currPath { get; private set; }

	/// <summary>
	/// Keeps currPath; only ResetAll also drops it.
	/// </summary>
	public override void Reset()
	{
		timer.Active = false;
		moveEnd = false;
		this.forecastPath.Clear();
	}

	public void ResetAll()
	{
		timer.Active = false;
		moveEnd = false;
		this.currPath = null;
		this.forecastPath.Clear();
	}

	public override float GetReachTime()
	{
		return currPath == null ? 0f : currPath.reachTime;
	}

	public override float GetRemainTime( float fTime = -1f )
	{
		// -1 means "use the running timer"; any other value is measured against reachTime
		// directly.
		if ( fTime == -1f )
		{
			return currPath == null ? 0f : currPath.reachTime - timer.Time;
		}

		return currPath == null ? 0f : currPath.reachTime - fTime;
	}

	/// <summary>
	/// Time advances only while active and not ended; a zero or negative time skips positioning.
	/// </summary>
	public override void Update()
	{
		if ( true == moveEnd )														return;
		if ( false == timer.Active )												return;

		if ( true == timer.Active ) timer.Time += Time.deltaTime;
		if ( timer.Time <= 0 )														return;

		UpdateMove( timer.Time );
	}

	// 강제 이동
	public override void UpdateMove( float fTime )
	{
		// With no current path nothing moves and the timer keeps running.
		if ( currPath == null ) return;

		// 도착 시간 전
		if ( fTime < currPath.reachTime )
		{
			// 선형 이동을 할경우
			if ( fTime < currPath.linearMoveTime )
			{
				// Lead-in phase: straight interpolation reaching startCurvePos exactly at
				// linearMoveTime.
				Vector3 move_pos = currPath.startPos + ( currPath.startCurvePos - currPath.startPos ) * ( fTime / currPath.linearMoveTime );

				target.transform.LookAt( currPath.startCurvePos );

				if ( null == setposition )
				{
					target.transform.position = move_pos;
				}
				else
				{
					setposition( move_pos, true );
				}
			}
			// 그치 않으면 베지에 곡선 이동을 한다.
			else
			{
				// Curve phase: fTimeGap goes 0 to 1 between linearMoveTime and reachTime. The two
				// can never be equal here, because fTime must sit between them.
				float fTimeGap = ( fTime - currPath.linearMoveTime ) / ( currPath.reachTime - currPath.linearMoveTime );	// 0 - 1

				// Distance travelled along the curve: total distance minus the straight lead-in,
				// scaled by fTimeGap.
				float currentPos = ( currPath.totalDist - Vector3.Distance( currPath.startPos, currPath.startCurvePos ) ) * fTimeGap;

				bool isOver = false;
				float t = 1f;
				float val = 0f;
				float t_before = 0f;
				// curveSectionList must hold at least this many lengths, since the loop indexes it
				// up to the count.
				float fSectionCount = (int) RunnerMotionConstTBL.GetData( RunnerMotionConstType.defaultBazierSectionCount );

				for ( int i = 0; i < ( int )fSectionCount; i++ )
				{
					if ( false == isOver )
					{
						val += currPath.curveSectionList[i];

						if ( currentPos <= val )
						{
							// Maps arc distance to the Bézier parameter. For example, 4 sections
							// of length 2 with currentPos 5: section 2 is the first to reach it
							// (sum 6), so t = 2/4 + (5-4)/2/4 = 0.625. If no section reaches it, t
							// stays 1, which is endPos.
							t = (i / fSectionCount) + (currentPos - t_before) / currPath.curveSectionList[i] / fSectionCount;
							isOver = true;
						}

						t_before += currPath.curveSectionList[i];
					}
				}

				// Quadratic Bézier: (1-t)² start, 2t(1-t) control, t² end.
				Vector3 p0 = currPath.startCurvePos * ( 1f - t ) * ( 1f - t );
				Vector3 p1 = currPath.bazierCurvePos * 2f * t * ( 1f - t );
				Vector3 p2 = currPath.endPos * t * t;

				// Faces the point it is about to move to.
				target.transform.LookAt( p0 + p1 + p2 );

				if ( null == setposition )
				{
					target.transform.position = p0 + p1 + p2;
				}
				else
				{
					setposition( p0 + p1 + p2, true );
				}
			}
		}
		// 도착시간 이후 도착 안했음으로 도착 처리.
		else
		{
			// Past reachTime the target is not snapped to endPos; it stays where the last frame
			// put it.
			moveEnd = true;
			timer.Active = false;
		}
	}

	/// <summary>
	/// Deactivating goes through Reset, which also clears the forecast list.
	/// </summary>
	public void Active( bool _isActive )
	{
		if ( _isActive )
		{
			moveEnd = false;
			timer.Active = _isActive;
		}
		else
		{
			Reset();
		}
	}

	public void SetForecastPath( List<RunPathData> list )
	{
		forecastPath = list;
	}

	public void StopMove()
	{
		moveEnd = true;
		timer.Active = false;
	}

	/// <summary>
	/// By default the timer starts; the timer value itself is not reset, so callers may need
	/// SetTimeToPosition.
	/// </summary>
	public void SetPath( RunPathData path, bool isForcePlay = true )
	{
		currPath = path;
		moveEnd = false;

		if ( isForcePlay ) timer.Active = true;
	}

	public void SetTimeToPosition2AllSection( float currTime2All )
	{
		float freshTime = 0;

		for ( int i = 0; i < this.forecastPath.Count; i++ )
		{
			// Finds the section containing an absolute time. For reach times 1.5 and 2.0, time 2.2
			// picks the second section at local time 0.7. A time past the total changes nothing.
			if ( freshTime <= currTime2All && currTime2All < freshTime + this.forecastPath[i].reachTime )
			{
				this.SetPath( this.forecastPath[i] );
				this.SetTimeToPosition( currTime2All - freshTime );
				this.UpdateMove( currTime2All - freshTime );
				return;
			}

			freshTime += this.forecastPath[i].reachTime;
		}
	}

	/// <summary>
	/// Debug labels drawn at the bottom-right of the screen.
	/// </summary>
	public override void OnGUI()
	{
		if ( currPath == null ) return;

		GUI.Label( new Rect( Screen.width - 300, Screen.height - 200, 300, 25 ), ( "totalDist\t\t: " + currPath.totalDist.ToString() ) );
		GUI.Label( new Rect( Screen.width - 300, Screen.height - 175, 300, 25 ), ( "direction\t\t: " + currPath.sectionStartBase.ToString() + " - " + (currPath.sectionStartBase + 1).ToString() ) );
		GUI.Label( new Rect( Screen.width - 300, Screen.height - 150, 300, 25 ), ( "tick\t\t\t: " + timer.Time.ToString() ) );
		GUI.Label( new Rect( Screen.width - 300, Screen.height - 125, 300, 25 ), ( "reachTime\t\t: " + currPath.reachTime.ToString() ) );
		GUI.Label( new Rect( Screen.width - 300, Screen.height - 100, 300, 25 ), ( "linear_moveTime\t: " + currPath.linearMoveTime.ToString() ) );
	}

	public override void OnGizmos()
	{
		DrawForecastPath();
		DrawCurrentPath();
	}

	private void DrawCurrentPath()
	{
		if ( currPath == null ) return;

		Vector3 startPos			= currPath.startPos;
		Vector3 endPos				= currPath.endPos;
		Vector3 startCurvePos		= currPath.startCurvePos;
		Vector3 bazierCurvePos		= currPath.bazierCurvePos;

		float fLinearDist			= Vector3.Distance( startPos, startCurvePos );
		// The drawn curve runs t in 0.01 steps up to 10% of the start-to-end distance; for a
		// distance of 20 that is 200 segments.
		float fBazierDist			= Vector3.Distance( startPos, endPos ) * ( 10f / 100f );

		Gizmos.color = Color.white;
		if ( fLinearDist != 0 ) Gizmos.DrawLine( startPos, startCurvePos );		// 시작노드에 생기는 직선을 그린다.
		Gizmos.color = Color.yellow;

		Vector3 temp = startCurvePos;
		Vector3 temp2 = Vector3.zero;
		float fStack = 0f;
		// 0.01 씩 증가하면서 곡선 궤도를 그린다.
		for ( float t = 0f; t < fBazierDist; t += 0.01f )
		{
			// 피직스를 이용함으로 시작노드 도착시
			// 선형 이동하는 부분을 그리는 수식
			if ( Vector3.Distance( startPos, startCurvePos ) < fLinearDist )
			{
				fStack = t;
				temp2 = startPos + ( startCurvePos - startPos ) * ( t / fBazierDist );
			}
			// 베지에 곡선을 그리는 수식
			else
			{
				float tGap = (t - fStack) / (fBazierDist - fStack);

				Vector3 p0 = ( startCurvePos ) * ( 1f - tGap ) * ( 1f - tGap );
				Vector3 p1 = ( bazierCurvePos ) * 2f * tGap * ( 1f - tGap );
				Vector3 p2 = ( endPos ) * tGap * tGap;

				temp2 = ( p0 + p1 + p2 );
			}

			// Each segment joins the previous point to the new one, starting from startCurvePos.
			Gizmos.DrawLine( temp, temp2 );
			temp = temp2;
		}
	}

	private void DrawForecastPath()
	{
		if ( null == this.forecastPath ) return;

		// Roles not listed keep the current Gizmos colour.
		if ( null != this.player )
		switch ( this.player.playerRole )
		{
			case E_PLAYER_POSITION.ePP_RUNNER_1B:	Gizmos.color = Color.blue;		break;
			case E_PLAYER_POSITION.ePP_RUNNER_2B:	Gizmos.color = Color.red;		break;
			case E_PLAYER_POSITION.ePP_RUNNER_3B:	Gizmos.color = Color.cyan;		break;
            case E_PLAYER_POSITION.ePP_BATTER:      Gizmos.color = Color.black;     break;
		}

		// Each forecast section is drawn the same way as the current path.
		foreach ( var data in this.forecastPath )
        {
            Vector3 startPos        = data.startPos;
            Vector3 endPos          = data.endPos;
            Vector3 startCurvePos   = data.startCurvePos;
            Vector3 bazierCurvePos  = data.bazierCurvePos;

            float fLinearDist       = Vector3.Distance( startPos, startCurvePos );
            float fBazierDist       = Vector3.Distance( startPos, endPos ) * ( 10f / 100f );

            if ( fLinearDist != 0 ) Gizmos.DrawLine( startPos, startCurvePos );		// 시작노드에 생기는 직선을 그린다.

            Vector3 temp    = startCurvePos;
            Vector3 temp2   = Vector3.zero;
            float fStack    = 0f;

            // 0.01 씩 증가하면서 곡선 궤도를 그린다.
            for ( float t = 0f; t < fBazierDist; t += 0.01f )
            {
                // 피직스를 이용함으로 시작노드 도착시
                // 선형 이동하는 부분을 그리는 수식
                if ( Vector3.Distance( startPos, startCurvePos ) < fLinearDist )
                {
                    fStack = t;
                    temp2 = startPos + ( startCurvePos - startPos ) * ( t / fBazierDist );
                }
                // 베지에 곡선을 그리는 수식
                else
                {
                    float tGap = ( t - fStack ) / ( fBazierDist - fStack );

                    Vector3 p0 = ( startCurvePos ) * ( 1f - tGap ) * ( 1f - tGap );
                    Vector3 p1 = ( bazierCurvePos ) * 2f * tGap * ( 1f - tGap );
                    Vector3 p2 = ( endPos ) * tGap * tGap;

                    temp2 = ( p0 + p1 + p2 );
                }

                Gizmos.DrawLine( temp, temp2 );
                temp = temp2;
            }
        }
    }
}

/// <summary>
/// 기존(3D모드 이전) 주루 이동 클래스.
/// </summary>
public class RunnerAIMove_Linear : RunnerAIMove
{
	private Vector3		startPos;
	private Vector3		endPos;
	public float		reachTime;

	/// <summary>
	/// Set by SetPath; the next ticking Update replaces startPos with the target's current
	/// position.
	/// </summary>
	private bool		recalcStartPos;
	
	// 생성자
	public RunnerAIMove_Linear( GameObject _target, SetPositionDelegate del = null )
	{
		target		= _target;
		setposition	= del;

		startPos	= Vector3.zero;
		endPos		= Vector3.zero;
		reachTime	= 0f;

		timer = new CustomTimer();
	}

	// 남은 도달 시간.
	public float remainTime
	{
		// Goes negative once the timer passes reachTime.
		get { return reachTime - timer.Time; }
	}

	// 도달 시간.
	public override float GetReachTime()
	{
		return reachTime;
	}

	// 남은 도달 시간.( Arg1( fTIme ) 값이 입력 되면 , 해당 시간을 기준으로 도달 시간을 계산한다. )
	public override float GetRemainTime( float fTime = -1f )
	{
		// -1 means "use the running timer", as in the curve mover.
		if ( fTime == -1f )
		{
			return reachTime - timer.Time;
		}

		return reachTime - fTime;
	}
	//-----------------------------------------------
	// 리셋
	public override void Reset()
	{}

	// 업데이트 ( 매 프레임 )
	public override void Update()
	{
		if ( true == moveEnd )	return;
		if ( false == timer.Active )	return;

		// The start position is refreshed only after the timer has advanced past zero.
		if ( true == timer.Active ) timer.Time += Time.deltaTime;
		if ( timer.Time <= 0 )	return;

		// 다른 곳에서 러너의 포지션에 변화를 준 경우.
		if ( true == recalcStartPos )
		{
			// 벡터의 y값은 0.
			startPos  = target.transform.position;
			// The y value is flattened to 0, so the path runs on the ground plane even if the
			// target is raised.
			startPos.y = 0f;

			recalcStartPos = false;
		}

		UpdateMove( timer.Time );
	}

	// 강제 이동
	public override void UpdateMove( float fTime )
	{
		Vector3 move_pos;

		// Past reachTime the target snaps to endPos and stops, unlike the curve mover.
		if ( fTime > reachTime )
		{
			move_pos	 = endPos;
			moveEnd		 = true;
			timer.Active = false;
		}
		else
		{ 
			// Straight interpolation by the time fraction; for example, reachTime 2 and fTime 0.5
			// places the target a quarter of the way.
			move_pos = startPos + ( endPos - startPos ) * ( fTime / reachTime );
		}

		// 이동
		if ( null == setposition )
		{
			// No LookAt here; facing is set once in SetPath.
			target.transform.position = move_pos;
		}
		else
		{
			setposition( move_pos, true );
		}
	}

	// 이동 종료
	public void StopMove()
	{
		// Halts in place; the target is not moved to endPos.
		moveEnd		 = true;
		timer.Active = false;
	}

	// path 지정
	public void SetPath( Vector3 _start, Vector3 _end, float _reachTime, bool isForcePlay = true, bool isLookat = true )
	{
		// The given start is used only until the first ticking Update, which replaces it with the
		// current position.
		startPos  = _start;

		endPos  = _end;

		reachTime	= _reachTime;
		moveEnd		= false;

		// Ensures the next ticking Update starts from wherever the target actually is.
		recalcStartPos = true;

		// Facing is skipped when isLookat is false or there is no target.
		if ( isLookat && null != target )
		{
			target.transform.LookAt( endPos );
		}

		// 구동하게 한다.(강제로 플레이)
		if ( isForcePlay ) timer.Active = true;
	}

	public override void OnGUI()
	{
	}

	public override void OnGizmos()
	{
	}
}
