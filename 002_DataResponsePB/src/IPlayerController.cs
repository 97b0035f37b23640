/*
 * A player mover contract. It exposes read-only movement state, six events covering grounding,
 * dashing, flying, jumping, falling and air jumps, and two velocity methods, each tagged with a
 * PlayerForce kind.
 */
using System;
using UnityEngine;

public interface IPlayerController
{
    event Action<bool, float> GroundedChanged;
    event Action<bool, Vector2, bool> DashingChanged;
    event Action<int> FlyChanged;
    event Action Jumped;
    event Action Falling;
    event Action AirJumped;

    MovementStats PlayerStats { get; }
    Vector2 Input { get; }
    Vector2 Speed { get; }
    Vector2 Velocity { get; }
    Vector2 GroundNormal { get; }
    int WallDirection { get; }
    bool Crouching { get; }
    bool IsFlying { get; }
    bool GrabbingLedge { get; }
    bool ClimbingLedge { get; }

    void ApplyVelocity(Vector2 vel, PlayerForce forceType);
    void SetVelocity(Vector2 vel, PlayerForce velocityType);
}
