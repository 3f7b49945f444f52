using UnityEngine;

/// <summary>
/// Turns a defender toward a point while he moves.
/// </summary>
public delegate void LookAtDelegate(Vector3 target);
