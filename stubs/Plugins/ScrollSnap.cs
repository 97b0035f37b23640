// Stands in for the ScrollSnap component of the Unity UI extensions (a ScrollRect that snaps to its
// pages). Only what the game reads: the enabled state (from Behaviour) and the manual offset.
using UnityEngine;

public class ScrollSnap : MonoBehaviour
{
    /// <summary>
    /// Extra offset added to the snap position.
    /// </summary>
    public Vector2 manualOffSet;
}
