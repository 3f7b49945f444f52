/*
 * Moves a position linearly from a start point to an end point over a time window, pushing each
 * computed point through the SetPos delegate. Setup stores the window, Update is driven with the
 * current time, and End applies the end point only once.
 */
using UnityEngine;
using Match;

public class DefenseMove  {
	public int type = 1;
	protected float m_StartTime;
	protected float m_EndTime;

	protected Vector3 m_StartPos = Vector3.zero;
	protected Vector3 m_EndPos = Vector3.zero;

	protected bool m_End;

	public SetPosDelegate SetPos;

	public void Setup( float StartTime, float EndTime, Vector3 startPos, Vector3 endPos )
	{
		m_StartTime = StartTime;
		m_EndTime = EndTime;

		m_StartPos = startPos;
		m_EndPos = endPos;

		m_End = false;
	}

	public void End()
	{
		if( SetPos == null )
		{
			return;
		}

		if( m_End )
		{
			return;
		}

		SetPos(m_EndPos);
		m_End = true;
	}

	public void Update( float fTime )
	{
		if( SetPos == null )
		{
			return;
		}

		// At or past the end time, and for an empty or inverted window, End applies the end point
		// instead of interpolating.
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

		UpdateMoveLinear(fTime);
	}

	private void UpdateMoveLinear( float fTime )
	{
		if( SetPos == null )
		{
			return;
		}

		Vector3 log = m_EndPos - m_StartPos;

		float sTime = fTime - m_StartTime;
		float cTime = m_EndTime - m_StartTime;

		// The fraction of elapsed time picks the point; e.g. start 1, end 3, fTime 1.5 gives 0.5 /
		// 2 = a quarter of the way along.
		Vector3 cPos = m_StartPos + log * ( sTime / cTime );

		SetPos( cPos );
	}
}
