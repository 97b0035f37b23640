/*
 * Shows one disciple in a popup with four sub-panels (UiHanhTrang, UeThoThongTin, UeThoNhanThuat,
 * UeThoBoiDuong) behind a row of header buttons. Init picks the disciple from
 * GameManager.GetMaxHighestScoreDetu and stores it in currentDetuData. It then rebuilds
 * UiHanhTrang and the header area (spine character, name, level, master name, gear slots, stars,
 * rank emblem, stage label) through CallDataForTab and SetupInfoUeTho. OnClick_Header_Btn restyles
 * the pressed button, closes the other panels and opens the one for its index. LoadData and the
 * Show methods reuse currentDetuData, so Init must run before them.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Newtonsoft.Json;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class TabUeTho : PopupBase
{
    [SerializeField]
    private Sprite onSpriteBtn;

    [SerializeField]
    private Sprite offSpriteBtn;

    private UiHanhTrang uiHanhTrang;

    private UeThoBoiDuong ueThoBoiDuong;

    private UeThoThongTin ueThoThongTin;

    private UeThoNhanThuat ueThoNhanThuat;

    // [Dấu Nối - Mô tả chức năng các Component]
    // Component này là Header chứa các nút điều hướng sang các Tab con
    [SerializeField]
    private List<Button> listBtnHeader;

    /// <summary>
    /// The header button currently styled as active. OnClick_Header_Btn restyles it back to the off
    /// look when a different button is pressed.
    /// </summary>
    private Button lastbtnHeader;

    // [Dấu Nối - Mô tả chức năng các Component]
    // Component này là nhân vật Đệ tử hiển thị động ở vị trí chính
    [SerializeField]
    private SkeletonGraphic characterSpine;

    // [Dấu Nối - Mô tả chức năng các Component]
    // Component này là Tên Đệ Tử
    [SerializeField]
    private TextMeshProUGUI txtName;

    // [Dấu Nối - Mô tả chức năng các Component]
    // Component này là Level Đệ Tử
    [SerializeField]
    private TextMeshProUGUI txtLevel;

    [SerializeField]
    private TextMeshProUGUI txtMasterName;

    [SerializeField]
    private List<ItemSlotUI> ListEquipSlot;

    // [Dấu Nối - Mô tả chức năng các Component]
    // Component này là các điểm sao tiến hoá Đệ Tử
    [SerializeField]
    private List<GameObject> ListStarObj;

    // [Dấu Nối - Mô tả chức năng các Component]
    // Component này là Icon State Đệ Tử
    [SerializeField]
    private Image imgRank;

    // [Dấu Nối - Mô tả chức năng các Component]
    // Component này là nhãn hiển thị Bậc Cường Hoá
    [SerializeField]
    private TextMeshProUGUI txtBac;

    // [Dấu Nối - Mô tả chức năng các Component]
    // Component này là Button gọi ra hệ thống Triệu Hoán
    [SerializeField]
    private Button btnTrieuHoi;

    // [Dấu Nối - Mô tả chức năng các Component]
    // Component này là Button gọi ra hệ thông Thu Hồi
    [SerializeField]
    private Button btnThuHoi;

    private int _previewSwordId;

    private int _previewClothId;

    /// <summary>
    /// The disciple shown by this popup. It is set once in Init and read by LoadData,
    /// ShowUiThongTin, ShowUiNhanThuat and ApplyPreviewEquipSkins.
    /// </summary>
    private DeTuData currentDetuData;

    /// <summary>
    /// Holds the id of the disciple chosen in Init.
    /// </summary>
    private long lastUsed;

    public override void Close()
    {
        // Closes the sub-panels before the popup itself closes.
        this.CloseAllTab();
        base.Close();
    }

    public override void Dispose()
    {
        if (this.uiHanhTrang != null)
        {
            this.uiHanhTrang.Dispose();
        }
        if (this.ueThoBoiDuong != null)
        {
            this.ueThoBoiDuong.Dispose();
        }
        if (this.ueThoThongTin != null)
        {
            this.ueThoThongTin.Dispose();
        }
        if (this.ueThoNhanThuat != null)
        {
            this.ueThoNhanThuat.Dispose();
        }
        base.Dispose();
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        // The sub-panels are given this.uiManager only after base.Init has run with the manager
        // passed in.
        this.ueThoBoiDuong.Init(this.uiManager);
        this.uiHanhTrang.Init(this.uiManager);
        this.ueThoThongTin.Init(this.uiManager);
        this.ueThoNhanThuat.Init(this.uiManager);
        // Setting lastbtnHeader to the first button before the call makes the names match. The
        // "off" restyle is then skipped, and only the on look is applied while UiHanhTrang opens.
        this.lastbtnHeader = this.listBtnHeader[0];
        this.OnClick_Header_Btn(this.listBtnHeader[0], 0);
        for (int i = 0; i < this.listBtnHeader.Count; i++)
        {
            Button btn = this.listBtnHeader[i];
            // The loop variable is copied per iteration because a lambda capturing i directly
            // would share one variable. Every button would then report listBtnHeader.Count when
            // clicked.
            int index = i;
            btn.onClick.AddListener(delegate()
            {
                this.OnClick_Header_Btn(btn, index);
            });
        }
        this.btnThuHoi.onClick.AddListener(new UnityAction(this.OnclickThuHoi));
        this.btnTrieuHoi.onClick.AddListener(new UnityAction(this.OnclickTrieuHoi));
        this.currentDetuData = GameManager.Instance.GetMaxHighestScoreDetu();
        Debug.LogFormat("CurrentDeTUId: {0}", JsonConvert.SerializeObject(GameManager.Instance.GetMaxHighestScoreDetu()));
        Debug.LogFormat("InitTabUeTho: {0}", JsonConvert.SerializeObject(this.currentDetuData));
        this.lastUsed = this.currentDetuData.id;
        // SetupInfoUeTho draws the header here, and CallDataForTab calls it again after rebuilding
        // UiHanhTrang.
        this.SetupInfoUeTho(this.currentDetuData);
        this.CallDataForTab(this.currentDetuData);
    }

    private void UpdateExpDeTu(DeTuData deTuData)
    {
    }

    public override void Show()
    {
        base.Show();
    }

    /// <summary>
    /// Redraws the tab for the disciple picked in Init (bag slots and header info), as UeThoPopup
    /// asks each time it shows this tab.
    /// </summary>
    public void LoadData()
    {
        // Rebuilds UiHanhTrang and redraws the header for the stored disciple; it does not pick a
        // new one.
        this.CallDataForTab(this.currentDetuData);
    }

    public UiHanhTrang GetUiHanhTrang()
    {
        return this.uiHanhTrang;
    }

    public UeThoThongTin GetUiThongTin()
    {
        return this.ueThoThongTin;
    }

    public UeThoNhanThuat GetUiNhanThuat()
    {
        return this.ueThoNhanThuat;
    }

    public UeThoBoiDuong GetUiBoiDuong()
    {
        return this.ueThoBoiDuong;
    }

    public void ShowUiHanhTrang()
    {
        this.uiHanhTrang.Show();
    }

    public void CloseUiHanhTrang()
    {
        this.uiHanhTrang.Close();
    }

    public void ShowUiThongTin()
    {
        Debug.LogFormat("TabUeTho ShowUiThongTin [Id: {0}, infoDeTId: {1}, evoStage: {2}]", new object[]
        {
            this.currentDetuData.id,
            this.currentDetuData.infoId,
            this.currentDetuData.EvoStage
        });
        this.ueThoThongTin.Show(this.currentDetuData);
    }

    public void CloseUiThongTin()
    {
        this.ueThoThongTin.Close();
    }

    public void ShowUiNhanThuat()
    {
        this.ueThoNhanThuat.Show(this.currentDetuData);
    }

    public void CloseUiNhanThuat()
    {
        this.ueThoNhanThuat.Close();
    }

    public void ShowUiBoiDuong()
    {
        this.ueThoBoiDuong.Show();
    }

    public void CloseUiBoiDuong()
    {
        this.ueThoBoiDuong.Close();
    }

    public void OnClick_Header_Btn(Button btn, int index)
    {
        // Buttons are compared by GameObject name, not by reference. Pressing the active button
        // again skips the off restyle and reapplies the on look.
        if (this.lastbtnHeader != null && this.lastbtnHeader.name != btn.name)
        {
            this.lastbtnHeader.GetComponent<Image>().sprite = this.offSpriteBtn;
            this.lastbtnHeader.gameObject.transform.localScale = Vector3.one;
            this.lastbtnHeader.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            // Off look: off sprite, scale 1, child 0 hidden, and the label under child 1 set to
            // white.
            this.lastbtnHeader.gameObject.transform.GetChild(1).GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().color = Color.white;
        }
        this.lastbtnHeader = btn;
        this.lastbtnHeader.GetComponent<Image>().sprite = this.onSpriteBtn;
        // On look: scaled to 1.05 in x and y, child 0 shown, and the label tinted with Color32
        // (255, 255, 141, 255).
        this.lastbtnHeader.gameObject.transform.localScale = new Vector3(1.05f, 1.05f, 1f);
        this.lastbtnHeader.gameObject.transform.GetChild(0).gameObject.SetActive(true);
        this.lastbtnHeader.gameObject.transform.GetChild(1).GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().color = new Color32(byte.MaxValue, byte.MaxValue, 141, byte.MaxValue);
        // Index 0 to 3 each close the other three panels and open their own. Any other index only
        // changes the button styling.
        switch (index)
        {
            case 0:
                this.CloseUiThongTin();
                this.CloseUiNhanThuat();
                this.CloseUiBoiDuong();
                this.ShowUiHanhTrang();
                return;
            case 1:
                this.CloseUiHanhTrang();
                this.CloseUiNhanThuat();
                this.CloseUiBoiDuong();
                this.ShowUiThongTin();
                return;
            case 2:
                this.CloseUiThongTin();
                this.CloseUiHanhTrang();
                this.CloseUiBoiDuong();
                this.ShowUiNhanThuat();
                return;
            case 3:
                this.CloseUiThongTin();
                this.CloseUiHanhTrang();
                this.CloseUiNhanThuat();
                this.ShowUiBoiDuong();
                return;
            default:
                return;
        }
    }

    public void CloseAllTab()
    {
        // UiHanhTrang is not closed here, only the other three panels.
        this.ueThoBoiDuong.Close();
        this.ueThoThongTin.Close();
        this.ueThoNhanThuat.Close();
    }

    private void OnclickTrieuHoi()
    {
        // The popup closes first. In WildernessScene or ArenaScene the scene is left and the UeTho
        // popup is shown, and OpenMainGame then runs in every scene.
        this.Close();
        if (GameManager.Instance.CurrentSceneType == SceneType.WildernessScene || GameManager.Instance.CurrentSceneType == SceneType.ArenaScene)
        {
            GameManager.Instance.LeaveCurrentScene();
            this.uiManager.ShowPopupUeTho();
        }
        this.uiManager.OpenMainGame();
    }

    private void OnclickThuHoi()
    {
    }

    private void SelectDeTu(long detuId)
    {
        // The current disciple is unset before a new one is spawned.
        GameManager.Instance.UnsetDeTu();
        UnityEngine.Object original = Resources.Load("Detu/Detu");
        Vector3 pos = GameManager.Instance.GetPosPlayerMyOwner();
        // The disciple spawns 50 units left of and below the player's position at z = 0. For
        // example, a player at (200, 300) gives (150, 250, 0).
        GameObject gameObject = Object.Instantiate<GameObject>((GameObject)original, new Vector3(pos.x - 50f, pos.y - 50f, 0f), Quaternion.identity);
        DeTuView deTuView;
        // The prefab may lack DeTuView, in which case the component is added before Equip is
        // called with the disciple id.
        if (!gameObject.TryGetComponent<DeTuView>(out deTuView))
        {
            deTuView = gameObject.AddComponent<DeTuView>();
        }
        deTuView.Equip(gameObject, detuId);
    }

    public void SetupDataDeTuPb(List<DeTuData> deTuPBs, long _lastUsed)
    {
        if (this.ueThoBoiDuong != null)
        {
            // UeThoBoiDuong is disposed and initialised again before it is shown. Its button list
            // is then refilled with the given disciples, marking _lastUsed.
            this.ueThoBoiDuong.Dispose();
        }
        this.ueThoBoiDuong.Init(this.uiManager);
        this.ueThoBoiDuong.Show();
        this.ueThoBoiDuong.spaceBtnUeTho.UpdateList(deTuPBs, _lastUsed);
    }

    public void SetupInfoUeTho(DeTuData deTuPB)
    {
        // The old skeleton is destroyed before its data asset is swapped. Initialize(true) then
        // rebuilds from the new asset, chosen by SkinFromLevel(star), and track 0 loops "idle".
        this.characterSpine.DestroySkeleton();
        ItemModelData itemModelData = ItemModelData.MyItems(deTuPB.infoId);
        this.characterSpine.skeletonDataAsset = Resources.Load<SkeletonDataAsset>(itemModelData.SkinFromLevel(deTuPB.star));
        this.characterSpine.Initialize(true);
        this.characterSpine.AnimationState.SetAnimation(0, "idle", true);
        this.txtName.text = ItemManager.GetItemInfo(deTuPB.infoId).name;
        // Levels of 100 and above show "Lv.???"; level 37 shows "Lv.37".
        this.txtLevel.text = "Lv." + ((deTuPB.level >= 100) ? "???" : deTuPB.level.ToString());
        // Names longer than 8 characters are cut to their first 8 plus "...", so a 10-character
        // name keeps 8 characters.
        this.txtMasterName.text = ((GameManager.Instance.GetMyName().Length > 8) ? (GameManager.Instance.GetMyName().Substring(0, 8) + "...") : GameManager.Instance.GetMyName());
        this.UpdateListrangBi(deTuPB.Items);
        this.SetupStar(deTuPB.star);
        string text = JsonConvert.SerializeObject(JsonConvert.SerializeObject(deTuPB));
        Debug.Log("LOG ____ KEKEKEKEKEKEKE:" + text);
        // Each skin whose LV equals EvoStage sets the emblem: Class 3, 4 and 5 pick rankLb02,
        // rankLb03 and rankLb04, and any other class picks rankLb01. When several skins match, the
        // last one wins. When none match, imgRank keeps its previous sprite.
        foreach (SkinInfo skinInfo in itemModelData.skins)
        {
            if (skinInfo.LV == deTuPB.EvoStage)
            {
                if (skinInfo.Class == 3)
                {
                    this.imgRank.sprite = Resources.Load<Sprite>("EmblemUeTho/emblem_rankLb02");
                }
                else if (skinInfo.Class == 4)
                {
                    this.imgRank.sprite = Resources.Load<Sprite>("EmblemUeTho/emblem_rankLb03");
                }
                else if (skinInfo.Class == 5)
                {
                    this.imgRank.sprite = Resources.Load<Sprite>("EmblemUeTho/emblem_rankLb04");
                }
                else
                {
                    this.imgRank.sprite = Resources.Load<Sprite>("EmblemUeTho/emblem_rankLb01");
                }
            }
        }
        // EvoStage 1 to 9 map to their own labels, while 0, 10 and every other value, negatives
        // included, share the label "Thập".
        switch (deTuPB.EvoStage)
        {
            case 0:
                this.txtBac.text = "Thập";
                break;
            case 1:
                this.txtBac.text = "Nhất";
                break;
            case 2:
                this.txtBac.text = "Nhị";
                break;
            case 3:
                this.txtBac.text = "Tam";
                break;
            case 4:
                this.txtBac.text = "Tứ";
                break;
            case 5:
                this.txtBac.text = "Ngũ";
                break;
            case 6:
                this.txtBac.text = "Lục";
                break;
            case 7:
                this.txtBac.text = "Thất";
                break;
            case 8:
                this.txtBac.text = "Bát";
                break;
            case 9:
                this.txtBac.text = "Cửu";
                break;
            case 10:
                this.txtBac.text = "Thập";
                break;
            default:
                this.txtBac.text = "Thập";
                break;
        }
        // Without Items, the header is drawn but the weapon and clothing skins on the animation
        // view are left unchanged.
        if (deTuPB.Items == null)
        {
            return;
        }
        ItemModelData itemModelData2 = ItemModelData.MyItems(deTuPB.GetItemDetu(ItemState.TRANG_BI_DE_TU, ItemType.E_AO_DE_TU));
        ItemModelData itemModelData3 = ItemModelData.MyItems(deTuPB.GetItemDetu(ItemState.TRANG_BI_DE_TU, ItemType.E_VU_KHI_DE_TU));
        // The skin key is the hash code of the disciple's skinClassIds JSON string ("[]" when
        // absent) plus the item's Id. The same key is built in ApplyPreviewEquipSkins.
        int hash = JsonConvert.SerializeObject(deTuPB).GetStringValue("skinClassIds", "[]").GetHashCode();
        // The weapon model goes to ChangeSkinSword and the clothing model to ChangeSkinBody. Both
        // apply to GameManager.GetAniView(0), together with the model's Class and NexLv().
        GameManager.Instance.ChangeSkinSword(hash + itemModelData3.Id, itemModelData3.Class, itemModelData3.NexLv(), GameManager.Instance.GetAniView(0));
        GameManager.Instance.ChangeSkinBody(hash + itemModelData2.Id, itemModelData2.Class, itemModelData2.NexLv(), GameManager.Instance.GetAniView(0));
    }

    public void CallDataForTab(DeTuData deTuPB)
    {
        if (this.uiHanhTrang != null)
        {
            this.uiHanhTrang.Dispose();
        }
        // UiHanhTrang is disposed and initialised again on every call, then shown.
        this.uiHanhTrang.Init(this.uiManager);
        this.uiHanhTrang.Show();
        // Slot two takes the worn clothing model and slot one the worn weapon model.
        // SetupInfoUeTho then redraws the header for the same disciple.
        this.uiHanhTrang.InitOneSlotTwo(ItemModelData.MyItems(deTuPB.GetItemDetu(ItemState.TRANG_BI_DE_TU, ItemType.E_AO_DE_TU)));
        this.uiHanhTrang.InitOneSlotOne(ItemModelData.MyItems(deTuPB.GetItemDetu(ItemState.TRANG_BI_DE_TU, ItemType.E_VU_KHI_DE_TU)));
        this.SetupInfoUeTho(deTuPB);
    }

    public void UpdateListrangBi(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data)
    {
        // The disciple's worn gear by kind, from its TRANG_BI_DE_TU slots (the first of a kind wins).
        Dictionary<ItemType, Struct_InfoItemSlot> deTuRangBi = new Dictionary<ItemType, Struct_InfoItemSlot>();
        if (Data != null && Data.TryGetValue(ItemState.TRANG_BI_DE_TU, out var worn))
        {
            foreach (Struct_InfoItemSlot slot in worn.Values)
            {
                if (slot.ItemInfo != null && !deTuRangBi.ContainsKey(slot.Type)) deTuRangBi.Add(slot.Type, slot);
            }
        }
        // Exactly the first six ListEquipSlot entries are visited, so the list needs at least six.
        // Each slot is shown only when gear of its _itemType exists with a non-zero IdInfo. With
        // null Data or no TRANG_BI_DE_TU entry, all six are hidden.
        for (int i = 0; i < 6; i++)
        {
            ItemSlotUI itemSlotUI = this.ListEquipSlot[i];
            if (deTuRangBi.ContainsKey(itemSlotUI._itemType) && deTuRangBi[itemSlotUI._itemType].IdInfo != 0L)
            {
                itemSlotUI.gameObject.SetActive(true);
                itemSlotUI.Init(deTuRangBi[itemSlotUI._itemType]);
            }
            else
            {
                itemSlotUI.gameObject.SetActive(false);
            }
        }
    }

    private void ApplyPreviewEquipSkins(int swordId, int clothId)
    {
        // Builds the same skin key as SetupInfoUeTho, but from currentDetuData. A null weapon or
        // clothing model skips only its own skin change.
        int hash = JsonConvert.SerializeObject(this.currentDetuData).GetStringValue("skinClassIds", "[]").GetHashCode();
        ItemModelData itemModelData = ItemModelData.MyItems(swordId);
        ItemModelData itemModelData2 = ItemModelData.MyItems(clothId);
        if (itemModelData != null)
        {
            GameManager.Instance.ChangeSkinSword(hash + itemModelData.Id, itemModelData.Class, itemModelData.NexLv(), GameManager.Instance.GetAniView(0));
        }
        if (itemModelData2 != null)
        {
            GameManager.Instance.ChangeSkinBody(hash + itemModelData2.Id, itemModelData2.Class, itemModelData2.NexLv(), GameManager.Instance.GetAniView(0));
        }
    }

    private static int GetEquipSlotIndex(ItemType type)
    {
        // Maps each of the six disciple gear types to a ListEquipSlot position in the listed
        // order, and every other type to -1.
        switch (type)
        {
            case ItemType.E_VU_KHI_DE_TU:
                return 0;
            case ItemType.E_AO_DE_TU:
                return 1;
            case ItemType.E_MU_DE_TU:
                return 2;
            case ItemType.E_GANG_DE_TU:
                return 3;
            case ItemType.E_GIAY_DE_TU:
                return 4;
            case ItemType.E_NHAN_DE_TU:
                return 5;
            default:
                return -1;
        }
    }

    /// <summary>
    /// Indexes outside the list, including the -1 from GetEquipSlotIndex, are ignored. The slot is
    /// always initialised, but its button is shown only for an item with item info and a non-zero
    /// InfoId.
    /// </summary>
    private void InitEquipSlot(int slotIndex, Struct_InfoItemSlot item)
    {
        if (slotIndex < 0 || slotIndex >= this.ListEquipSlot.Count)
        {
            return;
        }
        ItemSlotUI itemSlotUI = this.ListEquipSlot[slotIndex];
        bool active = item.ItemInfo != null && item.IdInfo != 0L;
        itemSlotUI.Init(item);
        itemSlotUI.thisBtn.gameObject.SetActive(active);
    }

    public Sprite IconEquipTinhAnhUeTho(int id)
    {
        // Loads the sprite at the model's GetIconTinhAnhPath("") for the given id.
        // GetSpriteTinhAnh loads the same path.
        return Resources.Load<Sprite>(ItemModelData.MyItems(id).GetIconTinhAnhPath(""));
    }

    public Sprite GetSpriteTinhAnh(int id)
    {
        return Resources.Load<Sprite>(ItemModelData.MyItems(id).GetIconTinhAnhPath(""));
    }

    private void SetupStar(int star)
    {
        // Every star and its child 0 are hidden first. Then the first star-mod-5 stars are shown,
        // with the fifth star alone standing in for a multiple of 5.
        for (int i = 0; i < this.ListStarObj.Count; i++)
        {
            this.ListStarObj[i].SetActive(false);
            Transform child = this.ListStarObj[i].transform.GetChild(0);
            child.gameObject.SetActive(false);
            // star / 5 is integer division, so num is star mod 5. For star 7: 7 / 5 = 1 and num =
            // 7 − 5 = 2, so two stars show. For star 10 num is 0, so only index 4 shows.
            int num = star - 5 * (int)Mathf.Floor((float)(star / 5));
            if (i < num)
            {
                this.ListStarObj[i].SetActive(true);
            }
            if (i == 4 && num == 0)
            {
                this.ListStarObj[i].SetActive(true);
            }
            if (star == 15)
            {
                child.gameObject.SetActive(false);
            }
        }
    }
}
