/*
 * Renders one achievement row in an EnhancedScroller list, either from server data through
 * LoadDataSyvazaTuu or from local JSON through SetData. LoadDataSyvazaTuu stores the achievement
 * id, draws progress against the last milestone and fills the reward slots. The collect button
 * later sends that id to GameManager. The button only gets its listener when a UiManager was given
 * through SetData before Start runs.
 */
using System;
using System.Collections.Generic;
using DataResponsePB;
using Newtonsoft.Json.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using Image = UnityEngine.UI.Image;


public class ItemSyvazaTuu : EnhancedScrollerCellView{
   private UiManager uiManager;
   /// <summary>
   /// PhucLoi plays its IN/OUT triggers on each row.
   /// </summary>
   public Animator animator;

   [SerializeField]
   private Image icon;
   
   [SerializeField]
   private TextMeshProUGUI title;
   
   [SerializeField]
   private TextMeshProUGUI valueContent;
   
   [SerializeField]
   private Image fillImg;

   [SerializeField]
   private List<ItemSlotUI> slots;
   
   [SerializeField]
   private Button btnCollect;

   [SerializeField]
   private GameObject colectedObj;
   
   /// <summary>
   /// Achievement id from the last LoadDataSyvazaTuu call; the collect button sends it, so it stays
   /// 0 until server data is loaded.
   /// </summary>
   private int id;
   
   private SyvazaTuuItem_Json syvazaTuuItem_Json;
   
   [SerializeField]
   private GameObject objBarTT;

   private void Start(){
      // Only rows set up through SetData(UiManager, ...) before Start get a click handler; other
      // rows keep a button that does nothing.
      if (uiManager != null){
         btnCollect.onClick.AddListener(delegate {
            // Replaces any pending use-item action with an empty one of quantity 1 before the
            // achievement request is sent.
            GameManager.Instance.useItemActionPB = new UseItemActionPB();
            
            
            
            GameManager.Instance.useItemActionPB.selectedItems =  null;
            GameManager.Instance.useItemActionPB.quantity = 1;
            

            GameManager.Instance.CollectAchievementRequest(id);
         });
      }
   }

   public void LoadDataSyvazaTuu(SyvazaTuuPB syvazaTuuPB){
      // Null or empty milestone data leaves the row exactly as it was.
      if (syvazaTuuPB == null || syvazaTuuPB.milestonesPBs == null || syvazaTuuPB.milestonesPBs.Count == 0){
          return;
      }
      Debug.Log("LoadDataSyvazaTuu"+syvazaTuuPB.milestonesPBs[0]);

      id = syvazaTuuPB.id;
      int len_thanhtuu = syvazaTuuPB.milestonesPBs.Count;
      if (syvazaTuuPB != null && syvazaTuuPB.milestonesPBs != null && len_thanhtuu > 0){
          // The last milestone's value is the target: a current value of 3 against a last
          // milestone of 10 shows 3/10 and fills the bar to 0.3.
          int max = syvazaTuuPB.milestonesPBs[len_thanhtuu - 1].milestone;
          bool achieved = syvazaTuuPB.achieved;

          // A zero target is raised to 1 so the fill division below never divides by zero.
          if (max == 0){
              max = 1;
          }


            // Recolors the value text of the first ItemSlotUI found under this row, not of every
            // slot.
            ItemSlotUI slotUI = gameObject.GetComponentInChildren<ItemSlotUI>();
            TMP_Text valueContent = slotUI.itemValueContext;
            valueContent.color = new Color(1, 0, 0, 1);
            if (achieved)
            {
                colectedObj.SetActive(true);
                btnCollect.interactable = false;
            }
            else
            {
                colectedObj.SetActive(false);
                btnCollect.interactable = true;
            }
            this.title.text = syvazaTuuPB.title;
            this.valueContent.text = syvazaTuuPB.curValue.ToString() + "/" + max.ToString();
            fillImg.fillAmount = (float)syvazaTuuPB.curValue / (float)max;
            
            // Slot i shows the first gift of milestone i, stopping at whichever of slots or
            // milestones runs out first; a milestone with no gifts leaves its slot unchanged.
            for (int i = 0;i < slots.Count && i < len_thanhtuu;i++){
               ListGiftItemPB itemPB = syvazaTuuPB.milestonesPBs[i].itemListPB;

               if (itemPB.listGifts.Count < 1){
                  continue;
               }
               
                 slots[i].InitShowSmallInfo(itemPB.listGifts[0].infoId, itemPB.listGifts[0].Number);
                
            }
      }
   }
   
   public void SetData(UiManager _uiManager,SyvazaTuuItem_Json _syvazaTuuItem_Json){
      uiManager = _uiManager;
      SetData(_syvazaTuuItem_Json);
   }
   
   
      public void SetData(SyvazaTuuItem_Json _syvazaTuuItem_Json){
        this.syvazaTuuItem_Json = _syvazaTuuItem_Json;
        
            // Looks up title, value and fill by child position (6, 7, 5), so reordering this row's
            // children in the hierarchy breaks these lookups.
            TextMeshProUGUI title = gameObject.transform.GetChild(6).GetComponent<TextMeshProUGUI>();
            TextMeshProUGUI value = gameObject.transform.GetChild(7).GetComponent<TextMeshProUGUI>();
            Image fill = gameObject.transform.GetChild(5).GetComponent<Image>();
            ItemSlotUI slotUI = gameObject.GetComponentInChildren<ItemSlotUI>();
            TMP_Text valueContent = slotUI.itemValueContext;
            valueContent.color = new Color(1, 0, 0, 1);
            
            title.text = _syvazaTuuItem_Json.des;
            value.text = _syvazaTuuItem_Json.fill.ToString() + "/" + _syvazaTuuItem_Json.fill.ToString();

            fill.fillAmount = 1;

            // Slot 0 shows fill directly and the other slots show fill truncated to an int, all
            // with item id 110.
            int RatioCharm = (int)(_syvazaTuuItem_Json.fill *1f);
            for (int i = 0; i < slots.Count; i++){
                if (i == 0){
                    slots[i].InitShowSmallInfo(110,_syvazaTuuItem_Json.fill);
                   
                }
                else{
                            slots[i].InitShowSmallInfo(110,RatioCharm);
                }
            }
   }
   
}
