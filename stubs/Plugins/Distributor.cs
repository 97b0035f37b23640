// Stand-in for the UI layout plug-in component "Distributor" (spreads a container's children
// evenly along its width). Only the members the game calls.
using UnityEngine;

public class Distributor : MonoBehaviour
{
    /// <summary>
    /// Places the active children at equal steps across the container's width, left to right.
    /// </summary>
    public void Distribute()
    {
        RectTransform rect = transform as RectTransform;
        int count = transform.childCount;
        if (rect == null || count == 0) return;
        float width = rect.sizeDelta.x;
        float step = width / count;
        for (int i = 0; i < count; i++)
        {
            RectTransform child = transform.GetChild(i) as RectTransform;
            if (child == null) continue;
            child.anchoredPosition = new Vector2(-width / 2f + step * (i + 0.5f), child.anchoredPosition.y);
        }
    }
}
