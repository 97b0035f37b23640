/*
 * Routes server messages to the screens that want them, and opens or closes popups on request.
 * Each message kind has a set of three methods: Add and Remove subscribe or unsubscribe a handler
 * on that kind's delegate field, and Call passes a message to every handler subscribed at that
 * moment. Popup openers go through LoadPopup, which reuses a popup already built under this
 * manager or builds it from its prefab. The companion (DeTu) updates change only the pet that
 * GameManager.GetMaxHighestScoreDetu returns. Red-dot ids gather in listRedDoteNotice and are
 * rebroadcast to subscribers whenever ids are added.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using DataResponsePB;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class UiManager : MonoBehaviour
{
    /// <summary>
    /// Add, Remove and Call methods come in sets per server message type, and a panel should remove
    /// the same delegate instance it added. A new lambda on removal does not match the one
    /// registered.
    /// </summary>
    public void RemoveHandleServerNotive(UnityAction<string> unityAction) {
        // Delegate subtraction removes only the most recent matching registration, so a handler
        // added twice still runs once after one removal; removing a handler that was never added
        // leaves the field unchanged.
        serverNotiveAction -= unityAction;
    }
    public void CallUpDataServerNotive(string note) {
        // The null-conditional invoke drops the message when no one is subscribed. Handlers run in
        // the order they were added, and an exception thrown by one of them stops the handlers
        // after it.
        serverNotiveAction?.Invoke(note);
    }
    public void AddHandleArea(UnityAction<ListAreaInfoPB> unityAction) {
        
    }
    public void RemoveHandleArea(UnityAction<ListAreaInfoPB> unityAction) {
        
    }
    public void CallUpDataArea(ListAreaInfoPB note) {
        
    }
    public void AddHandleListCode(UnityAction<ListPBLongString> unityAction) {
        // += does not check for duplicates: a panel that subscribes each time it opens, without
        // removing on close, gets every message once per subscription.
        listCode += unityAction;
    }
    public void RemoveHandleListCode(UnityAction<ListPBLongString> unityAction) {
        listCode -= unityAction;
    }
    public void CallDataListCode(ListPBLongString note) {
        listCode?.Invoke(note);
    }
    public void AddHandlePhucLoiOnl(UnityAction<PhucLoiDataPB> unityAction) {
        PhucLoiOnlData += unityAction;
    }
    public void RemoveHandlePhucLoiOnl(UnityAction<PhucLoiDataPB> unityAction) {
        PhucLoiOnlData -= unityAction;
    }
    public void CallDataPhucLoiOnl(PhucLoiDataPB note) {
        PhucLoiOnlData?.Invoke(note);
    }
    public void AddHandleSyvazaTuuData(UnityAction<SyvazaTuuPB> unityAction) {
        
    }
    public void RemoveHandleSyvazaTuuData(UnityAction<SyvazaTuuPB> unityAction) {
        
    }
    public void CallDataSyvazaTuuData(SyvazaTuuPB note) {
        
    }
    public void AddHandleInfoBossData(UnityAction<BossWordlInfoPB> unityAction) {
        InfoBossData += unityAction;
    }
    public void RemoveHandleInfoBossData(UnityAction<BossWordlInfoPB> unityAction) {
        InfoBossData -= unityAction;
    }
    public void CallDataInfoBossData(BossWordlInfoPB note) {
        InfoBossData?.Invoke(note);
    }
    public void AddHandleInfodiemdanh(UnityAction<PBIntBool> unityAction) {
        // The attendance (diemdanh) set uses its own field, separate from the stored login day
        // that Shortcut.GetPreferenceLogin reads.
        diemdanhdata += unityAction;
    }
    public void RemoveHandleInfodiemdanh(UnityAction<PBIntBool> unityAction) {
        diemdanhdata -= unityAction;
    }
    public void CallDataInfodiemdanh(PBIntBool note) {
        diemdanhdata?.Invoke(note);
    }
    public void AddHandleSoLuongPLayerVoDai(UnityAction<PBInt> unityAction) {
        // The arena and clan-war player counts both carry PBInt but use separate fields, so a
        // subscriber to one never sees the other's count.
        SoLuongPLayerVoDai += unityAction;
    }
    public void RemoveHandleSoLuongPLayerVoDai(UnityAction<PBInt> unityAction) {
        SoLuongPLayerVoDai -= unityAction;
    }
    public void CallDataInfoSoLuongPLayerVoDai(PBInt note) {
        SoLuongPLayerVoDai?.Invoke(note);
    }
    public void AddHandleSoLuongPLayerGiaTocChien(UnityAction<PBInt> unityAction) {
        SoLuongGiaTocChien += unityAction;
    }
    public void RemoveHandleSoLuongPLayerGiaTocChien(UnityAction<PBInt> unityAction) {
        SoLuongGiaTocChien -= unityAction;
    }
    public void CallDataInfoSoLuongPLayerGiaTocChien(PBInt note) {
        SoLuongGiaTocChien?.Invoke(note);
    }
    public void AddHandleUpdateUiSoLuongVp(UnityAction unityAction) {
        
    }
    public void RemoveHandleUpdateUiSoLuongVp(UnityAction unityAction) {
        
    }
    public void CallUpdateUiSoLuongVp() {
        
    }
    public void AddHandleUpdateUiNapTuan(UnityAction<PBListIntInt> unityAction) {
        callUpdateNapTuan += unityAction;
    }
    public void RemoveHandleUpdateUiNapTuan(UnityAction<PBListIntInt> unityAction) {
        callUpdateNapTuan -= unityAction;
    }
    public void CallUpdateUiNapTuan(PBListIntInt pBListIntInt) {
        callUpdateNapTuan?.Invoke(pBListIntInt);
    }
    public void AddHandleUpdateGoiHoTro(UnityAction<PhucLoiDataPB> unityAction) {
        // GoiHoTro, KmTuan, GoiNangDong and InfoNapLevel all carry PhucLoiDataPB, but each has its
        // own field, so calling one set never reaches another set's subscribers even though the
        // payload type matches.
        callUpdateGoiHoTro += unityAction;
    }
    public void RemoveHandleUpdateGoiHoTro(UnityAction<PhucLoiDataPB> unityAction) {
        callUpdateGoiHoTro -= unityAction;
    }
    /// <summary>
    /// The parameter is named pBListIntInt but its type is PhucLoiDataPB; go by the type.
    /// </summary>
    public void CallUpdateGoiHoTro(PhucLoiDataPB pBListIntInt) {
        callUpdateGoiHoTro?.Invoke(pBListIntInt);
    }
    public void AddHandleUpdateKmTuan(UnityAction<PhucLoiDataPB> unityAction) {
        callUpdatekmTuan += unityAction;
    }
    public void RemoveHandleUpdateKmTuan(UnityAction<PhucLoiDataPB> unityAction) {
        callUpdatekmTuan -= unityAction;
    }
    public void CallUpdateKmTuan(PhucLoiDataPB pBListIntInt) {
        callUpdatekmTuan?.Invoke(pBListIntInt);
    }
    public void AddHandleUpdateGoiNangDong(UnityAction<PhucLoiDataPB> unityAction) {
        callUpdateGoiNangDong += unityAction;
    }
    public void RemoveHandleUpdateGoiNangDong(UnityAction<PhucLoiDataPB> unityAction) {
        callUpdateGoiNangDong -= unityAction;
    }
    public void CallUpdateGoiNangDong(PhucLoiDataPB pBListIntInt) {
        callUpdateGoiNangDong?.Invoke(pBListIntInt);
    }
    /// <summary>
    /// The Add method says GoiGoiNapTet but the Call method says GoiNapTet, so a name search for
    /// one will miss the other.
    /// </summary>
    public void AddHandleUpdateGoiGoiNapTet(UnityAction<BattlePassPB> unityAction) {
        // The backing field is callUpdateGoiNapTet, the same field the Call method invokes, so the
        // two names refer to one channel.
        callUpdateGoiNapTet += unityAction;
    }
    public void RemoveHandleUpdateGoiGoiNapTet(UnityAction<BattlePassPB> unityAction) {
        callUpdateGoiNapTet -= unityAction;
    }
    public void CallUpdateGoiNapTet(BattlePassPB pBListIntInt) {
        callUpdateGoiNapTet?.Invoke(pBListIntInt);
    }
    public void AddHandleUpdateGoiHoanTra(UnityAction<PBIntInt> unityAction) {
        callUpdateGoiHoanTra += unityAction;
    }
    public void RemoveHandleUpdateGoiHoanTra(UnityAction<PBIntInt> unityAction) {
        callUpdateGoiHoanTra -= unityAction;
    }
    /// <summary>
    /// The parameter name says list, but the type is a single PBIntInt.
    /// </summary>
    public void CallUpdateGoiHoanTra(PBIntInt pBListIntInt) {
        callUpdateGoiHoanTra?.Invoke(pBListIntInt);
    }
    public void AddHandleUpdateInfoNapLevel(UnityAction<PhucLoiDataPB> unityAction) {
        callUpdateInfoNapLevel += unityAction;
    }
    public void RemoveHandleUpdateInfoNapLevel(UnityAction<PhucLoiDataPB> unityAction) {
        callUpdateInfoNapLevel -= unityAction;
    }
    public void CallUpdateInfoNapLevel(PhucLoiDataPB pb) {
        callUpdateInfoNapLevel?.Invoke(pb);
    }
    public void AddHandleUpdateChucvugiatoc(UnityAction<PBIntLong> unityAction) {
        callUpdateChucvugiatoc += unityAction;
    }
    public void RemoveHandleUpdateChucvugiatoc(UnityAction<PBIntLong> unityAction) {
        callUpdateChucvugiatoc -= unityAction;
    }
    public void CallUpdateChucvugiatoc(PBIntLong pBListIntInt) {
        callUpdateChucvugiatoc?.Invoke(pBListIntInt);
    }
    /// <summary>
    /// The Add method of this set is named topBossTg while its Remove and Call methods use
    /// topDameBossTg; search for both names when tracing subscribers.
    /// </summary>
    public void AddHandleUpdatetopBossTg(UnityAction<ListPBLongString> unityAction) {
        // All three methods of this set share the topDameOmega field, so the Tg names and the
        // Omega field describe one channel.
        topDameOmega += unityAction;
    }
    public void RemoveHandleUpdatetopDameBossTg(UnityAction<ListPBLongString> unityAction) {
        topDameOmega -= unityAction;
    }
    public void CallUpdatetopDameBossTg(ListPBLongString listPBLongString) {
        topDameOmega?.Invoke(listPBLongString);
    }
    public  void AddHandlePhoBanPanel(UnityAction<BattleStatePB> unityAction) {
        // Subscribers to this field are reached both by direct CallPhoBanPanel calls and by
        // ShowPopupBattleUI, which calls it after updating the banner.
        BattleStatePBAction += unityAction;
    }
    public  void RemoveHandlePhoBanPanel(UnityAction<BattleStatePB> unityAction) {
        BattleStatePBAction -= unityAction;
    }
    public  void CallPhoBanPanel(BattleStatePB pb) {
        BattleStatePBAction?.Invoke(pb);
    }

    /// <summary>
    /// Shows a battle's state on the battle banner the Gameplay scene holds (found once, as the
    /// money bar is) and hands it to the dungeon panel's subscribers.
    /// </summary>
    public void ShowPopupBattleUI(BattleStatePB pb) {
        // FindObjectOfType with true also finds an inactive banner. The result is cached in
        // popupBattleUI, so the scene search repeats only while none has been found.
        if (popupBattleUI == null) popupBattleUI = FindObjectOfType<BattleUiPopup>(true);
        // The banner is activated before Show, since the search may have returned it inactive.
        popupBattleUI.gameObject.SetActive(true);
        popupBattleUI.Show(pb.State, pb.Time, pb.Type, pb.nameMap);
        // Subscribers get the same pb only after the banner shows it, so a dungeon panel reacting
        // to it sees the banner already updated.
        CallPhoBanPanel(pb);
    }
    public  void AddHandleDataGiaTocChienPanel(UnityAction<PBListIntInt> unityAction) {
        BattleStatePBDataGiaTocChien += unityAction;
    }
    public  void RemoveHandleDataGiaTocChienPanel(UnityAction<PBListIntInt> unityAction) {
        BattleStatePBDataGiaTocChien -= unityAction;
    }
    public  void CallDataGiaTocChienPanel(PBListIntInt pb) {
        BattleStatePBDataGiaTocChien?.Invoke(pb);
    }
    public  void AddHandleDataThapPanel(UnityAction<PBInt> unityAction) {
        BattleStatePBDataThap += unityAction;
    }
    public  void RemoveHandleDataThapPanel(UnityAction<PBInt> unityAction) {
        BattleStatePBDataThap -= unityAction;
    }
    public  void CallDataThapPanel(PBInt pb) {
        BattleStatePBDataThap?.Invoke(pb);
    }
    public  void AddHandleDataPartyReq(UnityAction<ListCharacterPB> unityAction) {
        PartyReqAction += unityAction;
    }
    public  void RemoveHandleDataPartyReq(UnityAction<ListCharacterPB> unityAction) {
        PartyReqAction -= unityAction;
    }
    public  void CallPartyReq(ListCharacterPB pb) {
        PartyReqAction?.Invoke(pb);
    }
    public  void AddHandleOtherParty(UnityAction<ListToDoiShortPB> unityAction) {
        OtherPartyAction += unityAction;
    }
    public  void RemoveHandleOtherParty(UnityAction<ListToDoiShortPB> unityAction) {
        OtherPartyAction -= unityAction;
    }
    public  void CallOtherParty(ListToDoiShortPB pb) {
        OtherPartyAction?.Invoke(pb);
    }
    public  void AddHandleDisbanParty(UnityAction<PBLong> unityAction) {
        DisbanPartyAction += unityAction;
    }
    public  void RemoveHandleDisbanParty(UnityAction<PBLong> unityAction) {
        DisbanPartyAction -= unityAction;
    }
    public  void CallDisbanParty(PBLong pb) {
        DisbanPartyAction?.Invoke(pb);
    }
    public  void AddHandleLockParty(UnityAction<PBBool> unityAction) {
        LockPartyAction += unityAction;
    }
    public  void RemoveHandleLockParty(UnityAction<PBBool> unityAction) {
        LockPartyAction -= unityAction;
    }
    /// <summary>
    /// The extra "e" in CalleLockParty is part of the method name; callers must spell it the same
    /// way.
    /// </summary>
    public  void CalleLockParty(PBBool pb) {
        LockPartyAction?.Invoke(pb);
    }
    /// <summary>
    /// Always returns null here, so every caller must check the result before using the
    /// RectTransform.
    /// </summary>
    public  RectTransform GetRectCanvasFreeze( ) {
        return null;
    }
    /// <summary>
    /// The scene's fixed HUD canvas (its joystick and action panels).
    /// </summary>
    public  PanelCanvasInfoFreze GetCanvasInfoFreze() {
        return panelCanvasInfoFreze;
    }
    public void EnsureJoinMapUiPanels() {
        // canvasInfo.Init runs before GetInfoCharacter().Init, so the info canvas is set up before
        // its character panel is initialised.
        canvasInfo.Init();
        canvasInfo.GetInfoCharacter().Init();
        // The Get* results are discarded; these calls are made only for whatever the getters do
        // when called, and ShowPanelMoney is then called with null.
        canvasInfo.GetPanelMiniChat();
        panelCanvasInfoFreze.GetPanelMiniMap();
        panelCanvasInfoFreze.GetPanelJoystick();
        ShowPanelMoney(null);
    }
    /// <summary>
    /// The type argument defaults to 1 when omitted; callers that need another mode must pass it
    /// explicitly.
    /// </summary>
    public void ShowPopupRongThan(int type = 1)
    {
        // The lambda captures type, so Show gets the caller's mode whether the popup was just
        // built or found hidden and reactivated. If the prefab is missing, LoadPopup returns null
        // without calling the lambda, and nothing opens.
        LoadPopup<PopupUocRongThan>(StringConfig.Popup_UocRongThan, (npc) => npc.Show(type));
    }
    // Phương thức để đóng popup
    public void ClosePopupRongThan()
    {
        PopupUocRongThan popup = GetPopupUocRongThan();
        // Unity's bool conversion of a UnityEngine.Object is false for null and for a destroyed
        // object, so closing when no popup was built does nothing.
        if (popup)
        {
            popup.Close();
        }
    }
    public void ShowPopupInfoDetu(DeTuData data)
    {
        LoadPopup<PopupInfoDeTu>(StringConfig.Popup_InfoDeTu, (npc) =>
        {
            // Show runs before ShowInfo, so the data is filled into a popup that is already shown.
            npc.Show();
            npc.ShowInfo(data);
        });
    }
    public void ShowPopupNangCapDauThan()
    {
        LoadPopup<PopupNangCapDauThan>(StringConfig.Popup_NangCapDauThan, (npc) => npc.Show());
    }
    public  void ShowPopupDauThan()
    {
        LoadPopup<PopupDauThan>(StringConfig.Popup_DauThan, (npc) => npc.Show());
    }
    public void ShowPopupChonPhuPhep()
    {
        LoadPopup<PopupPhuPhepSaoDen>(StringConfig.Popup_PhuPhepSaoDen, (npc) => npc.Show());
    }

    public void ShowPopupBST()
    {
        LoadPopup<PopupBST>(StringConfig.Popup_BST, (npc) => npc.Show());
    }

    public void ShowPopupGioiThieu()
    {
        LoadPopup<TabGioiThieu>(StringConfig.Popup_GioiThieu, (npc) => npc.Show());
    }
    
    public void ClosePopupBST()
    {
        // The getter is spelled GetPopuspBST; close requests for the collection popup go through
        // it.
        PopupBST popup = GetPopuspBST();
        if (popup)
        {
            popup.Close();
        }
    }
    
    public void ShowPopupTeleRadarNamek()
    {
        LoadPopup<PopupTeleNRNamek>(StringConfig.Popup_TeleNRNamek, (npc) => npc.Show());
    }
    public  void AddHandleReddotNotice(UnityAction<List<int>> unityAction) {
        ReddotNoticeAction += unityAction;
    }
    public  void RemoveHandleReddotNotice(UnityAction<List<int>> unityAction) {
        ReddotNoticeAction -= unityAction;
    }
    /// <summary>
    /// This overload taking the list is private; outside code goes through the parameterless public
    /// CallReddotNotice or through AddDataToRedotList.
    /// </summary>
    void CallReddotNotice(List<int>  pb) {
        ReddotNoticeAction?.Invoke(pb);
    }
    public void CallReddotNotice() {
        // The manager's own list is passed, not a copy, so a subscriber that changes the list it
        // receives changes listRedDoteNotice itself.
        CallReddotNotice(listRedDoteNotice);
    }
    public void AddDataToRedotList(List<int> pb)
    {
        // FindAll tests each id against the list as it was before AddRange, so duplicates inside
        // pb are not filtered against each other. Example: list [3], pb [3, 5, 5] gives [5, 5] to
        // add, and the list becomes [3, 5, 5].
        listRedDoteNotice.AddRange(pb.FindAll(id => !listRedDoteNotice.Contains(id)));
        // Subscribers are notified after every call, even when every id in pb was already in the
        // list and nothing was added.
        CallReddotNotice();
    }
    public void AddDotActionToList(int actionId) 
    {
      
    }
    public void RemoveDotActionFormList(int actionId)
    {
        
    }
    public void RemoveRedDotPhoBan()
    {
       
    }
    public void Call_CallUpdateSkillTrangPhuc(object p0, bool p1)
    {
       
    }
    
    public void SetStateBST(TypeBST type)
    {
        
    }
    
    /// <summary>
    /// Returns the enum's default value, the member whose underlying value is zero, whatever was
    /// last passed to SetStateBST.
    /// </summary>
    public TypeBST GetStateBST()
    {
        return default(TypeBST);
    }

    public void ShowPopupOtherDeTu(DeTuOtherInfoPB otherCharacterPB)
    {
        // When the other player's deTuPb is null the popup is still shown, only without info;
        // otherwise the PB is wrapped in a new DeTuData for ShowInfo.
        LoadPopup<PopupInfoDeTu>(StringConfig.Popup_InfoDeTu, (npc) => { npc.Show(); if (otherCharacterPB.deTuPb != null) npc.ShowInfo(new DeTuData(otherCharacterPB.deTuPb)); });
    }
    public void UpdateTiemNangDeTu(DiemTiemNangDeTuPB pb)
    {
       
    }
        
    /// <summary>
    /// The id and the star value are separate arguments, so updating several pets means one call
    /// each.
    /// </summary>
    public void UpdateStarDeTu(long id,int _star)
    {
        // Only the pet returned by GetMaxHighestScoreDetu can change. Example: if that pet has id
        // 7, UpdateStarDeTu(7, 3) sets its star to 3, and UpdateStarDeTu(8, 3) does nothing.
        DeTuData deTu = GameManager.Instance.GetMaxHighestScoreDetu();
        if (deTu != null && deTu.id == id) deTu.star = _star;
    }
    public void removeDeTu(long _id)
    {
       
    }
    public void SetupDatetuPb(DeTuPB deTuPB)
    {
        
    }
    /// <summary>
    /// Props is keyed by an int property id with long values, the same shape UpdatequipDetu takes.
    /// </summary>
    public void UpdateInfoDetu(long _id, Dictionary<int, long> Props)
    {
        DeTuData deTu = GameManager.Instance.GetMaxHighestScoreDetu();
        // The same id check as the star update: Props for any other pet, or when no pet is
        // returned, are dropped without applying any key.
        if (deTu == null || deTu.id != _id) return;
        foreach (var prop in Props)
        {
            // Only the keys present in Props are written; stats missing from Props keep their
            // previous values.
            deTu.listChiSo[prop.Key] = prop.Value;
        }
    }
    public void UpdateLevelDeTu(long _id, int currValue)
    {
        DeTuData deTu = GameManager.Instance.GetMaxHighestScoreDetu();
        // The level is replaced outright by currValue, not added to it, so a repeated message
        // leaves the same level.
        if (deTu != null && deTu.id == _id) deTu.level = currValue;
    }
    public void UpdateExpDeTu(long _id, long currValue)
    {
        DeTuData deTu = GameManager.Instance.GetMaxHighestScoreDetu();
        // Like the level, the exp is set to the value sent, not increased by it.
        if (deTu != null && deTu.id == _id) deTu.exp = currValue;
    }
    public void UpdateSkinDeTu(long _id, long currValue)
    {
       
    }
    public void UpdatequipDetu(long id,Dictionary<int,long> Props)
    {
       
    }
    public  void UpdateUeThoTanSat(bool on)
    {
    }
}
