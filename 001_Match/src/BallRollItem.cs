/*
 * One roll of the ball on the ground after its last bounce: from a start point at a start time it rolls straight
 * along its rotation with a starting speed and a constant deceleration, until it stops or meets a stadium collider
 * (raycast; the collider's Attribute gives the surface). Times given to Calc* are local to the roll.
 */
using UnityEngine;

public class BallRollItem
{
	public bool AfterFence;					//!< this roll starts past the fence

	private float m_fMass;
	private float m_fLRDegree;
	private Quaternion m_QRotate = Quaternion.identity;
	private Vector3 m_v3StartPos = Vector3.zero;
	private float m_fStartTime;
	private float m_fAccel = -1f;			//!< deceleration (negative)
	private float m_fAccelLimit = -1f;		//!< the deceleration is at most this strong (negative)
	private float m_fForce;					//!< starting speed

	private bool m_bUsed;
	private float m_fImpactTime;			//!< roll duration
	private Vector3 m_v3ImpactPos;
	private float m_fImpactForce;			//!< speed at the end
	private float m_fImpactLRDegree;
	private bool m_bCollision;
	private MeshAttribute m_ImpactAttr = MeshAttribute.NN_Normal;

	public void Initialize()
	{
		AfterFence = false;
		m_fMass = 0f;
		m_fLRDegree = 0f;
		m_QRotate = Quaternion.identity;
		m_v3StartPos = Vector3.zero;
		m_fStartTime = 0f;
		m_fAccel = -1f;
		m_fAccelLimit = -1f;
		m_fForce = 0f;

		m_bUsed = false;
		m_fImpactTime = 0f;
		m_v3ImpactPos = Vector3.zero;
		m_fImpactForce = 0f;
		m_fImpactLRDegree = 0f;
		m_bCollision = false;
		m_ImpactAttr = MeshAttribute.NN_Normal;
	}

	public void SetMass(float fMass) { m_fMass = fMass; }
	public void SetRotate(Quaternion qt) { m_QRotate = qt; }
	public void SetStartPos(Vector3 v3Pos) { m_v3StartPos = v3Pos; }
	public void SetStartTime(float fTime) { m_fStartTime = fTime; }
	public void SetLRDegree(float fDegree) { m_fLRDegree = fDegree; }

	/// <summary>Deceleration of the roll (both negative); the weaker of the two applies.</summary>
	public void SetAcceleration(float fAccel, float fAccelLimit)
	{
		m_fAccel = fAccel;
		m_fAccelLimit = fAccelLimit;
	}

	private float Decel
	{
		get
		{
			float a = Mathf.Max(m_fAccel, m_fAccelLimit);
			return a < -0.01f ? a : -0.01f;
		}
	}

	/// <summary>Rolls with the already converted force as starting speed; false when there is no speed left.</summary>
	public bool AddConvertForce(float fForce)
	{
		m_fForce = fForce;
		if (float.IsNaN(fForce) || fForce <= 0.01f)
			return false;

		float a = Decel;
		m_fImpactTime = -m_fForce / a;
		m_fImpactForce = 0f;
		m_bCollision = false;
		m_ImpactAttr = MeshAttribute.NN_Normal;
		m_fImpactLRDegree = m_fLRDegree;

		Vector3 dir = m_QRotate * Vector3.forward;
		float dist = CalcDist(m_fImpactTime);
		RaycastHit hit;
		if (dist > 0f && Physics.Raycast(m_v3StartPos, dir, out hit, dist, -1))
		{
			MeshAttribute attr = MeshAttribute.NN_Normal;
			if (hit.transform != null)
			{
				global::Attribute at = hit.transform.GetComponent<global::Attribute>();
				if (at != null)
					attr = at.m_MeshAttrib;
			}
			if (attr != MeshAttribute.HR_HomerunChecker)
			{
				m_fImpactTime = CalcZPosTime(Vector3.Distance(m_v3StartPos, hit.point));
				m_fImpactForce = m_fForce + a * m_fImpactTime;
				m_bCollision = true;
				m_ImpactAttr = attr;

				Vector3 n = hit.normal;
				n.y = 0f;
				Vector3 outDir = n.sqrMagnitude > 0f ? dir - 2f * Vector3.Dot(dir, n.normalized) * n.normalized : -dir;
				m_fImpactLRDegree = Mathf.Atan2(outDir.x, outDir.z) * PhysicsUtil.cfRad2Angle;
			}
		}

		m_v3ImpactPos = CalcPosition(m_fImpactTime);
		m_bUsed = true;
		return true;
	}

	private float CalcDist(float fTime)
	{
		fTime = Mathf.Clamp(fTime, 0f, m_fImpactTime);
		return m_fForce * fTime + 0.5f * Decel * fTime * fTime;
	}

	public Vector3 CalcPosition(float fTime)
	{
		return m_v3StartPos + m_QRotate * new Vector3(0f, 0f, CalcDist(fTime));
	}

	/// <summary>Local time at which the ball has rolled fZPos (end of the roll when it never does).</summary>
	public float CalcZPosTime(float fZPos)
	{
		if (fZPos <= 0f)
			return 0f;
		float a = Decel;
		float d = m_fForce * m_fForce + 2f * a * fZPos;
		if (d <= 0f)
			return m_fImpactTime;
		float t = (-m_fForce + Mathf.Sqrt(d)) / a;
		return Mathf.Min(t, m_fImpactTime);
	}

	public bool CheckMyTimeRange(float fTime)
	{
		return m_bUsed && fTime >= m_fStartTime && fTime < m_fStartTime + m_fImpactTime;
	}

	public bool GetUseItem() { return m_bUsed; }
	public float GetStartTime() { return m_fStartTime; }
	public Vector3 GetStartPos() { return m_v3StartPos; }
	public float GetImpactTime() { return m_fImpactTime; }
	public Vector3 GetImpactPos() { return m_v3ImpactPos; }
	public float GetImpactZPos() { return m_bUsed ? CalcDist(m_fImpactTime) : 0f; }
	public float GetImpactForce() { return m_fImpactForce; }
	public float GetImpactLRDegree() { return m_fImpactLRDegree; }
	public MeshAttribute GetImpactMeshAttribute() { return m_ImpactAttr; }
	public bool GetCollision() { return m_bCollision; }
	public float GetForce() { return m_fForce; }
}
