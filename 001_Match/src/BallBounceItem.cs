/*
 * One flight of the ball between two impacts: launched from a start point at a start time with a speed (the
 * converted force) and two angles, it flies under gravity (hit balls 9.81, thrown balls cfGravity_ThrowBall) with
 * horizontal air drag, and ends where it first meets the ground or a stadium collider (raycast; the collider's
 * Attribute gives the surface). Times given to Calc…/Get…Time are local to the flight; Get…Start/EndTime are path times.
 */
using UnityEngine;

public class BallBounceItem
{
	public bool NEW_BOUND = true;			//!< newer bounce rule (set by the owner)
	public bool NEW_AIR_RESIST = false;		//!< horizontal speed decays by AirResistDecreasePer10ThousandSec
	public float AirResistDecreasePer10ThousandSec = PhysicsUtil.cfBallSpeedDecreaPer10ThousandSec;	//!< speed factor per 1/10000 s
	public bool AfterFence;					//!< this flight starts past the fence

	public Vector3 m_v3StartPos = Vector3.zero;	//!< launch point

	private const int ciRaySteps = 24;			//!< raycast steps along a flight

	private float m_fMass;
	private float m_fLHDegree;
	private float m_fLRDegree;
	private Quaternion m_QRotate = Quaternion.identity;
	private float m_fStartTime;
	private float m_fForce;						//!< launch speed
	private float m_fGravity = PhysicsUtil.cfGravity;
	private float m_fDrag;						//!< horizontal drag rate (1/s), 0 = none

	private bool m_bSlice;
	private float m_fSliceAngle;				//!< sideways turn (degrees) reached at impact
	private float m_fSlicePoint;				//!< share of the flight (0..1) before the slice starts

	private bool m_bUsed;
	private float m_fImpactTime;				//!< flight duration
	private Vector3 m_v3ImpactPos;
	private Vector3 m_v3ImpactIn;				//!< velocity just before the impact
	private Vector3 m_v3ImpactOut;				//!< velocity just after the impact
	private float m_fImpactLHDegree;
	private float m_fImpactLRDegree;
	private MeshAttribute m_ImpactAttr = MeshAttribute.Max;
	private bool m_bFenceCollision;

	private bool m_bOverFence;
	private float m_fOverFenceTime;
	private bool m_bOutFence;

	public bool IsUsed { get { return m_bUsed; } }	//!< AddForce computed this flight

	public void Initialize()
	{
		m_fMass = 0f;
		m_fLHDegree = 0f;
		m_fLRDegree = 0f;
		m_QRotate = Quaternion.identity;
		m_v3StartPos = Vector3.zero;
		m_fStartTime = 0f;
		m_fForce = 0f;
		m_fGravity = PhysicsUtil.cfGravity;
		m_fDrag = 0f;

		m_bSlice = false;
		m_fSliceAngle = 0f;
		m_fSlicePoint = 0f;

		m_bUsed = false;
		m_fImpactTime = 0f;
		m_v3ImpactPos = Vector3.zero;
		m_v3ImpactIn = Vector3.zero;
		m_v3ImpactOut = Vector3.zero;
		m_fImpactLHDegree = 0f;
		m_fImpactLRDegree = 0f;
		m_ImpactAttr = MeshAttribute.Max;
		m_bFenceCollision = false;

		m_bOverFence = false;
		m_fOverFenceTime = 0f;
		m_bOutFence = false;
	}

	public void SetMass(float fMass) { m_fMass = fMass; }
	public void SetLHDegree(float fDegree) { m_fLHDegree = fDegree; }
	public void SetLRDegree(float fDegree) { m_fLRDegree = fDegree; }
	public void SetRotate(Quaternion qt) { m_QRotate = qt; }
	public void SetStartPos(Vector3 v3Pos) { m_v3StartPos = v3Pos; }
	public void SetStartTime(float fTime) { m_fStartTime = fTime; }

	public void SetSlice(bool bSlice, float fSliceAngle, float fSlicePoint)
	{
		m_bSlice = bSlice;
		m_fSliceAngle = fSliceAngle;
		m_fSlicePoint = Mathf.Clamp01(fSlicePoint);
	}

	/// <summary>
	/// Computes the flight. fForce is the launch force (converted unless bConverted), a momentum for the first flight and a
	/// speed for the flights after an impact; index is the flight's place on the path. False when there is nothing to fly (no speed).
	/// </summary>
	public bool AddForce(float fForce, bool bConverted, bool bThrowBall, int index)
	{
		m_fForce = bConverted ? fForce : PhysicsUtil.ConvertForce(fForce);
		// the launch force is a momentum (a throw passes its speed × the ball's mass); later flights go on at the impact speed
		if (index == 0 && m_fMass > 0f)
			m_fForce /= m_fMass;
		if (float.IsNaN(m_fForce) || m_fForce <= 0f || float.IsNaN(m_v3StartPos.y))
			return false;

		m_fGravity = bThrowBall ? PhysicsUtil.cfGravity_ThrowBall : PhysicsUtil.cfGravity;
		m_fDrag = NEW_AIR_RESIST ? -(float)System.Math.Log(AirResistDecreasePer10ThousandSec) * 10000f : 0f;
		if (m_fDrag < 0f || float.IsNaN(m_fDrag))
			m_fDrag = 0f;

		// ground
		m_fImpactTime = CalcGroundTime(PhysicsUtil.cfBallImpactY);
		if (float.IsNaN(m_fImpactTime) || m_fImpactTime < 0f)
			return false;
		m_ImpactAttr = MeshAttribute.NN_Normal;
		Vector3 normal = Vector3.up;
		m_bFenceCollision = false;

		// stadium colliders along the way
		Vector3 prev = CalcPosition(0f);
		float prevTime = 0f;
		for (int i = 1; i <= ciRaySteps; ++i)
		{
			float t = m_fImpactTime * i / ciRaySteps;
			Vector3 cur = CalcPosition(t);
			Vector3 dir = cur - prev;
			float dist = dir.magnitude;
			RaycastHit hit;
			if (dist > 0f && Physics.Raycast(prev, dir / dist, out hit, dist, -1))
			{
				MeshAttribute attr = MeshAttribute.NN_Normal;
				if (hit.transform != null)
				{
					global::Attribute at = hit.transform.GetComponent<global::Attribute>();
					if (at != null)
						attr = at.m_MeshAttrib;
				}
				float hitTime = prevTime + (t - prevTime) * (Vector3.Distance(prev, hit.point) / dist);
				if (attr == MeshAttribute.HR_HomerunChecker)
				{
					if (!m_bOverFence)
					{
						m_bOverFence = true;
						m_fOverFenceTime = m_fStartTime + hitTime;
					}
				}
				else
				{
					m_fImpactTime = hitTime;
					m_ImpactAttr = attr;
					normal = hit.normal.sqrMagnitude > 0f ? hit.normal.normalized : Vector3.up;
					m_bFenceCollision = attr != MeshAttribute.NN_Normal && attr != MeshAttribute.MD_Mound;
					break;
				}
			}
			prev = cur;
			prevTime = t;
		}

		m_v3ImpactPos = CalcPosition(m_fImpactTime);
		m_v3ImpactIn = CalcVelocity(m_fImpactTime);
		m_v3ImpactOut = m_v3ImpactIn - 2f * Vector3.Dot(m_v3ImpactIn, normal) * normal;

		Vector3 flat = new Vector3(m_v3ImpactOut.x, 0f, m_v3ImpactOut.z);
		m_fImpactLHDegree = Mathf.Atan2(m_v3ImpactOut.y, flat.magnitude) * PhysicsUtil.cfRad2Angle;
		m_fImpactLRDegree = flat.sqrMagnitude > 0f ? Mathf.Atan2(flat.x, flat.z) * PhysicsUtil.cfRad2Angle : m_fLRDegree;

		m_bUsed = true;
		return true;
	}

	#region path
	/// <summary>Horizontal distance flown after fTime (local).</summary>
	private float CalcDist(float fTime)
	{
		float vh = m_fForce * Mathf.Cos(m_fLHDegree * PhysicsUtil.cfRadian);
		if (m_fDrag <= 0f)
			return vh * fTime;
		return vh * (1f - (float)System.Math.Exp(-m_fDrag * fTime)) / m_fDrag;
	}

	private float CalcHeight(float fTime)
	{
		float vv = m_fForce * Mathf.Sin(m_fLHDegree * PhysicsUtil.cfRadian);
		return m_v3StartPos.y + vv * fTime - 0.5f * m_fGravity * fTime * fTime;
	}

	/// <summary>Local time at which the ball comes down to fHeight (0 when it starts below it going down).</summary>
	private float CalcGroundTime(float fHeight)
	{
		float vv = m_fForce * Mathf.Sin(m_fLHDegree * PhysicsUtil.cfRadian);
		float a = 0.5f * m_fGravity;
		float c = fHeight - m_v3StartPos.y;
		float d = vv * vv - 4f * a * c;
		if (d < 0f)
			return float.NaN;
		float t = (vv + Mathf.Sqrt(d)) / (2f * a);
		return Mathf.Max(0f, t);
	}

	/// <summary>Sideways turn (degrees) of the slice at fTime.</summary>
	private float CalcSlice(float fTime)
	{
		if (!m_bSlice || m_fImpactTime <= 0f)
			return 0f;
		float rate = Mathf.Clamp01(fTime / m_fImpactTime);
		if (rate <= m_fSlicePoint)
			return 0f;
		float s = (rate - m_fSlicePoint) / Mathf.Max(0.0001f, 1f - m_fSlicePoint);
		return m_fSliceAngle * s * s;
	}

	public Vector3 CalcPosition(float fTime)
	{
		float dist = CalcDist(fTime);
		float side = dist * Mathf.Tan(CalcSlice(fTime) * PhysicsUtil.cfRadian) * 0.5f;
		Vector3 local = new Vector3(side, 0f, dist);
		Vector3 pos = m_QRotate * local + m_v3StartPos;
		pos.y = CalcHeight(fTime);
		return pos;
	}

	private Vector3 CalcVelocity(float fTime)
	{
		const float dt = 0.001f;
		float t0 = Mathf.Max(0f, fTime - dt);
		Vector3 v = (CalcPosition(fTime) - CalcPosition(t0)) / Mathf.Max(dt, fTime - t0);
		if (fTime - t0 <= 0f)
			v = (CalcPosition(dt) - CalcPosition(0f)) / dt;
		return v;
	}

	/// <summary>Speed of the ball at fTime (local).</summary>
	public float CalcForceAtTime(float fTime)
	{
		return CalcVelocity(Mathf.Clamp(fTime, 0f, m_fImpactTime)).magnitude;
	}

	/// <summary>Position where the ball comes down through fHeight; fTime gets its local time (impact when it never does).</summary>
	public Vector3 GetYPos(float fHeight, out float fTime)
	{
		fTime = CalcGroundTime(fHeight);
		if (float.IsNaN(fTime) || fTime > m_fImpactTime)
			fTime = m_fImpactTime;
		return CalcPosition(fTime);
	}

	/// <summary>Local time at which the ball has flown fZPos horizontally (impact time when it never does).</summary>
	public float GetZPosTime(float fZPos)
	{
		if (fZPos <= 0f)
			return 0f;
		float vh = m_fForce * Mathf.Cos(m_fLHDegree * PhysicsUtil.cfRadian);
		if (vh <= 0f)
			return m_fImpactTime;
		float t;
		if (m_fDrag <= 0f)
			t = fZPos / vh;
		else
		{
			float x = 1f - fZPos * m_fDrag / vh;
			t = x > 0f ? -(float)System.Math.Log(x) / m_fDrag : m_fImpactTime;
		}
		return Mathf.Min(t, m_fImpactTime);
	}

	/// <summary>
	/// Local time windows where the ball is not above fHeight: defensible = the first one (from the start),
	/// catchable = the last one (up to the impact). False when the flight has none.
	/// </summary>
	public bool GetCatchableRange(float fHeight, out float fDefensableStart, out float fDefensableEnd, out float fCatchableStart, out float fCatchableEnd)
	{
		fDefensableStart = fDefensableEnd = fCatchableStart = fCatchableEnd = 0f;
		if (!m_bUsed || m_fImpactTime <= 0f)
			return false;

		float vv = m_fForce * Mathf.Sin(m_fLHDegree * PhysicsUtil.cfRadian);
		float a = 0.5f * m_fGravity;
		float c = fHeight - m_v3StartPos.y;
		float d = vv * vv - 4f * a * c;
		if (d < 0f)
		{
			// never above fHeight
			fDefensableEnd = fCatchableEnd = m_fImpactTime;
			return true;
		}
		float tUp = (vv - Mathf.Sqrt(d)) / (2f * a);		// rises above fHeight
		float tDown = (vv + Mathf.Sqrt(d)) / (2f * a);	// comes back down through it
		bool bRise = tUp > 0f;
		bool bFall = tDown < m_fImpactTime;
		if (!bRise && !bFall)
			return false;	// above fHeight all the way

		if (bRise)
		{
			fDefensableStart = 0f;
			fDefensableEnd = Mathf.Min(tUp, m_fImpactTime);
		}
		if (bFall)
		{
			fCatchableStart = Mathf.Max(0f, tDown);
			fCatchableEnd = m_fImpactTime;
		}
		else
		{
			fCatchableStart = fDefensableStart;
			fCatchableEnd = fDefensableEnd;
		}
		if (!bRise)
		{
			fDefensableStart = fCatchableStart;
			fDefensableEnd = fCatchableEnd;
		}
		return true;
	}
	#endregion

	#region results
	public bool CheckMyTimeRange(float fTime)
	{
		return m_bUsed && fTime >= m_fStartTime && fTime < m_fStartTime + m_fImpactTime;
	}

	public bool GetUsedItem() { return m_bUsed; }
	public float GetStartTime() { return m_fStartTime; }
	public Vector3 GetStartPos() { return m_v3StartPos; }
	public float GetEndTime() { return m_fStartTime + m_fImpactTime; }
	public float GetImpactTime() { return m_fImpactTime; }
	public Vector3 GetImpactPos() { return m_v3ImpactPos; }
	public float GetImpactZPos() { return m_bUsed ? CalcDist(m_fImpactTime) : 0f; }
	public Vector3 GetImpactInVector() { return m_v3ImpactIn; }
	public Vector3 GetImpactOutVector() { return m_v3ImpactOut; }
	public float GetImpactLHDegree() { return m_fImpactLHDegree; }
	public float GetImpactLRDegree() { return m_fImpactLRDegree; }
	public MeshAttribute GetImapctMeshAttribute() { return m_ImpactAttr; }
	public bool GetFenceCollision() { return m_bFenceCollision; }
	public float GetForce() { return m_fForce; }

	/// <summary>Path time of the highest point of this flight.</summary>
	public float GetMaxTime()
	{
		float vv = m_fForce * Mathf.Sin(m_fLHDegree * PhysicsUtil.cfRadian);
		return m_fStartTime + Mathf.Clamp(vv / m_fGravity, 0f, m_fImpactTime);
	}

	public bool IsOverFence() { return m_bOverFence; }
	public void SetOverFence(bool bOver) { m_bOverFence = bOver; }
	public float GetOverFenceTime() { return m_fOverFenceTime; }
	public void SetHomeRunTime(float fTime) { m_fOverFenceTime = fTime; }

	public bool IsOutFence() { return m_bOutFence; }
	public void SetOutFence(bool bOut) { m_bOutFence = bOut; }
	#endregion
}
