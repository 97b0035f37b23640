/*
 * Finds, loads, shows and closes the game's popups, all of which live as children of the UiManager
 * GameObject, and holds chat state shared with the mini chat. Lookups go through GetPopup<T>,
 * which also searches inactive children, so a popup counts as present once loaded, even while
 * hidden. Show methods call LoadPopup with a prefab path from StringConfig and a callback that
 * receives the popup and shows it. Close methods look the popup up first and do nothing when none
 * exists. Trade listeners are kept in one delegate through the add and remove pair.
 */
using System;
using System.Collections.Generic;
using DataResponsePB;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public partial class UiManager : MonoBehaviour
{
    public long lastDeTuUsed { get; set; }
    /// <summary>
    /// Chat messages held for the chat views. It starts as an empty list rather than null, so
    /// readers can iterate or add without a null check. The setter still lets a caller swap in a
    /// new list.
    /// </summary>
    public List<ChatPB> _dataAll
    {
        get;
        set;
    } = new List<ChatPB>();
    /// <summary>
    /// The mini chat's unsent text per sending channel, indexed by the TypeChatSend value (WorldNormal is
    /// the highest); kept here so a rebuilt PanelMiniChat gets its drafts back.
    /// </summary>
    public string[] myDataChat = Array.ConvertAll(new string[(int)TypeChatSend.WorldNormal + 1], _ => "");
    /// <summary>
    /// The mini chat's shown tab (-1 all, 0 world, 300 guild, 301 party, 302 pk), set by its tab
    /// buttons; the rows are not filtered by it yet.
    /// </summary>
    public int lastClickButtonChat = -1;
    /// <summary>
    /// Finds the PanelMoney on first use, cached in _panelMoney; later calls reuse it without
    /// searching again. A PanelMoney must exist in the scene, because the found value is used
    /// without a check.
    /// </summary>
    public void ShowPanelMoney(PopupBase popup)
    {
        if (_panelMoney == null)
        {
            // The true argument lets the scene search return a panel whose GameObject is inactive,
            // which it usually is before first use. Init(this) runs only on this first lookup, so
            // the panel is initialised once per manager.
            _panelMoney = FindObjectOfType<PanelMoney>(true);
            _panelMoney.Init(this);
        }
        _panelMoney.gameObject.SetActive(true);
        // The panel is activated before Show runs. It receives the calling popup's transform, or
        // null when no popup is passed.
        _panelMoney.Show(popup != null ? popup.transform : null);
    }

    public List<TypeSpecialEquip> LoadDataTypeSpecialEquipJson()
    {
        return null;
    }

    public int GetSoMonTrangBiKichHoat(int typeSpecial, int typeUse)
    {
        return 0;
    }

    public int GetSoMonCuongHoaDt()
    {
        return 0;
    }

    public List<MotaSkillJson> LoadDataSkillFromJson()
    {
        return null;
    }

    public List<HuongDanJson> LoadDataHuongDanJson()
    {
        return null;
    }

    public List<ListPhoBanGif> GetListGifRank(RankingState state)
    {
        return null;
    }
    
    
       public SkeletonDataAsset LoadSpineBg(int id)
    {
        string des = "";
        switch ((RankingState)id)
        {
            case RankingState.MacDinh:
                break;
            case RankingState.RankLevel:
                des = "UI_top1_Level_Skeleton_SkeletonData";
                break;
            case RankingState.RankSuc_Manh:
                des = "UI_top1_SucManh_Skeleton_SkeletonData";
                break;
            case RankingState.RankBest_Of_Week:
                des = "UI_top1_BestOfWeek_Skeleton_SkeletonData";
                break;
            case RankingState.Rank_Nam_Hung:
                des = "UI_top1_Mon_Skeleton_SkeletonData";
                break;
            case RankingState.DieuKienReset:
                des = "UI_top1_DieuKienReset_Skeleton_SkeletonData";
                break;
        }
        switch (id)
        {
            default:
                return null;
        }
    }

    /// <summary>
    /// Returns the equipment background skeleton for an item level. Both the basic level (0) case and
    /// the default return null, so callers get null whatever level they pass.
    /// </summary>
    public SkeletonDataAsset GetBgEquipSpineName(int level)
    {
        var des = "UI_bacgroud_nentrangbi1_Skeleton_SkeletonData";
        switch (level)
        {
            case 0:
                return null;
            default:
                return null;
        }
    }

    public SkeletonDataAsset GetBgEquipQualitySpineName(int level)
    {
        var des = "UI_nentrangbi_bande_Skeleton_SkeletonData";
        return null;
    }

    /// <summary>
    /// Unity calls this when the manager's GameObject is destroyed. It forwards to Dispose so that
    /// teardown lives in one method.
    /// </summary>
    private void OnDestroy()
    {
        Dispose();
    }

    /// <summary>
    /// Subscribes an empty handler to GameManager.UpdateInfoMe. Each call adds one more
    /// subscription and nothing here removes it, so call Init once per instance.
    /// </summary>
    public void Init()
    {
        GameManager.Instance.UpdateInfoMe += () =>
        {
        };
    }

    public void SetCheckPassLv2(bool active) { }

    public void SetStateUINV(Enum_StateUINhiemVu state) { }

    public Enum_StateUINhiemVu GetStateUINhiemVu()
    {
        return new Enum_StateUINhiemVu();
    }

    public bool GetCheckPassLv2()
    {
        return false;
    }

    public void Dispose()
    {
    }

    public void SetMyID(long id)
    {
    }

    public long GetMyId()
    {
        return 0;
    }

    #region popup

    /// <summary>
    /// Hides the popups over the map; a screen that holds tabs of its own (TabNangCap calls this
    /// while it shows itself in PopupCuongHoa) stays open with them.
    /// </summary>
    public void CloseAllPopup()
    {
        // The false argument returns only active popups, so popups that are already hidden are not
        // hidden again.
        foreach (PopupBase popup in gameObject.GetComponentsInChildren<PopupBase>(false))
        {
            // A popup is hidden only if it is a direct child of the manager and its own subtree,
            // inactive objects included, holds exactly one PopupBase, namely itself. For example,
            // a screen with one PopupBase tab inside gives a count of 2, so that screen is
            // skipped. Popups nested deeper than the manager's direct children are skipped too.
            if (popup.transform.parent == transform && popup.GetComponentsInChildren<PopupBase>(true).Length == 1)
            {
                popup.Hide();
            }
        }
    }

    public void ClosePopupFunc()
    {
    }

    public List<DataResponsePB.ChiSoNgocPB> GetListChiSoNgocCurrentOther()
    {
        return null;
    }

    #endregion

    #region PopupClick

    #endregion

    #region Main_Ui

    /// <summary>
    /// The character popup under this manager, inactive ones included; null when it has not been
    /// created yet.
    /// </summary>
    public PopupCharacter GetPopUpCharacter()
    {
        return gameObject.GetComponentInChildren<PopupCharacter>(true);
    }

    /// <summary>
    /// Creates the character popup under this manager from its prefab, not yet initialised (the
    /// disciple hub borrows its tab); null when the prefab is missing.
    /// </summary>
    public PopupCharacter InitPopUpCharacter()
    {
        return CreatePopup<PopupCharacter>(StringConfig.Popup_Character);
    }

    TabTinhNang GetTabTinhNang()
    {
        return GetPopup<TabTinhNang>();
    }

    public TabTinNhan GetTabTinNhan()
    {
        return GetPopup<TabTinNhan>();
    }

    UiCaiDat GetUiCaiDat()
    {
        return GetPopup<UiCaiDat>();
    }

    PopupNapLevel GetPopupNapLevel()
    {
        return GetPopup<PopupNapLevel>();
    }

    public VongQuay GetPopupVongQuay()
    {
        return GetPopup<VongQuay>();
    }

    PopupUpgradeTiemNang GetPopUpUpgradeTiemNang()
    {
        return GetPopup<PopupUpgradeTiemNang>();
    }

    public void UpdateKickBoTrangBi()
    {
    }

    PopupShowInfoEquip GetPopupShowInfoEquip()
    {
        return GetPopup<PopupShowInfoEquip>();
    }

    PopupShowInfoItem GetPopupShowInfoItem()
    {
        // Uses the same search as GetPopup, including inactive children. ShowPopupShowInfoItem
        // relies on this, because it reuses a hidden item popup instead of loading one.
        return gameObject.GetComponentInChildren<PopupShowInfoItem>(true);
    }

    PopupUpgradeSkill GetPopupUpgradeSkill()
    {
        return GetPopup<PopupUpgradeSkill>();
    }

    PopupGanNhanThuat GetPopupGanNhanThuat()
    {
        return GetPopup<PopupGanNhanThuat>();
    }

    PopupGanBiThuat GetPopupGanBiThuat()
    {
        return GetPopup<PopupGanBiThuat>();
    }

    public PopupKhuVuc GetPopupKhuVuc()
    {
        return GetPopup<PopupKhuVuc>();
    }

    public PopupKhuVucDaiChien GetPopupKhuVucDaiChien()
    {
        return GetPopup<PopupKhuVucDaiChien>();
    }

    public DiePopup GetPopupDie()
    {
        return GetPopup<DiePopup>();
    }

    PopupCommunicate GetPopupCommunicate()
    {
        return GetPopup<PopupCommunicate>();
    }

    PopupPk GetPopupPk()
    {
        return GetPopup<PopupPk>();
    }

    PopupSearching GetPopupSearching()
    {
        return GetPopup<PopupSearching>();
    }

    PopupHuongDan GetPopupHuongdan()
    {
        return GetPopup<PopupHuongDan>();
    }

    PopupKyGui GetPopupKyGui()
    {
        return GetPopup<PopupKyGui>();
    }

    popupChangeAtm GetPopupChangeAtm()
    {
        return GetPopup<popupChangeAtm>();
    }

    popupSendKc GetPopupSendKc()
    {
        return GetPopup<popupSendKc>();
    }

    Rigister GetPopupRegister()
    {
        return GetPopup<Rigister>();
    }


    PopupQuaTanThu GetPopupQuaTanThu()
    {
        return GetPopup<PopupQuaTanThu>();
    }

    DoiChucVuGiaToc GetPopupDoiChucVu()
    {
        return GetPopup<DoiChucVuGiaToc>();
    }

    PopupPhoBan GetPopupPhoban()
    {
        return GetPopup<PopupPhoBan>();
    }


    PopupRanking GetPopupRanking()
    {
        return GetPopup<PopupRanking>();
    }

    PopupReward GetPopupReward()
    {
        return GetPopup<PopupReward>();
    }

    PopupMoney GetPopupMoney()
    {
        return GetPopup<PopupMoney>();
    }

    private PopupCuongHoa GetPopupCuongHoa()
    {
        return GetPopup<PopupCuongHoa>();
    }

    private PopupShop GetPopupShop()
    {
        return GetPopup<PopupShop>();
    }

    TabNhiemVu GetTabNhiemVu()
    {
        return GetPopup<TabNhiemVu>();
    }

    PopupDoiMk GetPopupDoiMk()
    {
        // Unlike the GetPopup lookups, this goes through LoadPopup with the prefab path and no
        // callback, so the password popup is resolved through the loader rather than only by
        // searching existing children.
        return LoadPopup<PopupDoiMk>(StringConfig.Popup_DoiMk, null);
    }

    PopupDoiMKLv2 GetPopupDoiMkLv2()
    {
        return LoadPopup<PopupDoiMKLv2>(StringConfig.Popup_DoiMkLv2, null);
    }

    /// <summary>
    /// Returns the same type as GetPopupDoiMkLv2 but only searches the existing children, inactive
    /// included, without loading. It gives null when that popup is not under the manager yet.
    /// </summary>
    PopupDoiMKLv2 GetPopupSetMkLv2()
    {
        return gameObject.GetComponentInChildren<PopupDoiMKLv2>(true);
    }

    PopupTaiKhoan GetPopupTaiKhoan()
    {
        return LoadPopup<PopupTaiKhoan>(StringConfig.Popup_TaiKhoan, null);
    }

    /// <summary>
    /// Searches the children directly, inactive included, which is the same search as GetPopup.
    /// </summary>
    TabGiaToc GetPopupGiaToc()
    {
        return gameObject.GetComponentInChildren<TabGiaToc>(true);
    }


    private PopupMenu GetPopupMenu()
    {
        return GetPopup<PopupMenu>();
    }

    PopupWorldMap GetPopupWorldMap()
    {
        return GetPopup<PopupWorldMap>();
    }


    private TabAuto GetTabAuto()
    {
        return GetPopup<TabAuto>();
    }

    PopupNpcChat GetPopupNpcChat()
    {
        return GetPopup<PopupNpcChat>();
    }

    private PopupNpcChat1 GetPopupNpcChat1()
    {
        return GetPopup<PopupNpcChat1>();
    }

    public PopupBanbeReq GetUiBanBeReq()
    {
        return gameObject.GetComponentInChildren<PopupBanbeReq>(true);
    }

    public CreateGiaToc GetPopupCreateGiaToc()
    {
        return gameObject.GetComponentInChildren<CreateGiaToc>(true);
    }

    /// <summary>
    /// The popup of type T under UiManager, or null when none is loaded (UiBanBe closes a tooltip with it).
    /// </summary>
    public T GetPopup<T>() where T : Component
    {
        // Because of the true argument, a hidden popup is still found. GetComponentInChildren also
        // checks the manager's own GameObject first. When two components of type T exist, the
        // first one in hierarchy order is returned.
        return gameObject.GetComponentInChildren<T>(true);
    }

    public PopupOtherCharacter GetPopupotherCharacter()
    {
        return GetPopup<PopupOtherCharacter>();
    }

    public PopupTrade GetPopupTrade()
    {
        return GetPopup<PopupTrade>();
    }

    public void AddSub_ActionTrade(UnityEngine.Events.UnityAction<int> callback)
    {
        // The callbacks are chained on a multicast delegate. Adding the same callback twice makes
        // it run twice per invocation, and it then needs two removals.
        _subActionTrade += callback;
    }

    public void RemoveSub_ActionTrade(UnityEngine.Events.UnityAction<int> callback)
    {
        // Removes the last added occurrence of the callback. Removing one that was never added
        // leaves the chain unchanged.
        _subActionTrade -= callback;
    }

    public PopupUocRongThan GetPopupUocRongThan()
    {
        return GetPopup<PopupUocRongThan>();
    }

    /// <summary>
    /// Performs the same lookup as GetPopupInfoDeTu, so both methods return the same PopupInfoDeTu
    /// instance.
    /// </summary>
    public PopupInfoDeTu GetPopupotherDeTu()
    {
        return GetPopup<PopupInfoDeTu>();
    }

    public PopupInfoDeTu GetPopupInfoDeTu()
    {
        return GetPopup<PopupInfoDeTu>();
    }

    public PopupDauThan GetPopupDauThan()
    {
        return GetPopup<PopupDauThan>();
    }

    /// <summary>
    /// The tree-upgrade popup, loaded (hidden behind the tree popup's move) when none is yet.
    /// </summary>
    public PopupNangCapDauThan GetPopupNangCapDauThan()
    {
        return LoadPopup<PopupNangCapDauThan>(StringConfig.Popup_NangCapDauThan, null);
    }

    public PopupPhuPhepSaoDen GetPopupPhuPhepSaoDen()
    {
        return GetPopup<PopupPhuPhepSaoDen>();
    }

    public PopupBST GetPopuspBST()
    {
        return GetPopup<PopupBST>();
    }

    public PopupTeleNRNamek GetPopupTeleNRNamek()
    {
        return GetPopup<PopupTeleNRNamek>();
    }

    #endregion

    #region OpenPooup

    public void ShowPopupShowInfoEquip(
        EquipPB equipData, ItemState itemState)
    {
        // Wraps the network EquipPB in an EquipData so that both overloads end in the EquipData
        // version.
        ShowPopupShowInfoEquip(new EquipData(equipData), itemState);
    }

    public void ShowPopupShowInfoEquip(
        EquipData equipData, ItemState itemState)
    {
        LoadPopup<PopupShowInfoEquip>(StringConfig.Popup_ShowInfoEquip, (npc) => npc.Show());
    }

    private bool IsFromBSTState()
    {
        return true;
    }

    public void ShowPopupShowInfoItem(
        long idvatpham, long soluong, ItemState itemState)
    {
        // Only shows a popup that is already under the manager; this method never loads the
        // prefab. When none is found, nothing happens.
        PopupShowInfoItem popup = GetPopupShowInfoItem();
        if (popup)
        {
            // The popup is activated before Show runs, so Show works on an active object. The item
            // info is looked up with the id cast to int. Under C#'s default unchecked conversion,
            // an id beyond the int range wraps to a different key.
            popup.gameObject.SetActive(true);
            popup.Show(idvatpham, soluong, ItemManager.GetItemInfo((int)idvatpham), itemState);
        }
    }

    public void ShowPopupShowInfoItem(
        long idvatpham, long soluong, ItemState itemState,
        int fakelevel, string fakeDes)
    {
        // This is the same path as the overload above, but it passes the caller's level and
        // description through to Show in place of the item's own values.
        PopupShowInfoItem popup = GetPopupShowInfoItem();
        if (popup)
        {
            popup.gameObject.SetActive(true);
            popup.Show(idvatpham, soluong, ItemManager.GetItemInfo((int)idvatpham), itemState, fakelevel, fakeDes);
        }
    }

    public void ShowPopupShowInfoItem(
        EquipData equipData, ItemState itemState,
        long idvatpham, long soluong)
    {
        ShowPopupShowInfoItem(idvatpham, soluong, itemState);
    }

    public void ClosePopupShowInfoEquip()
    {
        // A missing popup is ignored, so calling this when the equipment popup was never opened
        // does nothing.
        PopupShowInfoEquip popup = GetPopupShowInfoEquip();
        if (popup)
        {
            popup.Close();
        }
    }


    public void CloseTabTinNhan()
    {
        // Closes the messages tab only when it exists under the manager, inactive included.
        TabTinNhan popup = GetTabTinNhan();
        if (popup)
        {
            popup.Close();
        }
    }

    /// <summary>
    /// Hides the item popup; its own Close comes here, so this does not call it back.
    /// </summary>
    public void ClosePopupShowInfoItem()
    {
        PopupShowInfoItem popup = GetPopupShowInfoItem();
        if (popup)
        {
            popup.Dispose();
            popup.gameObject.SetActive(false);
        }
    }

    public void ShowPopUpUpgradeTiemNang(
        int type, int point)
    {
        // The lambda captures type and point, so the popup receives them when LoadPopup hands it
        // over.
        LoadPopup<PopupUpgradeTiemNang>(StringConfig.Popup_UpgradeTiemNang, (npc) => npc.Show(type, point));
    }

    public void ClosePopUpUpgradeTiemNang()
    {
        // A missing popup is ignored, so calling this when the popup was never opened does
        // nothing.
        PopupUpgradeTiemNang popup = GetPopUpUpgradeTiemNang();
        if (popup)
        {
            popup.Close();
        }
    }

    public void ShowPopupTrade(PlayerProperties[] playerProperties)
    {
        // The player array passes straight into the trade popup's Show.
        LoadPopup<PopupTrade>(StringConfig.Popup_Trade, (npc) => npc.Show(playerProperties));
    }

    public void ShowTabAuto()
    {
        LoadPopup<TabAuto>(StringConfig.Popup_TabAuto, (npc) => npc.Show());
    }

    public void CloseTabAuto()
    {
        // Closes the auto tab only when it has been loaded.
        TabAuto popup = GetTabAuto();
        if (popup)
        {
            popup.Close();
        }
    }

    public void ShowPopUpCharacter()
    {
        LoadPopup<PopupCharacter>(StringConfig.Popup_Character, (npc) => npc.Show());
    }

    public void ShowTabTinhNang()
    {
        LoadPopup<TabTinhNang>(StringConfig.Popup_TabTinhNang, (npc) => npc.Show());
    }

    public void ShowTabTinNhan()
    {
        LoadPopup<TabTinNhan>(StringConfig.Popup_TabTinNhan, (npc) => npc.Show());
    }

    /// <summary>
    /// The settings are a tab of TabTinhNang (its UiCaiDat): opens it on that tab.
    /// </summary>
    public void ShowUiCaiDat()
    {
        // The order matters. Show opens TabTinhNang, CloseAllTab then hides whatever tab Show
        // brought up, and only after that is the settings tab shown. Done in any other order,
        // another tab could stay visible over the settings.
        LoadPopup<TabTinhNang>(StringConfig.Popup_TabTinhNang, (npc) =>
        {
            npc.Show();
            npc.CloseAllTab();
            npc.GetUiCaiDat().Show();
        });
    }

    public void ShowPopupNapLevel(int packId)
    {
        LoadPopup<PopupNapLevel>(StringConfig.Popup_NapLevel, (npc) => npc.Show());
    }

    public void ShowPopupVongQuay()
    {
        LoadPopup<VongQuay>(StringConfig.Popup_VongQuay, (npc) => npc.Show());
    }

    /// <summary>
    /// The disciple screen is the UeTho popup, so this opens the same popup as ShowPopupUeTho.
    /// </summary>
    public void ShowPopUpDeTu()
    {
        ShowPopupUeTho();
    }

    public void ClosePopUpCharacter()
    {
        // Closes the character popup only when one exists under the manager.
        PopupCharacter popup = GetPopUpCharacter();
        if (popup)
        {
            popup.Close();
        }
    }

    UeThoPopup GetPopupUeTho()
    {
        return GetPopup<UeThoPopup>();
    }

    public void ShowPopupUeTho()
    {
        // Loads the disciple popup if needed and shows it through the callback.
        LoadPopup<UeThoPopup>(StringConfig.Popup_UeTho, (npc) => npc.Show());
    }

    public void ClosePopupUeTho()
    {
        UeThoPopup popup = GetPopupUeTho();
        if (popup)
        {
            popup.Close();
        }
    }

    /// <summary>
    /// Closes the disciple popup and runs the action that opens the next screen once it has closed.
    /// </summary>
    public void ClosePopupUeThoNavigateAway(System.Action openTarget)
    {
        // When no disciple popup is under the manager, openTarget never runs, so the next screen
        // does not open either.
        UeThoPopup popup = GetPopupUeTho();
        if (popup)
        {
            popup.CloseThen(openTarget);
        }
    }
    
    public void ClosePopupUeThoShowNhanVat()
    {
        // Passing ShowPopUpCharacter as the action opens the character popup only after the
        // disciple popup has finished closing.
        ClosePopupUeThoNavigateAway(ShowPopUpCharacter);
    }

    
    public void ShowPopupOtherCharacter(InfoOtherPlayerPB otherCharacterPB)
    {
        LoadPopup<PopupOtherCharacter>(StringConfig.Popup_OtherCharacter, (npc) => npc.Show());
    }

    public void ShowPopUpUpgradeSkill(int index)
    {
        // The index is captured by the lambda and passed to Show.
        LoadPopup<PopupUpgradeSkill>(StringConfig.Popup_UpgradeSkill, (npc) => npc.Show(index));
    }

    public void ShowPopUpUpgradeBiThuat(
        int id, TypeCharacter typeCharacter)
    {
        // Show runs first to open the popup in its default state, and ShowBiThuat then switches it
        // to the view for the given id and character type.
        LoadPopup<PopupUpgradeSkill>(StringConfig.Popup_UpgradeSkill, (npc) =>
        {
            npc.Show();
            npc.ShowBiThuat(id, typeCharacter);
        });
    }

    public void ClosePopUpUpgradeSkill()
    {
        // Closes the skill popup only when it exists.
        PopupUpgradeSkill popup = GetPopupUpgradeSkill();
        if (popup)
        {
            popup.Close();
        }
    }

    public void ShowPopUpGanNhanThuat(int skill)
    {
        LoadPopup<PopupGanNhanThuat>(StringConfig.Popup_GanNhanThuat, (npc) => npc.Show());
    }

    public void ClosePopUpGanNhanThuat()
    {
        // Closes the assignment popup only when it exists.
        PopupGanNhanThuat popup = GetPopupGanNhanThuat();
        if (popup)
        {
            popup.Close();
        }
    }

    public void ShowPopUpGanBiThuat(int skill)
    {
        LoadPopup<PopupGanBiThuat>(StringConfig.Popup_GanBiThuat, (npc) =>
        {
            // The hero's slots as the game keeps them (Show reads them).
            SkillProperties[] slots = GameManager.Instance.GetSkillCharacter(GameManager.Instance.GetMyCharacter());
            Dictionary<int, SkillProperties> mapsSkill = new Dictionary<int, SkillProperties>();
            // Each slot is keyed by its position. For example, three returned slots give keys 0, 1
            // and 2. The slot array must not be null, because its Length is read without a check.
            for (int i = 0; i < slots.Length; i++)
            {
                mapsSkill[i] = slots[i];
            }
            // The slot map goes into SetupData together with the chosen skill, and a null is
            // passed for the middle argument.
            npc.SetupData(skill, null, mapsSkill);
            npc.Show(skill);
        });
    }

    public void ShowEmbeddedGanBiThuat(Transform parent)
    {
    }

    public void CloseEmbeddedGanBiThuat()
    {
    }

    public void BeginAssignBiThuat(int idSkill, TypeCharacter typeCharacter)
    {
    }

    Transform ResolveEquipBiThuatHolder()
    {
        return null;
    }

    public void ClosePopUpGanBiThuat()
    {
        // Closes the assignment popup only when it exists under the manager.
        PopupGanBiThuat popup = GetPopupGanBiThuat();
        if (popup)
        {
            popup.Close();
        }
    }

    void AttachGanBiThuatToModalRoot()
    {
    }

    public void ShowPopUpKhuVucdaiChien()
    {
        // Loads the war-zone popup with its prefab path and shows it once it is available.
        LoadPopup<PopupKhuVucDaiChien>(StringConfig.Popup_KhuVucDaiChien, (npc) => npc.Show());
    }

    #endregion
}
