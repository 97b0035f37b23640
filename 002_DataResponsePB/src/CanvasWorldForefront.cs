using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The canvas in front of the world view. Popup roots registered with it (the boss-event popups)
/// are kept in its list.
/// </summary>
public class CanvasWorldForefront : MonoBehaviour
{
    private readonly List<GameObject> listBb = new List<GameObject>();

    public void AddToListBb(GameObject root)
    {
        if (!listBb.Contains(root))
        {
            listBb.Add(root);
        }
    }
}
