/*
 * A popup tab for two packs. Each pack has a pair of buy buttons, price labels, a collected
 * marker, timer text and objects, an array of item slots and per-slot collected markers. The
 * HoanTraJson record below stores an id, money and gem amounts, and a listGiftByDay array.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TabNapHoanTra : PopupBase
{
    /// <summary>
    /// Has no initializer, so it holds null until something assigns it.
    /// </summary>
    private List<HoanTraJson> hoanTraJsons;

    [SerializeField]
    private Button btnbuy1;
    [SerializeField]
    private Button btnbuy11;
    [SerializeField]
    private Button btnbuy2;
    [SerializeField]
    private Button btnbuy21;

    [SerializeField]
    private GameObject colected1;
    [SerializeField]
    private GameObject colected2;
    [SerializeField]
    private GameObject timeObj1;
    [SerializeField]
    private GameObject timeObj2;
    [SerializeField]
    private GameObject defaultTimeObj1;
    [SerializeField]
    private GameObject defautTimeObj2;

    [SerializeField]
    private TextMeshProUGUI txtTime1;
    [SerializeField]
    private TextMeshProUGUI txtTime2;
    [SerializeField]
    private TextMeshProUGUI price1;
    [SerializeField]
    private TextMeshProUGUI price2;
    [SerializeField]
    private TextMeshProUGUI price11;
    [SerializeField]
    private TextMeshProUGUI price21;

    /// <summary>
    /// Slots for the first pack; itemSlotUIPack2 and ObjCollecctedPack2 follow the same layout for
    /// the second pack.
    /// </summary>
    [SerializeField]
    private ItemSlotUI[] itemSlotUIPack1;
    [SerializeField]
    private ItemSlotUI[] itemSlotUIPack2;

    [SerializeField]
    private GameObject[] ObjCollecctedPack1;
    [SerializeField]
    private GameObject[] ObjCollecctedPack2;

    public override void Init(UiManager _uiManager)
    {
    }

    public override void Show()
    {
    }

    public void UpdateInfoHoangTra(DataResponsePB.PBIntInt pBIntInt)
    {
    }

    /// <summary>
    /// A call that passes only an id gets type 1.
    /// </summary>
    private void Onclick_Buy(int id, int type = 1)
    {
    }

    public override void Close()
    {
    }

    public override void Dispose()
    {
    }
}

public class HoanTraJson
{
    public int id;
    public int money;
    public int gem;
    public listGiftByDay[] listGiftByDay;
}
