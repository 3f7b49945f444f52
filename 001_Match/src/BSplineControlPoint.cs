/*
 * Marks one point of a BSpline in the scene and draws it as a small sphere gizmo. GetPosition
 * returns the position cached at Start or at the last gizmo draw, not the live transform position.
 */
using UnityEngine;

/// <summary>
/// BSpline control point script..
/// </summary>

public class BSplineControlPoint : MonoBehaviour {

    [HideInInspector]
    public Vector3 cachedPosition;
    public Color gizmoColor = Color.red;

    void Start()
    {
        // First.. Caching transform position..
        cachedPosition = this.transform.position;
    }

    public void SetSplineColor( Color color )
    {
        gizmoColor = color;
    }

    void OnDrawGizmos()
    {
        // Normal mode ..
        cachedPosition = this.transform.position;

        Gizmos.color = this.gizmoColor;
        Gizmos.DrawSphere(cachedPosition, 0.05f);
    }
    public Vector3 GetPosition()
    {
        return cachedPosition;
    }
}
