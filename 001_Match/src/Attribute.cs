/*
 * Component pairing a MeshAttribute reference with an integer target ID.
 */
using UnityEngine;
using System;

public class Attribute : MonoBehaviour
{
    public MeshAttribute m_MeshAttrib;
    public int targetID;
}
