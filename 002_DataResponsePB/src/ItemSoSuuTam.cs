/*
 * Holds the ids of one collection slot: Init copies the item's id into both fields, or -1 when
 * data is null, and Dispose sets both back to -1.
 */
using UnityEngine;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using TMPro;
using Spine.Unity;
using UnityEngine.UI;

public class ItemSoSuuTam : MonoBehaviour
{
    /// <summary>
    /// -1 marks an empty slot; otherwise equal to idInfoItem after Init.
    /// </summary>
    public long IdItem;
    public long idInfoItem;

    [SerializeField] private Image BgItem;          
    [SerializeField] private Image BgItemSub; 

    [SerializeField] private Image IconItem;          
    [SerializeField] private Image BigIconItem;          
    [SerializeField] private TMP_Text Number;  

    [SerializeField] private SkeletonGraphic bgSpine;          
    [SerializeField] private Button thisBtn;   
           
    public void Init(ItemInfo data)
    {
        // An id the item table lacks gives no entry: the slot shows no item.
        idInfoItem = data != null ? data.id : -1;
        IdItem = idInfoItem;
    }
    public void Dispose()
    {
        IdItem = -1;
        idInfoItem = -1;
    }
}
