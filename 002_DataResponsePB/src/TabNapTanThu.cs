/*
 * A popup tab with a public float time, a text label, serialized lists of GoiSieuKmJson and
 * PackBuyItem, and a PackBuyItem prefab plus the Transform it goes under. UpdateGoiHoTro takes a
 * DataResponsePB.VipDataPB.
 */
using System.Collections.Generic;
using Spine.Unity;
using TMPro;
using UnityEngine;

public class TabNapTanThu : PopupBase
{
    public float time;

    [SerializeField]
    private TextMeshProUGUI txtTime;

    [SerializeField]
    private List<GoiSieuKmJson> goiHoTroNgayJsons;

    [SerializeField]
    private List<PackBuyItem> packBuyItems;

    [SerializeField]
    private PackBuyItem packbuyitemPrefabs;

    [SerializeField]
    private Transform ContenPack;

    public override void Init(UiManager _uiManager)
    {
    }

    /// <summary>
    /// Unity runs this at the fixed physics rate, independent of the rendered frame rate.
    /// </summary>
    private void FixedUpdate()
    {
    }

    public void SetupGif()
    {
    }

    public override void Show()
    {
    }

    public void UpdateGoiHoTro(DataResponsePB.VipDataPB vipData)
    {
    }

    public override void Close()
    {
    }

    public override void Dispose()
    {
    }
}
