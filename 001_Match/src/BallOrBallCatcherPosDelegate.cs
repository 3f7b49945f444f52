/*
 * Declares a parameterless callback that returns a Vector3 position.
 */
using UnityEngine;

public delegate Vector3 BallOrBallCatcherPosDelegate();
