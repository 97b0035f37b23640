using System.Collections.Generic;
using MMO_RPG.Scripts;
using UnityEngine;
using JalnoVia.DesignPattern;
using JalnoVia;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using DG.Tweening;
using MMO_RPG.Scripts.UI.Speech_Bubble.NewBubbleNpc;
using UnityEngine.Events;
using JalnoVia.GalviVoTool;
using JalnoVia.GalviVoTool.Core;

public partial class GameManager : Singleton<GameManager>
{
    public int[] ListSuuTam { get; private set; }

    public void AddSub_SuuTam(UnityAction<int[]> callback)
    {
        Add(ref EventName.On_Update_SuuTam_Player, callback);
    }

    public void RemoveSub_SuuTam(UnityAction<int[]> callback)
    {
        Remove(ref EventName.On_Update_SuuTam_Player, callback);
    }

    /// <summary>
    /// Stores the incoming list and then notifies On_Update_SuuTam_Player subscribers.
    /// </summary>
    public void CallSub_ListSuuTam(int[] pb)
    {
        var rs = pb;
        // A list shorter than five is padded with -1 up to five entries, so listeners can index
        // slots 0 to 4; e.g. {7, 3} becomes {7, 3, -1, -1, -1}. A longer list is kept whole, and a
        // null list throws here.
        if (rs.Count() < 5)
        {
            rs = rs.Concat(Enumerable.Repeat(-1, 5 - rs.Count())).ToArray();
        }

        // The stored list is set before the event fires, so the argument listeners receive matches
        // ListSuuTam.
        ListSuuTam = rs;
        CallSub_SuuTam();
    }

    /// <summary>
    /// Re-raises the last stored list without changing it; before any CallSub_ListSuuTam the
    /// argument is null.
    /// </summary>
    public void CallSub_SuuTam()
    {
        EventName.On_Update_SuuTam_Player?.Invoke(ListSuuTam);
    }


    public DataResponsePB.DauThanPB dataDauThan { get; private set; }

    public void AddSub_DauThan(UnityAction<DataResponsePB.DauThanPB> callback)
    {
        Add(ref EventName.On_Update_DauThan_Text, callback);
    }

    public void RemoveSub_DauThan(UnityAction<DataResponsePB.DauThanPB> callback)
    {
        Remove(ref EventName.On_Update_DauThan_Text, callback);
    }

    /// <summary>
    /// Raises the text event with the stored dataDauThan, which UpdateDauThan set last.
    /// </summary>
    public void CallSub_DauThan()
    {
        EventName.On_Update_DauThan_Text?.Invoke(dataDauThan);
    }

    /// <summary>
    /// Raises the text event with the given data but does not store it, so a later parameterless
    /// call still sends the old dataDauThan.
    /// </summary>
    public void CallSub_DauThan(DataResponsePB.DauThanPB data)
    {
        EventName.On_Update_DauThan_Text?.Invoke(data);
    }

    /// <summary>
    /// Only stores the data; no event is raised, so callers must call CallSub_DauThan to refresh
    /// listeners.
    /// </summary>
    public void UpdateDauThan(DataResponsePB.DauThanPB pb)
    {
        dataDauThan = pb;
       
    }

    public int dauThanLvPB { get; private set; }

    public void AddSub_InfoDauThan(UnityAction<int> callback)
    {
        Add(ref EventName.On_Update_DauThan, callback);
    }

    public void RemoveSub_InfoDauThan(UnityAction<int> callback)
    {
        Remove(ref EventName.On_Update_DauThan, callback);
    }

    /// <summary>
    /// Sends the given level without storing it; dauThanLvPB is left unchanged.
    /// </summary>
    public void CallSub_LvDauThan(int lv)
    {
        EventName.On_Update_DauThan?.Invoke(lv);
    }

    /// <summary>
    /// Sends dauThanLvPB, which nothing in this class sets, so it stays 0 unless assigned
    /// elsewhere.
    /// </summary>
    public void CallSub_LvDauThan()
    {
        EventName.On_Update_DauThan?.Invoke(dauThanLvPB);
    }


    public void UpdateListSkillDeTu(long id, int[] arraySkillNew)
    {

    }

    public void UpdateListBiThuatDeTu(long id, int[] arrayBiThuatNew)
    {
        
    }

    public void UpdateSkillEquipDeTu(DataResponsePB.PBListIntById pb)
    {
        
    }

    public void UpdateSkillEquipDeTu(DataResponsePB.PropsInfoPB pb)
    {
       
    }

    public void AddSubUpdateSkillEquipMain(UnityAction<Dictionary<int, long>> callback)
    {
        Add(ref EventName.On_Update_SkillMain_Slot, callback);
    }

    public void RemoveSubUpdateSkillEquipMain(UnityAction<Dictionary<int, long>> callback)
    {
        Remove(ref EventName.On_Update_SkillMain_Slot, callback);
    }


    public void UpdateSkillEquipMain(DataResponsePB.PBListInt pb)
    {
        
    }

    public void UpdateSkillEquipMain(DataResponsePB.PropsInfoPB pb)
    {
        
    }

    public void UpdateSkillEquipMain()
    {
        
    }

    
    /// <summary>
    /// Returns Vector3.zero when GetVeTinhById finds nothing for this id, so callers cannot tell a
    /// missing unit from one standing at the origin.
    /// </summary>
    public UnityEngine.Vector3 GetPosUeTho(long idInMap)
    {
        if (GetVeTinhById(idInMap) == null)
        {
            return Vector3.zero;
        }
        else if (GetMap()[idInMap].MotherId == GetMyId())
        {
            var hopTheObj = GetMap()[idInMap];
            return GetMap()[hopTheObj.MotherId].Character.transform.position;
        }
        else
        {
            // Any other found unit reports its own character position; this assumes the id is
            // present in GetMap() whenever GetVeTinhById returned non-null.
            return GetMap()[idInMap].Character.transform.position;
        }
    }

    public void ChangeCurrentManaUeTho(long id, long newValue)
    {
        
    }
    
    public void ChangeCurrentHpUeTho(long id, long newValue, long maxHP = 0)
    {
        
    }

    public void ChangeCurrentAvoidUeTho(long id, long newValue)
    {
        
    }

    public void ChangeCurrentAttackSpeedUeTho(long id, long newValue)
    {
        
    }

    public void ChangeCurrentDAMAGEUeTho(long id, long newValue)
    {
        
    }

    public void ChangeCurrentHpMaxUeTho(long id, long newValue)
    {
        
    }

    public void ChangeCurrentCritUeTho(long id, long newValue)
    {
        
    }

    public void SpawnPlayerFirstLogin()
    {
        
    }

    private void GetVeTinhInfo(VeTinhInfo obj)
    {
        
    }

    private void VoidCleanVeTinh()
    {
        
    }

    private void GetHopTheInfo(HopTheInfo obj)
    {
        
    }

    #region[GET VE TINH]

    private void UpdateKickBo(UpdateKickBoInfo obj)
    {
       
    }

    public void AddSub_CheckNamePlayerByFakeId(UnityAction<string> callback)
    {
        Add(ref EventName.CheckFakeIdName, callback);
    }

    public void RemoveSub_CheckNamePlayerByFakeId(UnityAction<string> callback)
    {
        Remove(ref EventName.CheckFakeIdName, callback);
    }

    /// <summary>
    /// Forwards the resolved name to every CheckFakeIdName subscriber.
    /// </summary>
    public void Call_CheckNamePlayerByFakeId(string name)
    {
        EventName.CheckFakeIdName?.Invoke(name);
    }

    #endregion

    #region Player Data

    public void UpdateIdPlayer(DataResponsePB.PBLongString pb)
    {
      
    }

    public long GetMyId()
    {
        return 0;
    }

    public string GetMyName()
    {
        return null;
    }

    public TypeCharacter GetMyCharacter()
    {
        return default;
    }

    public long GetMyFakeId()
    {
        return 0;
    }

    #endregion

    #region [HOA HONG]

    public void AddSub_UpdateDataHoaHong(UnityAction<DataResponsePB.HoaHongDataPB> unityAction)
    {
        Add(ref EventName.UpdateCuocHoaHongData, unityAction);
    }

    public void RemoveSub_UpdateDataHoaHong(UnityAction<DataResponsePB.HoaHongDataPB> unityAction)
    {
        Remove(ref EventName.UpdateCuocHoaHongData, unityAction);
    }

    /// <summary>
    /// Passes the message straight through to subscribers without keeping a copy.
    /// </summary>
    public void Call_UpdateHoaHongData(DataResponsePB.HoaHongDataPB pb)
    {
        EventName.UpdateCuocHoaHongData?.Invoke(pb);
    }

    public void AddSub_UpdateCurHoaHong(UnityAction<long> unityAction)
    {
        Add(ref UpdateHoaHongCurrency, unityAction);
    }

    public void RemoveSub_UpdateCurHoaHong(UnityAction<long> unityAction)
    {
        Remove(ref UpdateHoaHongCurrency, unityAction);
    }

    /// <summary>
    /// Only the Value field is sent to subscribers; pb must not be null.
    /// </summary>
    public void Call_UpdateCurHoaHong(DataResponsePB.PBLong pb)
    {
        UpdateHoaHongCurrency?.Invoke(pb.Value);
    }


    #endregion
    #region [BO SU TAM SU PHU]
    
    public DataResponsePB.GalleryPB _BSTSP { get; private set; }
    public void AddSub_UpdateInfoBSTSuPhu(UnityAction<DataResponsePB.GalleryPB> unityAction)
    {
        Add(ref UpdateBSTSuphu, unityAction);
    }

    public void RemoveSub_UpdateInfoBSTSuPhu(UnityAction<DataResponsePB.GalleryPB> unityAction)
    {
        Remove(ref UpdateBSTSuphu, unityAction);
    }

    public void UpdateInfoBSTSuphu(DataResponsePB.GalleryPB pb, bool syncInventory = true)
    {
        
    }

    /// <summary>
    /// Sends the stored _BSTSP, which may be null if no gallery data has been stored.
    /// </summary>
    public void Call_UpdateBSTSP()
    {
        UpdateBSTSuphu?.Invoke(_BSTSP);
    }

    public long GetStateEquipBSTSP(long id)
    {
        return 0;
    }
    public DataResponsePB.GalleryPB _BSTDT { get; private set; }
    public void AddSub_UpdateInfoBSTDeTu(UnityAction<DataResponsePB.GalleryPB> unityAction)
    {
        Add(ref UpdateBSTDetu, unityAction);
    }

    public void RemoveSub_UpdateInfoBSTDeTu(UnityAction<DataResponsePB.GalleryPB> unityAction)
    {
        Remove(ref UpdateBSTDetu, unityAction);
    }

    public void UpdateInfoBSTDT(DataResponsePB.GalleryPB pb, bool syncInventory = true)
    {
        
    }

    /// <summary>
    /// Sends the stored _BSTDT, which may be null if no gallery data has been stored.
    /// </summary>
    public void Call_UpdateBSTDT()
    {
        UpdateBSTDetu?.Invoke(_BSTDT);
    }

    public long GetStateEquipBSTDT(long id)
    {
        return 0;
    }
    

    #endregion

    #region [PHANG CAPSULE, THIEN PHU & NHAT NGUYET QUYET]
    public void UpdateSlotSkin(DataResponsePB.PBIntLongLong pb)
    {
        
    }
    #endregion



    #region [Phóng Skill]



    public void FxDatDaBayLen(Vector3 startPos)
    {
       
    }

    #endregion

    private void ActiveEnemy(ActiveEnemyInfo obj)
    {
        
    }

    private void HandlePlayerDoiTen(PlayerDoiTenInfo obj)
    {
        
    }

    #region[Tao Bao Ve]

    public void OnClickSwitchTargetNearBossOrUeTho()
    {
       
    }

    #endregion

    #region FrameRate Camera

    public void ChangeResolutionCamera()
    {
        
    }

    #endregion

    #region[Check Quai Bi Die]

    public bool TargetCurrentIsEnemyDie()
    {
        return default;
    }



    #endregion

    private bool IsPlayer(PartyInfoCharacter player)
    {
        return default;
    }
    
    private bool IsServer()
    {
        return default;
    }
    
    private void HandlePlayerSkill(Transform unitMain, Transform unitTarget, ref DataAttack dataAtk)
    {
        
    }

    private bool IsServerColse()
    {
        return default;
    }

    private bool IsAttack(Player data)
    {
        return default;
    }
    
    private bool IsAttack(UeTho data)
    {
        return default;
    }
    
    private bool IsDie(Enemy data)
    {
        return default;
    }

    private bool CanAttack(int id, bool isBiThuat)
    {
        return default;
    }

    private void HandleHapThu(long id, ref DataHapThu data)
    {
        
    }
    

    #region [Bai AP]

    #region [Giftcode]
    public void UpdateGiftCode(DataResponsePB.ListPBLongString pb)
    {
        
    }

    public void UpdateGiftCode(DataResponsePB.PBInt pb)
    {
        
    }

    #endregion

    #endregion

    #region[Tester]

    #region BaiKHOAN

    public void UpdateSaoDenUi(DataResponsePB.PBIntLong pb)
    {
      
    }

    #endregion

    #endregion

    #region[Custom]

    public void HapThuSatThuong(long id)
    {
    }

    #endregion

    #region[BaiKHOAN BO]

    private void BossWarningInfo(BossWarningInfo data)
    {
        
    }

    #endregion

    #region[Bi thuat khobau]
    public void BeginKhoBauBiThuatRoll(int rollCount)
    {
        
    }

    public void EndKhoBauBiThuatRoll()
    {
        
    }

    public bool ShouldShowResultVongQuay()
    {
        return default;
    }

    public bool ShouldShowGiftVongQuayByNumber()
    {
        return default;
    }
    #endregion

    #region[Bi thuat vong quay]
    public void ResultVongQuayQuaiVat(int id, int value)
    {
        
    }
    #endregion
}
