/*
 * Gives a name plus a GOMoveState snapshot: tick, position and velocity.
 */
using UnityEngine;

public interface IMemento
{
    GOMoveState GetState();
    string GetName();
}
