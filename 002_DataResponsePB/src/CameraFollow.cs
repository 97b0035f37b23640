using UnityEngine;

/// <summary>
/// The map camera; GameManager and MapManager hold it and read its transform (parallax, distance
/// checks).
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public static CameraFollow Instance { get; private set; }

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>Sets the map camera's orthographic size.</summary>
    public void SetZoom(float size)
    {
        Camera cam = GetComponent<Camera>();
        if (cam != null)
        {
            cam.orthographicSize = size;
        }
    }
}
