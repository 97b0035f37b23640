/*
 * A MonoBehaviour inventory page: GetPageSize returns 0 and the three ItemSlotUI list getters
 * (all, active, unactive children) return null, so callers must check for null.
 */
using System.Collections.Generic;
using UnityEngine;

public class InventoryPage : MonoBehaviour
 {
     private void Start() {}

     public int GetPageSize()
     {
         return 0;
     }

     public void SetSizeHolder(int item)
     {
         
     }
     
     public List<ItemSlotUI> GetListItemChild()
     {
         return null;
     }

     public List<ItemSlotUI> GetListItemChildActive()
     {
         return null;
     }
     public List<ItemSlotUI> GetListItemChildUnActive()
     {
         return null;
     }
 }
