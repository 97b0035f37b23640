using UnityEngine;

/// <summary>
/// Equipment slot object of the gem tab's pool; the tab only needs its type to give pooled
/// objects back (TabGhepNgoc).
/// </summary>
public class EquipSlot : MonoBehaviour
{
}
