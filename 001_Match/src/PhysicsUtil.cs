/*
 * Static math helpers for a ball-game simulation: force unit scaling, projecting a player's
 * position onto a ball's path, yaw and plane-angle helpers, layer masks, launch speed and angle
 * from distance and flight time, impact time, and a slice angle built from table ratios. No method
 * keeps state. The tunable values are public static fields or constants. Trajectory queries read
 * positions, rotation and time lookups from a BallPhysics object. Both slice methods read every
 * breakpoint from SliceBattedBallTBL and log each step with Debug.LogFormat.
 */
using UnityEngine;
using System;
using Match;
using GarraRix.Control;


public class PhysicsUtil
{
	public const float cfGravity = 9.81f;
	/// <summary>
	/// Exactly half of cfGravity. The thrown-ball formulas below use it as the whole downward
	/// acceleration, while the hit-ball solver uses cfGravity.
	/// </summary>
	public const float cfGravity_ThrowBall = 4.905f;
	public const float cfAirResist = 3f;
	/// <summary>
	/// Degrees-to-radians factor (pi/180); angles in degrees are multiplied by it before Sin, Cos
	/// or comparison with Acos results.
	/// </summary>
	public const float cfRadian = 0.017453292f;
	/// <summary>
	/// Radians-to-degrees factor (180/pi), the inverse of cfRadian.
	/// </summary>
	public const float cfRad2Angle = 57.295776f;
	public const float cfBallMass = 0.145f;
	public const float cfBallDiameter = 0.072f;

	/// <summary>
	/// These tuning values are static fields rather than const, so they can be reassigned at
	/// runtime.
	/// </summary>
	public static int cfBallImpactCount = 10;
	public static int cfBallRollCount = 3;
	public static float cfBallSpeedDecreaPer10ThousandSec = 0.99997f;
	public static float cfDriveGroundAngleDiff = 20f;
	public static float cfDriveGroundFactorMax = 0.92f;
	public static float cfDriveGroundFactorMin = 0.8f;
	public const float cfBallImpactY = 0.02f;
	public const float cfBallCOR = 0.62f;
	/// <summary>
	/// ConvertForce and RevertForce scale by the ratio of these two constants in opposite
	/// directions, so each undoes the other up to float rounding.
	/// </summary>
	private const float cfUnitForce = 160f;
	private const float cfUnitConvertForce = 2.71f;

	public static float cfBoundNormal = 0.7f;
	public static float cfBoundWire = 0.3f;
	public static float cfBoundCement = 0.3f;
	public static float cfBoundStand = 0.3f;
	public static float cfBoundFence = 0.8f;
	public static float cfBoundWeb = 0.4f;
	public static float cfBoundMound = 0.7f;
	public static float cfThrowFirstBound = 0.8f;

	public static float cfRollingNormal = 0.85f;
	public static float cfRollingFence = 0.55f;

	public static float cfBoundAtten1 = 0.98f;
	public static float cfBoundAtten2 = 0.84f;
	public static float cfBoundAtten3 = 0.56f;
	public static float cfBoundAtten4 = 0.28f;

	public static float cfVelocity80PerTime = 3f;
	public static float cfVelocity0PerTime = 0.7f;
	public static float cfTimeAdjustValue = 0.6f;

	/// <summary>
	/// Multiplies by 2.71/160; for example, 80 becomes 1.355.
	/// </summary>
	public static float ConvertForce( float fForce)
	{
		return (cfUnitConvertForce * fForce) / cfUnitForce;
	}

	/// <summary>
	/// Multiplies by 160/2.71; for example, 1.355 becomes 80 again.
	/// </summary>
	public static float RevertForce( float fForce)
	{
		return  (fForce * cfUnitForce) / cfUnitConvertForce;
	}

	/// <summary>
	/// If the ball's position at its live time is already closer to the world origin than the
	/// player, that position is returned with time 0. Otherwise the player is projected onto the
	/// heading of impact 0: fMinZ is the player's XZ distance times the cosine of the angle between
	/// the two directions. For example, a player 30 away and 60 degrees off gives fMinZ 15, which
	/// is then placed in world space and timed with GetZPosTime.
	/// </summary>
	public static Vector3 GetNearestPosition2( BallPhysics ball, Vector3 playerPos, out float fTime)
	{
		// As an out parameter it must be set before the early return, which therefore reports time
		// 0.
		fTime = 0f;

		Vector3 v3Pos = ball.GetPosition( ball.GetLiveTime());

		// Both distances are measured in 3D from the world origin, so height counts in this
		// comparison.
		if( Vector3.Distance( Vector3.zero, v3Pos) < Vector3.Distance( Vector3.zero, playerPos))
		{
			return v3Pos;
		}

		Vector3 v3BallPos = ball.GetImpactPosition( 0);

		// The difference of these two results is scaled by cfRadian below, so they are used as
		// degrees.
		float fPos = MatchUtility.Vector2Angle( new Vector2( 0, 0), new Vector2( playerPos.x, playerPos.z));
		float fBallPos = MatchUtility.Vector2Angle( new Vector2( 0, 0), new Vector2( v3BallPos.x, v3BallPos.z));

		float fAngle = Mathf.Abs( fPos - fBallPos);
		float fDest = Vector2.Distance( Vector2.zero, new Vector2( playerPos.x, playerPos.z));
		// Abs keeps fMinZ non-negative, so a player more than 90 degrees off the ball's heading
		// still maps to a point ahead of the start along that heading.
		float fMinZ = Mathf.Abs( fDest * Mathf.Cos( fAngle * cfRadian));

		Vector3 v3Return = new Vector3( 0f, 0f, fMinZ);
		// The local offset along +Z is turned by the ball's rotation and then moved to its start
		// position, giving a world position.
		v3Return = ball.GetRotation() * v3Return + ball.GetStartPos();

		fTime = ball.GetZPosTime( fMinZ);

		return v3Return;
	}

	/// <summary>
	/// Uses the same projection as GetNearestPosition2 but against impact segment index, with no
	/// live-time shortcut. The result is only rotated, not offset by a start position, so it is
	/// relative rather than a world point.
	/// </summary>
	public static Vector3 GetNearestPosition( BallPhysics ball, int index, Vector3 playerPos, out float fballTime)
	{
		Vector3 v3Pos = ball.GetImpactPosition( index);

		float fPos = MatchUtility.Vector2Angle( new Vector2( 0, 0), new Vector2( playerPos.x, playerPos.z));
		float fBallPos = MatchUtility.Vector2Angle( new Vector2( 0, 0), new Vector2( v3Pos.x, v3Pos.z));

		float fAngle = Mathf.Abs( fPos - fBallPos);
		float fDest = Vector2.Distance( Vector2.zero, new Vector2( playerPos.x, playerPos.z));
		float fMinZ = Mathf.Abs( fDest * Mathf.Cos( fAngle * cfRadian));

		Vector3 v3Return = new Vector3( 0f, 0f, fMinZ);
		// The time lookup uses the local Z distance, so it is done before the vector is rotated.
		fballTime = ball.GetZPosTime( index, fMinZ);
		v3Return = ball.GetRotation() * v3Return;

		return v3Return;
	}

	/// <summary>
	/// Projects the ball's XY point onto the line from BatStart toward BatEnd. The length along the
	/// line is the distance from BatStart times the cosine of the angle between the two directions;
	/// for example, 0.5 away at 60 degrees gives 0.25. Abs folds points behind BatStart forward.
	/// Dir keeps the Z part of the bat line. If both bat points match, Unity's Normalize yields
	/// zero and BatStart is returned.
	/// </summary>
	public static Vector3 GetMeetPos( Vector3 BatStart, Vector3 BatEnd,Vector3 Ball) // 배터박스 시작,끝 점 , 투구 최종 위치 -> 최근접 위치
	{
		float fInPutAngle = MatchUtility.Vector2Angle( new Vector2( BatStart.x, BatStart.y), new Vector2( Ball.x, Ball.y));
		float fBatAngle = MatchUtility.Vector2Angle( new Vector2( BatStart.x, BatStart.y), new Vector2( BatEnd.x, BatEnd.y));
		float fAngle = Mathf.Abs( fInPutAngle - fBatAngle);
		float fdist = Vector2.Distance( new Vector2( BatStart.x, BatStart.y), new Vector2( Ball.x, Ball.y));
		float fLength = Mathf.Abs( fdist * Mathf.Cos( fAngle * cfRadian));
		Vector3 Dir = Vector3.Normalize( BatEnd- BatStart);
        Vector3 vec = Dir*fLength+BatStart;

        return vec ;
	}

	/// <summary>
	/// Layer names come from the enum member names, so each member must match a layer defined in
	/// the project. An unknown name makes NameToLayer return -1. C# masks a shift count to five
	/// bits, so that case sets bit 31.
	/// </summary>
	public static int MakeLayer( GameObjectLayer eGO1Layer)
	{
		int nLayer = 1 << LayerMask.NameToLayer( eGO1Layer.ToString());
		return nLayer;
	}
	
	/// <summary>
	/// Bits are ORed, so passing the same layer twice yields a single bit.
	/// </summary>
	public static int MakeLayer( GameObjectLayer eGO1Layer, GameObjectLayer eGO2Layer)
	{
		int nLayer1 = 1 << LayerMask.NameToLayer( eGO1Layer.ToString());
		int nLayer2 = 1 << LayerMask.NameToLayer( eGO2Layer.ToString());

		int nLayer = nLayer1 | nLayer2;
		return nLayer;
	}

	public static int MakeLayer( GameObjectLayer eGO1Layer, GameObjectLayer eGO2Layer, GameObjectLayer eGO3Layer)
	{
		int nLayer1 = 1 << LayerMask.NameToLayer( eGO1Layer.ToString());
		int nLayer2 = 1 << LayerMask.NameToLayer( eGO2Layer.ToString());
		int nLayer3 = 1 << LayerMask.NameToLayer( eGO3Layer.ToString());

		int nLayer = nLayer1 | nLayer2 | nLayer3;
		return nLayer;
	}

	/// <summary>
	/// Uses pos as both the heading reference and the point to move.
	/// </summary>
	public static Vector3 CalcAdjustXZPosition( Vector3 pos, float adjustX, float adjustZ)
	{
		return CalcAdjustXZPosition( pos, pos, adjustX, adjustZ);
	}
	
	/// <summary>
	/// Expresses the (adjustX, adjustZ) offset in a frame facing baseVector's XZ heading and adds
	/// it to pos; Y is left unchanged. For example, with baseVector along +X, the angle is -90 and
	/// an offset of (0, 1) becomes (1, 0, 0).
	/// </summary>
	public static Vector3 CalcAdjustXZPosition( Vector3 baseVector, Vector3 pos, float adjustX, float adjustZ)
	{
		Vector3 adjustPos = new Vector3( adjustX, 0f, adjustZ);
		float fBaseAngle = GetAngleXZ( new Vector3( 0f, 0f, 1f), baseVector);
		Vector3 rotPos = RotateVectorToAngle( adjustPos, fBaseAngle);
		
		return pos + rotPos;
	}

	/// <summary>
	/// Signed angle in degrees from the first to the second vector in the XZ plane. Acos gives the
	/// size in 0..180 and the 2D cross product gives the sign. For example, +Z to +X gives -90.
	/// </summary>
	public static float GetAngleXZ( Vector3 v3Pos1, Vector3 v3Pos2)
	{
		Vector2 v2Pos1 = new Vector2( v3Pos1.x, v3Pos1.z);
		Vector2 v2Pos2 = new Vector2( v3Pos2.x, v3Pos2.z);
		
		v2Pos1.Normalize();
		v2Pos2.Normalize();
		
		// Vector3.Dot receives the Vector2s through implicit conversion with z = 0. After
		// normalizing, the denominator is 1 for a nonzero first input. A zero-length input gives
		// 0/0, which is NaN.
		float c = Mathf.Acos( Vector3.Dot( v2Pos1, v2Pos2) / ( Vector2.Distance( v2Pos1, Vector2.zero) * Vector2.Distance( v2Pos1, Vector2.zero)));
		c *= cfRad2Angle;
		
		// A cross product of exactly zero takes the negative branch, so opposite vectors give
		// -180.
		float angle = ( v2Pos1.x * v2Pos2.y - v2Pos1.y * v2Pos2.x) > 0f? c : -c;
		
		// NaN, for example from a zero-length input, is reported as 0 degrees.
		if( float.IsNaN( angle))
		{
			angle = 0f;
		}
		
		return angle;
	}

	/// <summary>
	/// Same method as GetAngleXZ on the Y and Z components, with the cross product terms in the
	/// other order. For example, +Z to +Y gives +90.
	/// </summary>
	public static float GetAngleYZ( Vector3 v3Pos1, Vector3 v3Pos2)
	{
		Vector2 v2Pos1 = new Vector2( v3Pos1.y, v3Pos1.z);
		Vector2 v2Pos2 = new Vector2( v3Pos2.y, v3Pos2.z);
		
		v2Pos1.Normalize();
		v2Pos2.Normalize();
		
		float y = Mathf.Acos( Vector3.Dot( v2Pos1, v2Pos2) / ( Vector2.Distance( v2Pos1, Vector2.zero) * Vector2.Distance( v2Pos1, Vector2.zero)));
		y *= cfRad2Angle;
		
		float angle = ( v2Pos1.y * v2Pos2.x - v2Pos1.x * v2Pos2.y) > 0f? y : -y;
		
		if( float.IsNaN( angle))
		{
			angle = 0f;
		}
		
		return angle;
	}

	/// <summary>
	/// Heading in degrees from the first point to the second on the XZ plane, in -180..180. It is 0
	/// along +Z and 90 along +X, matching the input convention of AngleToXZNormal.
	/// </summary>
	public static float XZNormalAngle( Vector3 v3Pos1, Vector3 v3Pos2)
	{
		float angle = Mathf.Atan2( v3Pos2.x - v3Pos1.x, v3Pos2.z - v3Pos1.z);

		return angle * cfRad2Angle;
	}

	/// <summary>
	/// Unit XZ direction for a heading in degrees; for example, 90 gives (1, 0, 0), the same as
	/// Unity's yaw applied to forward.
	/// </summary>
	public static Vector3 AngleToXZNormal( float fAngle)
	{
		float x = Mathf.Sin( fAngle * cfRadian);
		float z = Mathf.Cos( fAngle * cfRadian);
		
		return new Vector3( x, 0f, z);
	}

	/// <summary>
	/// Standard 2D rotation of (x, z) by fAngle degrees. A positive angle turns +X toward +Z: (1,
	/// 0, 0) at 90 becomes (0, 0, 1), which is the opposite sense to Unity's yaw. Y is dropped.
	/// </summary>
	public static Vector3 RotateVectorToAngle( Vector3 vS, float fAngle)
	{
		float nCos = Mathf.Cos( ( fAngle * (float) Math.PI) / 180f);
		float nSin = Mathf.Sin( ( fAngle * (float) Math.PI) / 180f);

		float x = vS.x * nCos - vS.z * nSin;
		float z = vS.x * nSin + vS.z * nCos;

		return new Vector3( x, 0f, z);
	}

	/// <summary>
	/// Only the yaw Euler angles are compared; DeltaAngle takes the short way round, so 350 and 10
	/// give 20.
	/// </summary>
	public static float CalcDgreeDiff( Quaternion qStart, Quaternion qEnd)
	{
		float fStart = qStart.eulerAngles.y;
		float fEnd = qEnd.eulerAngles.y;

		return Mathf.Abs( Mathf.DeltaAngle( fStart, fEnd));
	}

	/// <summary>
	/// Returns a unit direction along one of the two yaw bisectors of the rotations. f1 and f2
	/// always lie 180 degrees apart, and bLeft picks f2. Swapping qStart and qEnd swaps f1 and f2,
	/// so argument order decides which side bLeft means.
	/// </summary>
	public static Vector3 CalcMidRotPosition( Quaternion qStart, Quaternion qEnd, bool bLeft)
	{
		float fStart = qStart.eulerAngles.y;
		float fEnd = qEnd.eulerAngles.y;

		// eulerAngles.y lies in 0..360, so this folds it into -180..180. The branches below rely
		// on that range.
		if( fStart > 180f)
		{
			fStart -= 360f;
		}

		if( fStart < -180f)
		{
			fStart += 360f;
		}

		if( fEnd > 180f)
		{
			fEnd -= 360f;
		}

		if( fEnd < -180f)
		{
			fEnd += 360f;
		}

		float f1 = 0f;
		float f2 = 0f;

		// Both negative. For example, start -30 and end -10 give f2 = -20 and f1 = 160.
		if( fStart < 0f && fStart >= -180f && fEnd < 0f && fEnd >= -180f)
		{
			if( fStart < fEnd)
			{
				f2 = ( fStart + fEnd) / 2f;
				f1 = f2 + 180f;
			}
			else
			{
				f1 = ( fStart + fEnd) / 2f;
				f2 = f1 + 180f;
			}
		}
		else if( fStart < 0f && fStart >= -180f && fEnd >= 0f && fEnd <= 180f)
		{
			float fMinRotate = 180f + fStart;
			float fMaxRotate = 180f - fEnd;
			float fRotate = ( fMinRotate + fMaxRotate) / 2f;

			if( fMaxRotate > fMinRotate)
			{
				f1 = fEnd + fRotate;
				f2 = f1 - 180f;
			}
			else
			{
				f1 = fStart - fRotate;
				f2 = f1 + 180f;
			}
		}
		else if( fStart >= 0f && fStart <= 180f && fEnd < 0f && fEnd >= -180f)
		{
			float fMaxRotate = 180f - fStart;
			float fMinRotate = 180f + fEnd;
			float fRotate = ( fMaxRotate + fMinRotate) / 2f;

			if( fMinRotate > fMaxRotate)
			{
				f2 = fEnd - fRotate;
				f1 = f2 + 180f;
			}
			else
			{
				f2 = fStart + fRotate;
				f1 = f2 - 180f;
			}
		}
		else if( fStart >= 0f && fStart <= 180f && fEnd >= 0f && fEnd <= 180f)
		{
			if( fStart < fEnd)
			{
				f2 = ( fStart + fEnd) / 2f;
				f1 = f2 - 180f;
			}
			else
			{
				f1 = ( fStart + fEnd) / 2f;
				f2 = f1 - 180f;
			}
		}

		float fResultAngle = 0f;

		if( bLeft)
		{
			fResultAngle = f2;
		}
		else
		{
			fResultAngle = f1;
		}

		Vector3 z = new Vector3( 0f, 0f, 1f);
		// Yaw applied to +Z gives (sin, 0, cos) of the angle; 60 gives about (0.866, 0, 0.5).
		Vector3 v3Return = Quaternion.Euler( 0f, fResultAngle, 0f) * z;

		return v3Return;
	}

	/// <summary>
	/// Solves startY + v*sin(angle)*t - 0.5*cfGravity_ThrowBall*t^2 = targetY for t and returns the
	/// later root. For example, v = 0 with a 1 m drop gives about 0.639 s. With no real root, when
	/// the target height is never reached, the NaN is returned as float.MaxValue.
	/// </summary>
	public static float CalcImpactTime( float fVel, float fDegree, float fStartY, float fTargetY)
	{
		float a = cfGravity_ThrowBall * 0.5f;
		float b = -( fVel * Mathf.Sin( fDegree * cfRadian));
		float c = fTargetY - fStartY;

		float sqrt = Mathf.Sqrt( ( b * b) - ( 4f * a * c));

		float timeA = ( -b + sqrt) / ( 2f * a);
        float timeB = ( -b - sqrt) / ( 2f * a);

		// With a > 0, timeA is never below timeB. A NaN makes this comparison false, so that case
		// reaches the else branch, where timeB is also NaN.
		if( timeA > timeB)
		{
			if( float.IsNaN( timeA))
			{
				return float.MaxValue;
			}

			return timeA;
		}
		else
		{
			if( float.IsNaN( timeB))
			{
				return float.MaxValue;
			}

			return timeB;
		}
	}

	/// <summary>
	/// Launch speed and angle that cover fDist horizontally in fTime and return to the start
	/// height. For example, 20 over 2 s gives a horizontal part of 10 and a vertical part of 4.905,
	/// so about 26.1 degrees and a speed of 11.14. fTime must be nonzero.
	/// </summary>
	public static void CalcDegreeAndVel_ByTime2( float fDist, float fTime, out float fVel, out float fDegree)
	{
		float fv0cos = fDist / fTime;
		float fv0sin = ( cfGravity_ThrowBall * fTime) / 2f;

		float fTheaRad = Mathf.Atan2( fv0sin, fv0cos);

		fDegree = fTheaRad * cfRad2Angle;
		fVel = fv0cos / Mathf.Cos( fTheaRad);
	}

	public static void CalcDegreeAndVel_ByTime( float fHeigthDiff, float fDist, float fTime, out float fVel, out float fDegree)
	{
		float fv0cos = fDist / fTime;
		// fDist / fv0cos equals fTime, so the vertical part is 0.5*g*t plus the height gain per
		// second; for example, 4.905 + 0.5 for a gain of 1 over 2 s.
		float fv0sin = fDist / fv0cos * cfGravity_ThrowBall * 0.5f + fHeigthDiff / fTime;

		float fTheaRad = Mathf.Atan2( fv0sin, fv0cos);

		fDegree = fTheaRad * cfRad2Angle;
		fVel = fv0cos / Mathf.Cos( fTheaRad);
	}

	/// <summary>
	/// Same solution with full cfGravity. The speed is then passed through RevertForce and
	/// multiplied by cfBallMass, so a speed of 10 comes back as about 85.6.
	/// </summary>
	public static void CalcDegreeAndVel_ByTime_HitBall( float fHeigthDiff, float fDist, float fTime, out float fVel, out float fDegree)
	{
		float fv0cos = fDist / fTime;
		float fv0sin = fDist / fv0cos * cfGravity * 0.5f + fHeigthDiff / fTime;

		float fTheaRad = Mathf.Atan2( fv0sin, fv0cos);

		fDegree = fTheaRad * cfRad2Angle;
		fVel = fv0cos / Mathf.Cos( fTheaRad);

		fVel = RevertForce( fVel) * cfBallMass;
	}
	
	/// <summary>
	/// Piecewise ratio over three half-open speed bands from the table. Band 1 lerps POINT1 to
	/// POINT2 ratio, band 2 is flat at POINT2 ratio, and band 3 lerps POINT2 to POINT3 ratio. A
	/// speed outside every band returns 0. The checks are separate ifs, so if bands overlap, the
	/// later one wins. For example, band 1 from 100 to 140 with ratios 0.5 and 1 maps 120 to 0.75.
	/// </summary>
	public static float CalculateHitBallSliceTimeRate( float hitForce)
	{
		float fTimeAdjustRatio = 0;
		
		if( hitForce >= SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT1_MIN_SPEED) && hitForce < SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT1_MAX_SPEED))//1구간
		{
			float fLerpValue = ( hitForce - SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT1_MIN_SPEED)) / ( SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT1_MAX_SPEED) - SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT1_MIN_SPEED));
			fTimeAdjustRatio = Mathf.Lerp( SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT1_RATIO), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT2_RATIO), fLerpValue);

			Debug.LogFormat("1구간 타구 속도가 {0}이기 때문에 변곡점 1에 속한다.", hitForce);
			Debug.LogFormat("타구 속도에 의한 변곡점 값은 {0}이다. (속도{1} (속도 비율은 {2}), 최저 속도 : {3} ({4}) 최대 속도 : {5} ({6})", fTimeAdjustRatio, hitForce, fLerpValue, SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT1_MIN_SPEED), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT1_RATIO), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT1_MAX_SPEED), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT2_RATIO));
		}

		if( hitForce >= SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT2_MIN_SPEED) && hitForce < SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT2_MAX_SPEED))//2구간
		{
			fTimeAdjustRatio = SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT2_RATIO);

			Debug.LogFormat("타구 속도가 {0}이기 때문에 변곡점 2구간에 속한다. 기준 변곡점값은 {1} 이다.", hitForce, fTimeAdjustRatio);
		}

		if( hitForce >= SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT3_MIN_SPEED) && hitForce < SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT3_MAX_SPEED))//3구간
		{
			float fLerpValue = ( hitForce - SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT3_MIN_SPEED)) / ( SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT3_MAX_SPEED) - SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT3_MIN_SPEED));
			fTimeAdjustRatio = Mathf.Lerp( SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT2_RATIO), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT3_RATIO), fLerpValue);

			Debug.LogFormat("타구 속도가 {0}이기 때문에 변곡점 3에 속한다.", hitForce);
			Debug.LogFormat("3구간 타구 속도에 의한 변곡점 값은 {0}이다. (속도{1} (속도 비율은 {2}), 최저 속도 : {3} ({4}) 최대 속도 : {5} ({6})", fTimeAdjustRatio, hitForce, fLerpValue, SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT3_MIN_SPEED), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT2_RATIO), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT3_MAX_SPEED), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_ANGLE_POINT3_RATIO));
		}

		return fTimeAdjustRatio;
		
	}
	
	/// <summary>
	/// Multiplies the table's base slice angle by three lerped factors: vertical angle, hit speed
	/// and horizontal angle. Each factor is interpolated from a base point toward a far point.
	/// Mathf.Lerp clamps its fraction to 0..1, so inputs past a far point use that point's ratio.
	/// </summary>
	public static float CalculateHitBallSliceValue( float LHValue, float LRValue, float hitForce, bool bLeftBatter)
	{
		//hitForce 배팅자가 친 타구의 속도 
		float fatorLH = 0; 
		float fatorHitSpeedRate = 0;
		float fatorLR = 0;
		
		// A value exactly at the base falls to the else branch with a fraction of 1, which still
		// gives BASE_RATIO. The factor is therefore continuous at the base.
		if( LHValue > SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LH_ANGLE_BASE))
		{
			float fLerpRatio = ( LHValue - SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LH_ANGLE_BASE)) / ( SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LH_ANGLE_MAX) - SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LH_ANGLE_BASE));
			fatorLH = Mathf.Lerp( SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LH_ANGLE_BASE_RATIO), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LH_ANGLE_MAX_RATIO), fLerpRatio);

			Debug.LogFormat("슬라이스 계산 1 / 상하 각도가 기준각보다 크다.");
			Debug.LogFormat("상하 각에 의한 비율값은 {0}이다. (각도{1} (각도 비율은 {2}), 기준각 : {3} ({4}) 최대각 : {5} ({6})", fatorLH, LHValue, fLerpRatio, SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LH_ANGLE_BASE), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LH_ANGLE_BASE_RATIO), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LH_ANGLE_MAX), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LH_ANGLE_MAX_RATIO));
		}
		else
		{
			float fLerpRatio = ( LHValue - SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LH_ANGLE_MIN)) / ( SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LH_ANGLE_BASE) - SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LH_ANGLE_MIN));
			fatorLH = Mathf.Lerp( SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LH_ANGLE_MIN_RATIO), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LH_ANGLE_BASE_RATIO), fLerpRatio);

			Debug.LogFormat("슬라이스 계산 1 / 상하 각도가 기준각보다 작다.");
			Debug.LogFormat("상하 각에 의한 비율값은 {0}이다. (각도{1} (각도 비율은 {2}), 기준각 : {3} ({4}) 최소각 : {5} ({6})", fatorLH, LHValue, fLerpRatio, SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LH_ANGLE_BASE), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LH_ANGLE_BASE_RATIO), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LH_ANGLE_MIN), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LH_ANGLE_MIN_RATIO));
		}
		
		// Same split around BATTING_SPEED_BASE. For example, base 100, max 150, with ratios 1 and
		// 1.5, maps a speed of 125 to 1.25.
		if( hitForce > SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_SPEED_BASE))//기준 속도보다 큰 속도
		{
			float fLerpRatio = ( hitForce - SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_SPEED_BASE)) / ( SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_SPEED_MAX) - SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_SPEED_BASE));
			fatorHitSpeedRate = Mathf.Lerp( SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_SPEED_BASE_RATIO), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_SPEED_MAX_RATIO), fLerpRatio);

			Debug.LogFormat("슬라이스 계산 2 / 타구 속도가 기준 속도보다 빠르다.");
			Debug.LogFormat("타구 속도에 의한 비율값은 {0}이다. (속도{1} (속도 비율은 {2}), 기준 속도 : {3} ({4}) 최대 속도 : {5} ({6})", fatorHitSpeedRate, hitForce, fLerpRatio, SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_SPEED_BASE), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_SPEED_BASE_RATIO), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_SPEED_MAX), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_SPEED_MAX_RATIO));
		}
		else//기준 속도보다 느린 속도
		{
			float fLerpRatio = ( hitForce - SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_SPEED_MIN)) / ( SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_SPEED_BASE) - SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_SPEED_MIN));
			fatorHitSpeedRate = Mathf.Lerp( SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_SPEED_MIN_RATIO), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_SPEED_BASE_RATIO), fLerpRatio);

			Debug.LogFormat("슬라이스 계산 2 / 타구 속도가 기준 속도보다 느리다.");
			Debug.LogFormat("타구 속도에 의한 비율값은 {0}이다. (속도{1} (속도 비율은 {2}), 기준 속도 : {3} ({4}) 최소 속도 : {5} ({6})", fatorHitSpeedRate, hitForce, fLerpRatio, SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_SPEED_BASE), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_SPEED_BASE_RATIO), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_SPEED_MIN), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_SPEED_MIN_RATIO));
		}
		
		// The push and pull angles from the table are negated for a left-handed batter, mirroring
		// the far points across zero.
		float fAngleB = SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_PUSH_ANGLE) * ( bLeftBatter? -1 : 1);
		float fAngleC = SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_PULL_ANGLE) * ( bLeftBatter? -1 : 1);

		//좌우 각 계산
		if( bLeftBatter) //왼쪽 타자라면
		{
			// For a left-handed batter, values above the base are interpolated toward fAngleC with
			// the pull ratio. For a right-handed batter, the test below is reversed. A fraction
			// that comes out negative clamps to BASE_RATIO.
			if( LRValue > SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LR_ANGLE_BASE))//왼쪽 타자의 좌우 각도가 중심각도보다 크다. 당겨치기
			{
				float fLerpRatio = ( LRValue - SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LR_ANGLE_BASE)) / ( fAngleC - SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LR_ANGLE_BASE));
				fatorLR = Mathf.Lerp( SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LR_ANGLE_BASE_RATIO), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_PULL_ANGLE_RATIO), fLerpRatio);

				Debug.LogFormat("슬라이스 계산 3 / 좌타 당겨치기 각도다.");
				Debug.LogFormat("당겨치기 각도 의한 비율값은 {0}이다. (타구 각도{1} (각도 비율은 {2}), 기준 각도 : {3} ({4}) 최대 각도 : {5} ({6})", fatorLR, LRValue, fLerpRatio, SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LR_ANGLE_BASE), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LR_ANGLE_BASE_RATIO), fAngleC, SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_PULL_ANGLE_RATIO));
			}
			else//왼쪽 타자의 좌우 각도가 중심각도보다 작다. 밀어치기
			{
				float fLerpRatio = ( LRValue - SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LR_ANGLE_BASE)) / ( fAngleB - SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LR_ANGLE_BASE));
				fatorLR = Mathf.Lerp( SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LR_ANGLE_BASE_RATIO), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_PUSH_ANGLE_RATIO), fLerpRatio);

				Debug.LogFormat("슬라이스 계산 3 / 좌타 밀어치기 각도다.");
				Debug.LogFormat("밀어치기 각도 의한 비율값은 {0}이다. (타구 각도{1} (각도 비율은 {2}), 기준 각도 : {3} ({4}) 최대 각도 : {5} ({6})", fatorLR, LRValue, fLerpRatio, SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LR_ANGLE_BASE), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LR_ANGLE_BASE_RATIO), fAngleB, SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_PUSH_ANGLE_RATIO));
			}
			
		}
		else//오른쪽 타자라면
		{
			// Right-handed batter: values below the base go toward fAngleC, and all others go
			// toward fAngleB.
			if( LRValue < SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LR_ANGLE_BASE))//오른쪽 타자의 좌우 각도가 중심각도보다 작다. 당겨치기
			{
				float fLerpRatio = ( LRValue - SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LR_ANGLE_BASE)) / ( fAngleC - SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LR_ANGLE_BASE));
				fatorLR = Mathf.Lerp( SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LR_ANGLE_BASE_RATIO), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_PULL_ANGLE_RATIO), fLerpRatio);

				Debug.LogFormat("슬라이스 계산 3 / 우타 당겨치기 각도다.");
				Debug.LogFormat("당겨치기 각도 의한 비율값은 {0}이다. (타구 각도{1} (각도 비율은 {2}), 기준 각도 : {3} ({4}) 최대 각도 : {5} ({6})", fatorLR, LRValue, fLerpRatio, SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LR_ANGLE_BASE), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LR_ANGLE_BASE_RATIO), fAngleC, SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_PULL_ANGLE_RATIO));
			}
			else//오른쪽 타자의 좌우 각도가 중심각도보다 크다. 밀어치기
			{
				float fLerpRatio = ( LRValue - SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LR_ANGLE_BASE)) / ( fAngleB - SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LR_ANGLE_BASE));
				fatorLR = Mathf.Lerp( SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LR_ANGLE_BASE_RATIO), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_PUSH_ANGLE_RATIO), fLerpRatio);

				Debug.LogFormat("슬라이스 계산 3 / 우타 밀어치기 각도다.");
				Debug.LogFormat("밀어치기 각도 의한 비율값은 {0}이다. (타구 각도{1} (각도 비율은 {2}), 기준 각도 : {3} ({4}) 최대 각도 : {5} ({6})", fatorLR, LRValue, fLerpRatio, SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LR_ANGLE_BASE), SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_LR_ANGLE_BASE_RATIO), fAngleB, SliceBattedBallTBL.GetData( SliceBattedBallData.BATTING_PUSH_ANGLE_RATIO));
			}
		}
		
		// For example, a base angle of 10 with factors 1.2, 0.8 and 1.5 gives 14.4. A zero factor,
		// such as a 0 from an out-of-band ratio, makes the result 0.
		float fResultValue = SliceBattedBallTBL.GetData( SliceBattedBallData.SLICE_BALL_BASE_ANGLE) * fatorLH * fatorHitSpeedRate * fatorLR;

		Debug.LogFormat("최종 타구 슬라스 각도값은 {0}이다. 기준 각도 : {1} * 상하각에 의한 비율 : {2} * 타구 속도에 의한 비율 : {3}*  좌우각에 의한 비율 : {4}", fResultValue, SliceBattedBallTBL.GetData( SliceBattedBallData.SLICE_BALL_BASE_ANGLE), fatorLH, fatorHitSpeedRate, fatorLR);
		
		return fResultValue;
	}
}
