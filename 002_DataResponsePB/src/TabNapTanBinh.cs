/*
 * A popup tab holding a public float time, a text label, serialized GoiSieuKmJson and PackBuyItem
 * lists, and a PackBuyItem prefab with its parent Transform. UpdateGoiHoTro accepts a
 * DataResponsePB.VipDataPB.
 */
using System.Collections.Generic;
using Spine.Unity;
using TMPro;
using UnityEngine;

public class TabNapTanBinh : PopupBase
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
    /// Unity calls this on the fixed physics timestep, not once per rendered frame.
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
