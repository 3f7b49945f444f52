/*
 * Declares four flow directions and two flow types for the Unit namespace.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Unit
{
    public enum FlowDir
    {
        Up = 0,
        Down,
        Left,
        Right,
    }

    public enum FlowType
    {
        EndOfText = 0,
        EndOfMask
    }
}
