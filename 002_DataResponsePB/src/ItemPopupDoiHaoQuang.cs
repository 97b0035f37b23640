using System;
using Cysharp.Threading.Tasks;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// One row of the halo exchange list: slot 1 shows the target item with the owned fragment count,
/// slot 2 the fragment with the amount received.
/// </summary>
public class ItemPopupDoiHaoQuang : MonoBehaviour
{
    private int idManh;
    private int idVp;
    private string nameVP;
    [SerializeField] private ItemSlotUI itemSlotUI1;
    [SerializeField] private ItemSlotUI itemSlotUI2;
    [SerializeField] private Button btnTrade;

    [SerializeField] private TextMeshProUGUI txtName;

    void Start()
    {
        btnTrade.onClick.AddListener(this.Onclick_Trade);
    }
    /// <summary>
    /// valueManh is cast to int for display; counts above int.MaxValue would wrap.
    /// </summary>
    public void InitData(int _idManh, long valueManh, int _idVp, int slManhNhanDc)
    {
        this.idManh = _idManh;
        this.idVp = _idVp;
        this.itemSlotUI1.InitShowSmallInfo(idVp, (int)valueManh);
        this.itemSlotUI2.InitShowSmallInfo(_idManh, slManhNhanDc);
        this.txtName.text = ItemManager.GetItemInfo(_idVp).name;
    }
    private void Onclick_Trade()
    {
        // Types = 0 selects the halo conversion; ItemPopupDoiVp sends 1 for the same exchange.
        // The foreign web API's token, spinner and reply are gone: the request goes through the
        // game's own connection and the new money arrives with the inventory update.
        var obj = new
        {
            ItemSub = idManh,
            ItemSubType = idVp,
            Types = 0,
            AccountId = GameManager.Instance.GetMyId()
        };
        GameManager.Instance.ConvertSubItemToHalo(obj.ItemSub, obj.ItemSubType, obj.Types);
    }
}
