/*
 * Takes a list of ToTarget points and is told when one point finishes.
 */
using System.Collections.Generic;
using UnityEngine;

public interface IMovement
{
    void HandlePoints(List<ToTarget> points);
    void FinishOnePoint();
}
