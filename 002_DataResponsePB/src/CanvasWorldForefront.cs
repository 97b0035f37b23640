using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The canvas in front of the world view: the boss-event popups (BossTg, BossTgAdr, BossTgFide)
/// register their roots here so they are drawn above the world and the other popups.
/// </summary>
public partial class CanvasWorldForefront : MonoBehaviour
{
    private readonly List<GameObject> listBb = new List<GameObject>();

    public void AddToListBb(GameObject obj)
    {
        if (!listBb.Contains(obj))
        {
            listBb.Add(obj);
        }
        obj.transform.SetAsLastSibling();
    }
}
