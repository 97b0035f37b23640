using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The event-items part of the bag, found by UiHanhTrang among its children: it marks its own slots
/// that are picked for a multi-drop.
/// </summary>
public class UiEventComponent : MonoBehaviour
{
    public void RefreshSelection()
    {
        UiHanhTrang bag = GetComponentInParent<UiHanhTrang>();
        List<long> selected = bag != null ? bag.selectedItemsToDrop : null;
        foreach (ItemSlotUI slot in GetComponentsInChildren<ItemSlotUI>(true))
        {
            bool isSelect = selected != null && slot.Data != null && selected.Contains(slot.Data.id);
            slot.SetState(isSelect, isMultiDropMode: bag != null && bag.isMultiDropMode);
        }
    }
}
