using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// One exchange row: shows a gold-to-diamond offer and dims its button when the player's gold falls
/// short of the price.
/// </summary>
public class DoiKimCuongItemUI : MonoBehaviour
{
    [Header("UI")]
    [SerializeField] private TextMeshProUGUI txtThoiVang;
    [SerializeField] private TextMeshProUGUI txtKimCuong;
    [SerializeField] private Button btnDoi;
    [SerializeField] private Image imgBtnDoi; // tùy chọn đổi màu
    [SerializeField] private Color colorDu     = Color.white;
    [SerializeField] private Color colorThieu  = new Color(0.6f, 0.6f, 0.6f); // làm mờ nút

    private DoiKimCuongJson config;
    private Action<DoiKimCuongJson> onClickDoi;

    // =========================================
    // SETUP
    // Gọi 1 lần sau khi Instantiate prefab
    // =========================================
    public void Setup(DoiKimCuongJson cfg, Action<DoiKimCuongJson> onClick)
    {
        config  = cfg;
        onClickDoi = onClick;

        // Text hiển thị
        txtThoiVang.text  = FormatNumber(cfg.thoiVang);
        txtKimCuong.text  = $"x{cfg.kimCuong}";

        // Gắn sự kiện
        btnDoi.onClick.RemoveAllListeners();
        // The lambda reads the config field at click time, so a later Setup call on the same row
        // changes what gets passed.
        btnDoi.onClick.AddListener(() => onClickDoi?.Invoke(config));
    }

    // =========================================
    // CẬP NHẬT TRẠNG THÁI NÚT
    // Gọi mỗi khi Thỏi Vàng thay đổi
    // =========================================
    public void UpdateState(long currentThoiVang)
    {
        // Equal gold counts as enough; UpdateState must not run before Setup or config is null.
        bool duDieuKien = currentThoiVang >= config.thoiVang;

        btnDoi.interactable = duDieuKien;

        // Đổi màu để user nhìn rõ biết đủ hay thiếu
        if (imgBtnDoi != null)
            imgBtnDoi.color = duDieuKien ? colorDu : colorThieu;
    }

    // =========================================
    // FORMAT SỐ CHO DỄ ĐỌC
    // =========================================
    private static string FormatNumber(long n)
    {
        // Example: 1,500,000 gives "1.5M" and 2,000,000 gives "2M"; the "0.#" format drops a
        // trailing zero.
        if (n >= 1_000_000) return $"{n / 1_000_000f:0.#}M";
        if (n >= 1_000)     return $"{n / 1_000f:0.#}K";
        return n.ToString();
    }
}
