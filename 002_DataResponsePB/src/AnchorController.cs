using UnityEngine;

/// <summary>
/// Set on a background layer of the map: MapManager's parallax moves the layer at 0.1 minus
/// Factor of the camera's movement.
/// </summary>
public class AnchorController : MonoBehaviour
{
    [SerializeField] private float _factor;

    public float Factor => _factor;
}
