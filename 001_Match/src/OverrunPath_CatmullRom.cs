/*
 * Moves each goBase object to a base position at Start, with goBase[i] taking (Match.BaseType)i,
 * so the array must follow that enum's order. It also draws a red curve gizmo that starts at vP0,
 * bends toward vP1 and ends near vP2.
 */
using UnityEngine;

public class OverrunPath_CatmullRom : MonoBehaviour {

	public GameObject[] goBase;

	public Vector3 vP0;
	public Vector3 vP1;
	public Vector3 vP2;
	public Vector3 vP3;

	float fTime = 0.0f;

	public bool bPlay = false;

	void Start()
	{
		for (int i = 0; i < goBase.Length; i++)
		{
			goBase[i].transform.position = Match.MatchUtility.GetBasePos((Match.BaseType)i);
		}
	}

	public void OnDrawGizmos()
	{
		Gizmos.color = Color.red;

		Vector3 vS = vP0;
		Vector3 vPos = vP0;
		// 2차 베지에 
		for (float fX = 0.0f; fX < 1.0f; fX += 0.01f)
		{
			// At fX 0.5 this gives 0.25·vP0 + 0.5·vP1 + 0.25·vP2.
			vPos = (1 - fX) * (1 - fX) * vP0 + 2 * (1 - fX) * fX * vP1 + fX * fX * vP2;

			Gizmos.DrawLine(vS, vPos);

			vS = vPos;
		}
	}
}
