/*
 * Holds two serializable 2D vectors, min and max, both starting at zero.
 */
using System;
using UnityEngine;

[Serializable]
public class CannonBoundary
{
    public Vector2 min;
    public Vector2 max;

    public CannonBoundary()
    {
        this.min = Vector2.zero;
        this.max = Vector2.zero;
    }
}
