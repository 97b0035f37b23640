using UnityEngine;

/// <summary>
/// Marks a map child that MapManager keeps when power saving strips the map's decorations.
/// </summary>
public class MainComponent : MonoBehaviour
{
}
