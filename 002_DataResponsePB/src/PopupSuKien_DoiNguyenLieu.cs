using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///  Popup Sự Kiện Đổi Nguyên Liệu.
/// </summary>
public class PopupSuKien_DoiNguyenLieu : PopupBase
{
    /// <summary>
    /// Recipe ids sent by the four recipe buttons; any value not listed falls back to the first
    /// recipe's materials and result.
    /// </summary>
    private const int RecipeThuongHang = 1;
    private const int RecipeLon = 2;
    private const int RecipeBuaPhuHo = 3;
    private const int RecipeTuPhuTruTa = 4;

    /// <summary>
    /// Nguyên liệu gốc cho Recipe 1 (Thường Hàng Quà VIP).
    /// </summary>
    private static readonly int[] MaterialsThuongHang = { 70001, 70002, 70000, 70003, 70004 };

    /// <summary>
    /// Nguyên liệu gốc cho Recipe 2 (Lớn Hàng Quà VIP).
    /// </summary>
    private static readonly int[] MaterialsLon = { 77801, 77302, 77303, 77304, 77305 };

    /// <summary>
    /// Nguyên liệu gốc cho Recipe 3 (Bữa Phú Hộ Quà VIP).
    /// </summary>
    private static readonly int[] MaterialsBuaPhuHo = { 69801, 69802, 69803, 409799, 419999 };

    /// <summary>
    /// Nguyên liệu gốc cho Recipe 4 (Tứ Phú Trù Tà Quà).
    /// </summary>
    private static readonly int[] MaterialsTuPhuTruTa = { 70013, 70014, 70015, 69996, 69997 };

    /// <summary>
    /// Số lượng cần cho từng slot của Recipe 3.
    /// </summary>
    private static readonly long[] RequireBuaPhuHo = { 2, 1, 1, 1, 1 };

    /// <summary>
    /// Số lượng cần cho từng slot của Recipe 4.
    /// </summary>
    private static readonly long[] RequireTuPhuTruTa = { 1, 1, 1, 1, 1 };

    /// <summary>
    /// Id vật phẩm kết quả của từng recipe.
    /// </summary>
    private const int ResultThuongHang = 70009;
    private const int ResultLon = 70008;
    private const int ResultBuaPhuHo = 70029;
    private const int ResultTuPhuTruTa = 70016;

    /// <summary>
    /// Yêu cầu cơ sở để mới được ghép.
    /// </summary>
    private const long RequireDefault = 1;

    // ---------------------------------------------------------------------
    // Serialize Fields
    // ---------------------------------------------------------------------

    [Header("Buttons")]
    [SerializeField] private Button _btnClose;
    [SerializeField] private Button _btnGhepX1;
    [SerializeField] private Button _btnGhepX100;
    [SerializeField] private Button _btnRecipeThuongHang;
    [SerializeField] private Button _btnRecipeLon;
    [SerializeField] private Button _btnRecipeBuaPhuHo;
    [SerializeField] private Button _btnRecipeTuPhuTruTa;

    [Header("Material slots (5)")]
    [SerializeField] private Image[] _slotNguyenLieuIcons;
    [SerializeField] private TextMeshProUGUI[] _slotNguyenLieuAmounts;

    [Header("Result slot")]
    [SerializeField] private Image _slotKetQuaIcon;
    [SerializeField] private TextMeshProUGUI _slotKetQuaAmount;

    [Header("Labels")]
    [SerializeField] private TextMeshProUGUI _txtTitle;

    // ---------------------------------------------------------------------
    // Runtime
    // ---------------------------------------------------------------------

    private int _recipeId;

    // ---------------------------------------------------------------------
    // PopupBase overrides
    // ---------------------------------------------------------------------

    public override void Close()
    {
        base.Close();
    }

    public override void Dispose()
    {
    }

    public override void Init(UiManager uiManager)
    {
        this.uiManager = uiManager;

        // Listeners are added without clearing first, so calling Init more than once makes each
        // click fire several times.
        if (_btnClose) _btnClose.onClick.AddListener(Close);
        if (_btnGhepX1) _btnGhepX1.onClick.AddListener(() => OnClickGhep(1));
        // The x1 and x100 merge buttons pass how many to merge.
        if (_btnGhepX100) _btnGhepX100.onClick.AddListener(() => OnClickGhep(100));

        if (_btnRecipeThuongHang) _btnRecipeThuongHang.onClick.AddListener(() => SelectRecipe(RecipeThuongHang));
        if (_btnRecipeLon) _btnRecipeLon.onClick.AddListener(() => SelectRecipe(RecipeLon));
        if (_btnRecipeBuaPhuHo) _btnRecipeBuaPhuHo.onClick.AddListener(() => SelectRecipe(RecipeBuaPhuHo));
        if (_btnRecipeTuPhuTruTa) _btnRecipeTuPhuTruTa.onClick.AddListener(() => SelectRecipe(RecipeTuPhuTruTa));
    }

    public override void Show()
    {
        gameObject.SetActive(true);

        if (_txtTitle != null)
        {
            _txtTitle.text = "<color=#FFFFFF>Đổi Nguyên Liệu</color>";
        }
    }

    // ---------------------------------------------------------------------
    // Recipe selection
    // ---------------------------------------------------------------------

    /// <summary>
    /// Chọn recipe và cập nhật 5 slot nguyên liệu + slot kết quả.
    /// </summary>
    private void SelectRecipe(int recipeId)
    {
        // Picking a recipe redraws icons and amounts straight away.
        _recipeId = recipeId;
        RefreshSlots();
    }

    /// <summary>
    /// Mảng 5 resource id nguyên liệu của recipe đang chọn.
    /// </summary>
    private int[] GetCurrentMaterials()
    {
        switch (_recipeId)
        {
            case RecipeLon:
                return MaterialsLon;
            case RecipeBuaPhuHo:
                return MaterialsBuaPhuHo;
            case RecipeTuPhuTruTa:
                return MaterialsTuPhuTruTa;
            default:
                return MaterialsThuongHang;
        }
    }
    
#region Nguyen lieu tam

    /// <summary>
    /// Resource id vật phẩm kết quả của recipe đang chọn.
    /// </summary>
    private int GetCurrentResultId()
    {
        switch (_recipeId)
        {
            case RecipeLon:
                return ResultLon;
            case RecipeBuaPhuHo:
                return ResultBuaPhuHo;
            case RecipeTuPhuTruTa:
                return ResultTuPhuTruTa;
            default:
                return ResultThuongHang;
        }
    }

    /// <summary>
    /// Số lượng cần cho 1 slot nguyên liệu của recipe hiện tại.
    /// </summary>
    private long GetBaseRequireForSlot(int slotIndex)
    {
        // Only indexes 0 to 4 match the five-slot material and amount arrays.
        if (slotIndex < 0 || slotIndex >= 5)
        {
            return RequireDefault;
        }

        // Recipe 2 reads each slot's amount from the count of that resource the player holds
        // rather than from a fixed table.
        if (_recipeId == RecipeLon)
        {
            int[] materials = GetCurrentMaterials();
            int resourceId = materials[slotIndex];

            return (int)GameManager.Instance._myInventory.LaySoLuongVatPham(resourceId);
        }

        if (_recipeId == RecipeBuaPhuHo)
        {
            return RequireBuaPhuHo[slotIndex];
        }

        if (_recipeId == RecipeTuPhuTruTa)
        {
            return RequireTuPhuTruTa[slotIndex];
        }

        return RequireDefault;
    }

    #endregion

    /// <summary>
    /// Cập nhật toàn bộ 5 slot nguyên liệu + slot kết quả theo recipe hiện tại (icon + số lượng).
    /// </summary>
    private void RefreshSlots()
    {
        int[] materials = GetCurrentMaterials();
        // Assumes every material array has exactly five entries.
        for (int i = 0; i < 5; i++)
        {
            int resourceId = materials[i];

            // Slots that are missing from the inspector array are skipped so a short array does
            // not throw.
            if (_slotNguyenLieuIcons != null && i < _slotNguyenLieuIcons.Length && _slotNguyenLieuIcons[i] != null)
            {
                Sprite sprite = ResourceManager.IconItem(resourceId.ToString());
                _slotNguyenLieuIcons[i].sprite = sprite;
                // The icon is hidden when no sprite is found, to avoid a blank white box.
                _slotNguyenLieuIcons[i].enabled = (sprite != null);
            }
        }

        if (_slotKetQuaIcon != null)
        {
            int resultId = GetCurrentResultId();
            Sprite resultSprite = null;

            ItemInfo resultConfig = ItemManager.GetItemInfo(resultId);

            // The result icon is the item's icon, as the material slots load theirs; with no item
            // data the slot stays hidden.
            if (resultConfig != null)
            {
                resultSprite = ResourceManager.IconItem(resultId.ToString());
            }

            _slotKetQuaIcon.sprite = resultSprite;
            _slotKetQuaIcon.enabled = (resultSprite != null);
        }

        RefreshSlotAmounts();
    }

    /// <summary>
    /// Cập nhật RIÊNG 5 text số lượng của ô nguyên liệu, không đổi icon.
    /// </summary>
    private void RefreshSlotAmounts()
    {
        if (_slotNguyenLieuAmounts != null)
        {
            // Only the first five amount texts are written, even if more are assigned.
            for (int i = 0; i < 5 && i < _slotNguyenLieuAmounts.Length; i++)
            {
                if (_slotNguyenLieuAmounts[i] == null) continue;

                long baseValue = GetBaseRequireForSlot(i);

                string text = Utils.ConvertMoneyUnitMoney(baseValue);
                // An amount equal to int.MaxValue is shown in red.
                if (baseValue == int.MaxValue)
                {
                    text = $"<color=#ff0000>{text}</color>";
                }

                _slotNguyenLieuAmounts[i].text = text;
            }
        }
    }

    /// <summary>
    /// Sends the chosen recipe and how many to merge.
    /// </summary>
    private void OnClickGhep(int soLuong)
    {
        NetworkManager.Instance.SendOut(new DataResponsePB.PBIntInt { Key = _recipeId, Value = soLuong }, NetworkManager.GameServerTarget, CMDClient.DOI_NGUYEN_LIEU);
    }
}
