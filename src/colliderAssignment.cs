/*
 * Serializable data pairing a GameObject with a scale and a center point.
 */
using System;
using UnityEngine;

[Serializable]
public class colliderAssignment
{
    public GameObject GO;

    public Vector3 scale;

    public Vector3 centerPoint;

    public colliderAssignment()
    {
    }
}
