using UnityEngine;

/// <summary>
/// The special wheel's slot: the containers its gifts are shown in.
/// </summary>
public class VongQuayItemUI : MonoBehaviour
{
    [SerializeField] public ItemSlotUI[] _containerItem;
}
