/*
 * Serializable record of one tick number with a 2D position and velocity, so Unity can serialize
 * it.
 */
using System;
using UnityEngine;

[Serializable]
public class TickData
{
    public long Tick;

    public Vector2 Position;

    public Vector2 Velocity;
}
