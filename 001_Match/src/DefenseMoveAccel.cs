/*
 * Extends the linear move with a constant-acceleration phase: from the start point the covered
 * distance follows S = ½·a·t² until the acceleration end time, then the position moves linearly to
 * the end point. Heights are flattened to zero. When the time window is shorter than the
 * acceleration time, the end point is pulled in to a distance computed from the whole window.
 * Update hides rather than overrides the base method, so it only runs when called through a
 * DefenseMoveAccel reference.
 */
using UnityEngine;

using Match;

public class DefenseMoveAccel : DefenseMove 
{
	protected float m_Speed;
	protected float m_AccelEndTime;
	protected Vector3 m_AccelEndPos = Vector3.zero;

	public void Setup( float Speed, float StartTime, float EndTime, Vector3 startPos, Vector3 endPos, float AccelTime  )
	{
		type = 2;
		m_Speed = Speed;
		m_StartTime = StartTime;
		m_EndTime = EndTime;

		m_StartPos = startPos;
		m_EndPos = endPos;
		m_StartPos.y = 0;
		m_EndPos.y = 0;

		m_AccelEndTime = StartTime + AccelTime;

		// With no acceleration time the acceleration phase collapses onto the start point and the
		// move is purely linear.
		if( m_AccelEndTime <= 0f || AccelTime <= 0f )
		{
			m_AccelEndPos = m_StartPos;
		}
		else
		{
			// Acceleration is Speed over AccelTime, so Speed is reached just as acceleration ends;
			// e.g. Speed 6, AccelTime 0.5 gives a = 12 and S = 0.5·12·0.25 = 1.5.
			float At = m_Speed / AccelTime;
			float t = AccelTime;
			float S = 0.5f * At * t * t;
			m_AccelEndPos = MatchUtility.SetVectorDist( m_StartPos, m_EndPos, S );

			// If the move ends before acceleration finishes, S is recomputed for the full window
			// length and used to place a new end point.
			if( AccelTime > ( EndTime - StartTime ) )
			{
				t = EndTime - StartTime;
				S = 0.5f * At * t * t;

				Vector3 TempEnd = MatchUtility.SetVectorDist( m_StartPos, m_AccelEndPos, S );
				m_EndPos = TempEnd;
			}
		}
		

		m_End = false;
	}

	public void Update( float fTime )
	{
		if( SetPos == null )
		{
			return;
		}

		if( m_EndTime <= fTime )
		{
			End();
			return;
		}

		if( m_EndTime <= m_StartTime )
		{
			End();
			return;
		}

		if( fTime <= m_StartTime )
		{
			SetPos(m_StartPos);
			return;
		}

		// The branch also needs a positive acceleration span, so a zero AccelTime goes straight to
		// the linear phase, which starts from m_AccelEndPos.
		if( m_AccelEndTime > fTime && m_AccelEndTime > m_StartTime )
		{
			UpdateAcceleration(fTime);
		}
		else
		{
			UpdateMoveLinear_AfterAccel(fTime);
		}
	}

	private void UpdateMoveLinear_AfterAccel( float fTime )
	{
		if( SetPos == null )
		{
			return;
		}

		Vector3 log = m_EndPos - m_AccelEndPos;

		float sTime = fTime - m_AccelEndTime;
		float cTime = m_EndTime - m_AccelEndTime;

		Vector3 cPos = m_AccelEndPos + log * ( sTime / cTime );

		SetPos( cPos );
	}

	private void UpdateAcceleration( float fTime )
	{
		if( SetPos == null )
		{
			return;
		}

		Vector3 log = m_AccelEndPos - m_StartPos;

		float t = m_AccelEndTime - m_StartTime;
		// Acceleration is rederived from the stored span, matching the value Setup used to place
		// m_AccelEndPos.
		float At = m_Speed/t;
		float s = fTime - m_StartTime;
		float S = 0.5f * At * s * s;

		Vector3 cPos = MatchUtility.SetVectorDist( m_StartPos, m_AccelEndPos , S );

		SetPos( cPos );
	}
}
