/*
 * A popup that keeps inspector references to a content container and an item prefab, plus a list
 * of DoiKimCuongJson entries and a list of spawned DoiKimCuongItemUI items. Its Close, Init and
 * Show overrides pass straight through to PopupBase. DoiKimCuongJson, below it, holds an int id
 * and two long amounts.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.Events;
using UnityEngine.UI;

public class DoiKimCuong : PopupBase
{
    // ==================== INSPECTOR ====================
    [Header("Tab Kim Cương — danh sách mốc")]
    [SerializeField] private Transform contentKimCuong;     // Content cho tab Kim cương
    [SerializeField] private DoiKimCuongItemUI itemPrefab;  // Prefab mỗi item

    /// <summary>
    /// Starts as an empty list, so code that reads it before any entries are added sees zero items
    /// rather than null.
    /// </summary>
    private List<DoiKimCuongJson> configs = new List<DoiKimCuongJson>();

    // ==================== QUẢN LÝ ITEM ĐÃ SPAWN ====================
    private List<DoiKimCuongItemUI> spawnedItems = new List<DoiKimCuongItemUI>();

    // ==================== LIFECYCLE ====================

    public override void Close()
    {
        base.Close();
    }

    public override void Dispose()
    {
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
    }

    public override void Show()
    {
        base.Show();
    }

    private void ShowTab(bool isKimCuong)
    {
    }

    private void SpawnItems()
    {
    }

    private void RefreshUI()
    {
    }

    private void OnClickDoiKimCuong(DoiKimCuongJson cfg)
    {
    }

    private void OnClickDoiXu()
    {
    }
}

public class DoiKimCuongJson
{
    public int id;
    public long thoiVang;
    public long kimCuong;       // default = 0 nếu JSON không có
}
