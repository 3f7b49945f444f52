/*
 * Declares a callback receiving a GameObject and a player Transform.
 */
using UnityEngine;

public delegate void AttachBallDelegate(GameObject go, Transform playerTransform);
