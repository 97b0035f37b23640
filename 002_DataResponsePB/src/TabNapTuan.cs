/*
 * A popup tab with a public float time, a text label, serialized goiNapTuanJsons and packBuyItems
 * lists, and a PackBuyItem prefab with its parent Transform. UpdateGoiNapTuan accepts a
 * DataResponsePB.PhucLoiDataPB.
 */
using System.Collections.Generic;
using Spine.Unity;
using TMPro;
using UnityEngine;

public class TabNapTuan : PopupBase
{
    public float time;

    [SerializeField]
    private TextMeshProUGUI txtTime;

    [SerializeField]
    private List<GoiSieuKmJson> goiNapTuanJsons;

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
    /// Unity calls this on its fixed timestep, which can run zero or several times per rendered
    /// frame.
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

    public void UpdateGoiNapTuan(DataResponsePB.PhucLoiDataPB phucLoiDataPB)
    {
    }

    public override void Close()
    {
    }

    public override void Dispose()
    {
    }
}
