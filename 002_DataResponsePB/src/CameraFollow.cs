using UnityEngine;

/// <summary>
/// The map camera; GameManager and MapManager hold it and read its transform (parallax, distance
/// checks).
/// </summary>
public class CameraFollow : MonoBehaviour
{
}
