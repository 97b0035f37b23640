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
    public List<ChatPB> _dataAll
    {
        get;
        set;
    }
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
    public void ShowPanelMoney(PopupBase popup)
    {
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
    
    
       /// <summary>
       /// Maps a ranking state id to a background skeleton asset. The id is cast to RankingState to
       /// pick an asset name, but the second switch has only a default branch, so every id,
       /// including MacDinh and values outside the enum, returns null.
       /// </summary>
       public SkeletonDataAsset LoadSpineBg(int id)
    {
        string des = "";
        // Casting an int that matches no RankingState member does not throw; it matches no case
        // and des stays empty.
        switch ((RankingState)id)
        {
            // MacDinh has no background, so des stays empty for it.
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
        // Only this switch decides the return value; des is computed above but never read, so
        // callers must handle null for every ranking state.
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
        // Asset name for the base equipment background; nothing below reads it.
        var des = "UI_bacgroud_nentrangbi1_Skeleton_SkeletonData";
        switch (level)
        {
            case 0:
                return null;
            default:
                return null;
        }
    }

    /// <summary>
    /// Returns the quality background skeleton for equipment; it ignores level and always returns
    /// null.
    /// </summary>
    public SkeletonDataAsset GetBgEquipQualitySpineName(int level)
    {
        var des = "UI_nentrangbi_bande_Skeleton_SkeletonData";
        return null;
    }

    /// <summary>
    /// Unity calls this when the component is destroyed; routing it through Dispose keeps teardown
    /// in one place that callers can also invoke directly.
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
        // The lambda captures nothing, so it holds no reference back to this component.
        GameManager.Instance.UpdateInfoMe += () =>
        {
        };
    }

    public void SetCheckPassLv2(bool active) { }

    public void SetStateUINV(Enum_StateUINhiemVu state) { }

    /// <summary>
    /// A new enum instance is the enum's zero value, so callers always receive the member equal to
    /// 0.
    /// </summary>
    public Enum_StateUINhiemVu GetStateUINhiemVu()
    {
        return new Enum_StateUINhiemVu();
    }

    /// <summary>
    /// Always false, so any code gated on the level-2 password treats it as not passed.
    /// </summary>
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

    /// <summary>
    /// Always 0 whatever SetMyID was given; nothing stores the id.
    /// </summary>
    public long GetMyId()
    {
        return 0;
    }

    #region popup

    public void CloseAllPopup()
    {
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

    TabTinhNang GetTabTinhNang()
    {
        return null;
    }

    public TabTinNhan GetTabTinNhan()
    {
        return null;
    }

    UiCaiDat GetUiCaiDat()
    {
        return null;
    }

    PopupNapLevel GetPopupNapLevel()
    {
        return null;
    }

    public VongQuay GetPopupVongQuay()
    {
        return null;
    }

    PopupUpgradeTiemNang GetPopUpUpgradeTiemNang()
    {
        return null;
    }

    public void UpdateKickBoTrangBi()
    {
    }

    PopupShowInfoEquip GetPopupShowInfoEquip()
    {
        return null;
    }

    PopupShowInfoItem GetPopupShowInfoItem()
    {
        return gameObject.GetComponentInChildren<PopupShowInfoItem>(true);
    }

    PopupUpgradeSkill GetPopupUpgradeSkill()
    {
        return null;
    }

    PopupGanNhanThuat GetPopupGanNhanThuat()
    {
        return null;
    }

    PopupGanBiThuat GetPopupGanBiThuat()
    {
        return null;
    }

    public PopupKhuVuc GetPopupKhuVuc()
    {
        TryGetPopup(out PopupKhuVuc popup);
        return popup;
    }

    public PopupKhuVucDaiChien GetPopupKhuVucDaiChien()
    {
        return null;
    }

    public DiePopup GetPopupDie()
    {
        return null;
    }

    PopupCommunicate GetPopupCommunicate()
    {
        return null;
    }

    PopupPk GetPopupPk()
    {
        return null;
    }

    PopupSearching GetPopupSearching()
    {
        return null;
    }

    PopupHuongDan GetPopupHuongdan()
    {
        return null;
    }

    PopupKyGui GetPopupKyGui()
    {
        return null;
    }

    popupChangeAtm GetPopupChangeAtm()
    {
        return null;
    }

    popupSendKc GetPopupSendKc()
    {
        return null;
    }

    Rigister GetPopupRegister()
    {
        return null;
    }


    PopupQuaTanThu GetPopupQuaTanThu()
    {
        return null;
    }

    DoiChucVuGiaToc GetPopupDoiChucVu()
    {
        return null;
    }

    PopupPhoBan GetPopupPhoban()
    {
        return null;
    }


    PopupRanking GetPopupRanking()
    {
        return null;
    }

    PopupReward GetPopupReward()
    {
        return null;
    }

    PopupMoney GetPopupMoney()
    {
        return null;
    }

    private PopupCuongHoa GetPopupCuongHoa()
    {
        return null;
    }

    private PopupShop GetPopupShop()
    {
        return null;
    }

    TabNhiemVu GetTabNhiemVu()
    {
        return null;
    }

    PopupDoiMk GetPopupDoiMk()
    {
        return gameObject.GetComponentInChildren<PopupDoiMk>(true);
    }

    PopupDoiMKLv2 GetPopupDoiMkLv2()
    {
        return gameObject.GetComponentInChildren<PopupDoiMKLv2>(true);
    }

    PopupDoiMKLv2 GetPopupSetMkLv2()
    {
        return gameObject.GetComponentInChildren<PopupDoiMKLv2>(true);
    }

    PopupTaiKhoan GetPopupTaiKhoan()
    {
        return gameObject.GetComponentInChildren<PopupTaiKhoan>(true);
    }

    TabGiaToc GetPopupGiaToc()
    {
        return gameObject.GetComponentInChildren<TabGiaToc>(true);
    }


    private PopupMenu GetPopupMenu()
    {
        return null;
    }

    PopupWorldMap GetPopupWorldMap()
    {
        return null;
    }


    private TabAuto GetTabAuto()
    {
        return null;
    }

    PopupNpcChat GetPopupNpcChat()
    {
        return null;
    }

    private PopupNpcChat1 GetPopupNpcChat1()
    {
        return null;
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
        return gameObject.GetComponentInChildren<T>(true);
    }

    public PopupOtherCharacter GetPopupotherCharacter()
    {
        return null;
    }

    public PopupTrade GetPopupTrade()
    {
        return null;
    }

    public void AddSub_ActionTrade(UnityEngine.Events.UnityAction<int> callback)
    {
        _subActionTrade += callback;
    }

    public void RemoveSub_ActionTrade(UnityEngine.Events.UnityAction<int> callback)
    {
        _subActionTrade -= callback;
    }

    public PopupUocRongThan GetPopupUocRongThan()
    {
        return null;
    }

    public PopupInfoDeTu GetPopupotherDeTu()
    {
        return null;
    }

    public PopupInfoDeTu GetPopupInfoDeTu()
    {
        return null;
    }

    public PopupDauThan GetPopupDauThan()
    {
        return null;
    }

    public PopupNangCapDauThan GetPopupNangCapDauThan()
    {
        return null;
    }

    public PopupPhuPhepSaoDen GetPopupPhuPhepSaoDen()
    {
        return null;
    }

    public PopupBST GetPopuspBST()
    {
        return null;
    }

    public PopupTeleNRNamek GetPopupTeleNRNamek()
    {
        return null;
    }

    #endregion

    #region OpenPooup

    public void ShowPopupShowInfoEquip(
        EquipPB equipData, ItemState itemState)
    {
    }

    public void ShowPopupShowInfoEquip(
        EquipData equipData, ItemState itemState)
    {
    }

    /// <summary>
    /// Always true, so any branch that asks whether the info popup came from the BST state takes
    /// the BST path.
    /// </summary>
    private bool IsFromBSTState()
    {
        return true;
    }

    public void ShowPopupShowInfoItem(
        long idvatpham, long soluong, ItemState itemState)
    {
        PopupShowInfoItem popup = GetPopupShowInfoItem();
        if (popup)
        {
            popup.gameObject.SetActive(true);
            popup.Show(idvatpham, soluong, ItemManager.GetItemInfo((int)idvatpham), itemState);
        }
    }

    /// <summary>
    /// Overload that also carries a display level and description for the item, alongside the id,
    /// quantity and state.
    /// </summary>
    public void ShowPopupShowInfoItem(
        long idvatpham, long soluong, ItemState itemState,
        int fakelevel, string fakeDes)
    {
        PopupShowInfoItem popup = GetPopupShowInfoItem();
        if (popup)
        {
            popup.gameObject.SetActive(true);
            popup.Show(idvatpham, soluong, ItemManager.GetItemInfo((int)idvatpham), itemState, fakelevel, fakeDes);
        }
    }

    /// <summary>
    /// Overload for items backed by an EquipData object plus the item id and quantity.
    /// </summary>
    public void ShowPopupShowInfoItem(
        EquipData equipData, ItemState itemState,
        long idvatpham, long soluong)
    {
    }

    public void ClosePopupShowInfoEquip()
    {
    }


    public void CloseTabTinNhan()
    {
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
    }

    public void ClosePopUpUpgradeTiemNang()
    {
    }

    public void ShowPopupTrade(PlayerProperties[] playerProperties)
    {
    }

    public void ShowTabAuto()
    {
    }

    public void CloseTabAuto()
    {
    }

    public void ShowPopUpCharacter()
    {
    }

    public void ShowTabTinhNang()
    {
    }

    public void ShowTabTinNhan()
    {
    }

    public void ShowUiCaiDat()
    {
    }

    public void ShowPopupNapLevel(int packId)
    {
    }

    public void ShowPopupVongQuay()
    {
    }

    public void ShowPopUpDeTu()
    {
    }

    public void ClosePopUpCharacter()
    {
    }

    UeThoPopup GetPopupUeTho()
    {
        return null;
    }

    public void ShowPopupUeTho()
    {
    }

    public void ClosePopupUeTho()
    {
    }

    /// <summary>
    /// Takes the action that opens the next screen after this popup closes; the body never invokes
    /// it.
    /// </summary>
    public void ClosePopupUeThoNavigateAway(System.Action openTarget)
    {
    }
    
    public void ClosePopupUeThoShowNhanVat()
    {
    }

    
    public void ShowPopupOtherCharacter(InfoOtherPlayerPB otherCharacterPB)
    {
    }

    public void ShowPopUpUpgradeSkill(int index)
    {
    }

    public void ShowPopUpUpgradeBiThuat(
        int id, TypeCharacter typeCharacter)
    {
    }

    public void ClosePopUpUpgradeSkill()
    {
    }

    public void ShowPopUpGanNhanThuat(int skill)
    {
    }

    public void ClosePopUpGanNhanThuat()
    {
    }

    public void ShowPopUpGanBiThuat(int skill)
    {
    }

    /// <summary>
    /// Takes the parent transform under which the embedded panel would be placed.
    /// </summary>
    public void ShowEmbeddedGanBiThuat(Transform parent)
    {
    }

    public void CloseEmbeddedGanBiThuat()
    {
    }

    /// <summary>
    /// Assignment is keyed by skill id and character type, matching ShowPopUpUpgradeBiThuat.
    /// </summary>
    public void BeginAssignBiThuat(int idSkill, TypeCharacter typeCharacter)
    {
    }

    /// <summary>
    /// Always null, so callers must not assume a holder transform exists.
    /// </summary>
    Transform ResolveEquipBiThuatHolder()
    {
        return null;
    }

    public void ClosePopUpGanBiThuat()
    {
    }

    void AttachGanBiThuatToModalRoot()
    {
    }

    public void ShowPopUpKhuVucdaiChien()
    {
    }

    #endregion
}
