using UnityEngine;

/// <summary>
/// A live enemy in the map, the counterpart of Player and Pet; EnemyManager pools and holds them.
/// </summary>
public class Enemy : MonoBehaviour
{
}
