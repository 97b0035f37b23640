/*
 * Keeps the own player's state and relays server updates to screens through UnityAction delegate
 * fields. Each feature follows one pattern: AddSub/RemoveSub methods combine or remove a listener
 * through the generic Add/Remove helpers, Update methods store the latest server data in a
 * property, and Call methods invoke the listeners with either the stored value or the value passed
 * in. Storing and notifying are separate steps, so a screen sees a new value only once its Call
 * method runs. SpawnPlayerFirstLogin builds the player, inventory and unit managers from the login
 * data. The methods that read _myPlayer or _myInventory depend on those fields it assigns.
 */
using System.Collections.Generic;
using UnityEngine;
using JalnoVia.DesignPattern;
using JalnoVia;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using DG.Tweening;
using UnityEngine.Events;

public partial class GameManager : Singleton<GameManager>
{
    /// <summary>
    /// The SuuTam slots as last given to CallSub_ListSuuTam, padded to at least five entries with
    /// -1. The value is null until that method first runs.
    /// </summary>
    public int[] ListSuuTam { get; private set; }

    // Subscribe/unsubscribe helpers for the UnityAction event fields.
    static void Add<T>(ref T evt, T callback) where T : Delegate => evt = (T)Delegate.Combine(evt, callback);
    /// <summary>
    /// Removing the last listener leaves the field null, which is why every Call method invokes
    /// with ?.Invoke.
    /// </summary>
    static void Remove<T>(ref T evt, T callback) where T : Delegate => evt = (T)Delegate.Remove(evt, callback);

    /// <summary>Subscribes to the own player's exp updates (_subUpdateMyEXP); TabNhanVat listens.</summary>
    public void AddSub_UpdateMyEXP(UnityAction<Struct_UpdateExp> callback)
    {
        Add(ref _subUpdateMyEXP, callback);
    }

    /// <summary>Tells the exp listeners the own player's level and exp.</summary>
    public void CallSub_UpdateMyEXP()
    {
        // Reads level and exp from _myPlayer at call time, so it needs SpawnPlayerFirstLogin to
        // have run first.
        MyPlayerProperties pp = _myPlayer.GetMyProperties();
        _subUpdateMyEXP?.Invoke(new Struct_UpdateExp { LevelCurrent = pp.PlayerLevel, ExpCurrent = pp.ExpCurrent });
    }

    public void AddSub_SuuTam(UnityAction<int[]> callback)
    {
        Add(ref _subSuuTam, callback);
    }

    public void RemoveSub_SuuTam(UnityAction<int[]> callback)
    {
        Remove(ref _subSuuTam, callback);
    }

    public void CallSub_ListSuuTam(int[] pb)
    {
        var rs = pb;
        // Short arrays are padded with -1. For example, pb = [4, 7, 9] has Count 3, so two -1s are
        // appended, giving [4, 7, 9, -1, -1]. Arrays of five or more entries are kept whole rather
        // than trimmed. A null pb throws in Count().
        if (rs.Count() < 5)
        {
            rs = rs.Concat(Enumerable.Repeat(-1, 5 - rs.Count())).ToArray();
        }

        // When no padding was needed this stores the same array object the caller passed. The
        // padded case stores a new array built by ToArray.
        ListSuuTam = rs;
        CallSub_SuuTam();
    }

    public void CallSub_SuuTam()
    {
        // Sends the stored list, so listeners receive null if CallSub_ListSuuTam has never run.
        _subSuuTam?.Invoke(ListSuuTam);
    }


    /// <summary>
    /// Set only through UpdateDauThan, which does not notify. The parameterless CallSub_DauThan
    /// pushes the stored value afterwards.
    /// </summary>
    public DataResponsePB.DauThanPB dataDauThan { get; private set; }

    // Tree level table (cost, rate and harvest per level: "DAU_THAN") read by PopupDauThan/PopupNangCapDauThan.
    public List<DauThanReqData> DAU_THAN { get; } = ConfigJson.Get<List<DauThanReqData>>("DAU_THAN");

    public void AddSub_DauThan(UnityAction<DataResponsePB.DauThanPB> callback)
    {
        Add(ref _subDauThan, callback);
    }

    public void RemoveSub_DauThan(UnityAction<DataResponsePB.DauThanPB> callback)
    {
        Remove(ref _subDauThan, callback);
    }

    public void CallSub_DauThan()
    {
        _subDauThan?.Invoke(dataDauThan);
    }

    /// <summary>
    /// Sends the given data straight to listeners without storing it, so dataDauThan keeps its
    /// earlier value.
    /// </summary>
    public void CallSub_DauThan(DataResponsePB.DauThanPB data)
    {
        _subDauThan?.Invoke(data);
    }

    public void UpdateDauThan(DataResponsePB.DauThanPB pb)
    {
        dataDauThan = pb;
       
    }

    public int dauThanLvPB { get; private set; }

    public void AddSub_InfoDauThan(UnityAction<int> callback)
    {
        Add(ref _subLvDauThan, callback);
    }

    public void RemoveSub_InfoDauThan(UnityAction<int> callback)
    {
        Remove(ref _subLvDauThan, callback);
    }

    /// <summary>
    /// Passes the given level through without storing it. The parameterless overload below sends
    /// dauThanLvPB instead.
    /// </summary>
    public void CallSub_LvDauThan(int lv)
    {
        _subLvDauThan?.Invoke(lv);
    }

    public void CallSub_LvDauThan()
    {
        _subLvDauThan?.Invoke(dauThanLvPB);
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
        Add(ref _subUpdateSkillEquipMain, callback);
    }

    public void RemoveSubUpdateSkillEquipMain(UnityAction<Dictionary<int, long>> callback)
    {
        Remove(ref _subUpdateSkillEquipMain, callback);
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
    /// Returns Vector3.zero when GetUeTho finds nothing for this id, so callers cannot tell a
    /// missing unit from one standing at the origin.
    /// </summary>
    public UnityEngine.Vector3 GetPosUeTho(long idInMap)
    {
        if (GetUeTho(idInMap) == null)
        {
            return Vector3.zero;
        }
        else if (_listUeTho[idInMap].MotherId == GetMyId())
        {
            var hopTheObj = _listUeTho[idInMap];
            return GetPosPlayerById(hopTheObj.MotherId);
        }
        else
        {
            // Any other found unit reports its own character position; this assumes the id is
            // present in _listUeTho whenever GetUeTho returned non-null.
            return _listUeTho[idInMap].Character.transform.position;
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

    /// <summary>
    /// Makes the own player from the login data (its main character and attribute points) under
    /// the players' holder, then asks the game server for the map it stands in: the INFOR_ROOM
    /// answer (JoinMap) loads the map and shows the player in it.
    /// </summary>
    public void SpawnPlayerFirstLogin()
    {
        // Starts from a fresh unit dictionary and fresh managers, so units from an earlier session
        // are not carried into this one.
        _playerManager = new PlayerManager(this);
        _ueThoManager = new UeThoManager(this);
        _listUeTho = new Dictionary<long, UeTho>();
        // Attribute points are set before AddMyPlayer creates the player, and _myPlayer is read
        // only after AddMyPlayer has added it.
        _playerManager.InitMyAttributes(DataLoginFirst.diemTiemNang);
        _playerManager.AddMyPlayer(new MyPlayerProperties(DataLoginFirst.dataMain), _playersHolder);
        _myPlayer = _playerManager.GetMyPlayer();
        _myInventory = new MyInventory(this, DataLoginFirst.Bag);
        _enemyManager = new EnemyManager(this, _enemiesHolder);
        // The click manager receives the player, enemy and unit managers, so those three must be
        // constructed before this line.
        _onClickManager = new OnClickManager(this, _playerManager, _enemyManager, _ueThoManager, _radiusCheckTarget);
        _itemDropManager = new ItemDropManager(this, _holderItemDrop);
        _petManager = new PetManager(this, _petHolder);
        // The account's auto play settings, as it last kept them.
        AutoScript.LoadSetting(GetMyId());
        // VIP data and the account link state are copied straight from the login data.
        _vipMain = DataLoginFirst.vipData;
        lienKetTaiKhoan = DataLoginFirst.lienKetTaiKhoan;
        // The room request is sent last, once every manager above exists.
        NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.INFOR_ROOM);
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

    public void UpdateKickBo(UpdateKickBoInfo obj)
    {
        // Updates the inventory's value first, then asks the UI to refresh the equipment display.
        _myInventory.UpdateKickHoatBo(obj.Value);
        UiManager.Instance.UpdateKickBoTrangBi();
    }

    public void AddSub_CheckNamePlayerByFakeId(UnityAction<string> callback)
    {
        Add(ref subNamePlayer, callback);
    }

    public void RemoveSub_CheckNamePlayerByFakeId(UnityAction<string> callback)
    {
        Remove(ref subNamePlayer, callback);
    }

    public void Call_CheckNamePlayerByFakeId(string name)
    {
        subNamePlayer?.Invoke(name);
    }

    #endregion

    #region Player Data

    public void UpdateIdPlayer(DataResponsePB.PBLongString pb)
    {
      
    }

    // The own character's id, name, class and shown id, from the login data's main character
    // (FirstLoadData keeps it before the player is made, so the player's own handler can ask).
    public long GetMyId()
    {
        // Reads the login data rather than _myPlayer, so it works even before
        // SpawnPlayerFirstLogin has made the player.
        return DataLoginFirst.dataMain.Id;
    }

    public string GetMyName()
    {
        return DataLoginFirst.dataMain.Name;
    }

    public TypeCharacter GetMyCharacter()
    {
        // Casts the raw type number to TypeCharacter without a range check. A value with no
        // matching member still converts, as an unnamed enum value.
        return (TypeCharacter)DataLoginFirst.dataMain.Type;
    }

    public long GetMyFakeId()
    {
        return DataLoginFirst.dataMain.idShow;
    }

    #endregion

    #region [HOA HONG]

    public void AddSub_UpdateDataHoaHong(UnityAction<DataResponsePB.HoaHongDataPB> unityAction)
    {
        Add(ref _hoaHongData, unityAction);
    }

    public void RemoveSub_UpdateDataHoaHong(UnityAction<DataResponsePB.HoaHongDataPB> unityAction)
    {
        Remove(ref _hoaHongData, unityAction);
    }

    public void Call_UpdateHoaHongData(DataResponsePB.HoaHongDataPB pb)
    {
        // Forwards the server message unchanged to the listeners.
        _hoaHongData?.Invoke(pb);
    }

    public void AddSub_UpdateCurHoaHong(UnityAction<long> unityAction)
    {
        Add(ref _valueCurHoaHong, unityAction);
    }

    public void RemoveSub_UpdateCurHoaHong(UnityAction<long> unityAction)
    {
        Remove(ref _valueCurHoaHong, unityAction);
    }

    public void Call_UpdateCurHoaHong(DataResponsePB.PBLong pb)
    {
        // Listeners get only the unwrapped long. A null pb throws here.
        _valueCurHoaHong?.Invoke(pb.Value);
    }


    #endregion
    #region [BO SU TAM SU PHU]
    
    public DataResponsePB.GalleryPB _BSTSP { get; private set; }
    public void AddSub_UpdateInfoBSTSuPhu(UnityAction<DataResponsePB.GalleryPB> unityAction)
    {
        Add(ref _subInfoBSTSuphu, unityAction);
    }

    public void RemoveSub_UpdateInfoBSTSuPhu(UnityAction<DataResponsePB.GalleryPB> unityAction)
    {
        Remove(ref _subInfoBSTSuphu, unityAction);
    }

    /// <summary>
    /// The master's gallery is kept (_BSTSP, which Call_UpdateBSTSP sends) and the inventory follows it.
    /// </summary>
    public void UpdateInfoBSTSuphu(DataResponsePB.GalleryPB pb, bool syncInventory = true)
    {
        // The gallery is stored before the inventory sync, and syncInventory is passed through
        // unchanged. Listeners are told only when Call_UpdateBSTSP runs.
        _BSTSP = pb;
        _myInventory.UpdateInfoBSTSuPhu(pb, syncInventory);
    }

    public void Call_UpdateBSTSP()
    {
        // Sends the stored gallery, which is null before the first UpdateInfoBSTSuphu.
        _subInfoBSTSuphu?.Invoke(_BSTSP);
    }

    public long GetStateEquipBSTSP(long id)
    {
        return 0;
    }
    public DataResponsePB.GalleryPB _BSTDT { get; private set; }
    public void AddSub_UpdateInfoBSTDeTu(UnityAction<DataResponsePB.GalleryPB> unityAction)
    {
        Add(ref _subInfoBSTDeTu, unityAction);
    }

    public void RemoveSub_UpdateInfoBSTDeTu(UnityAction<DataResponsePB.GalleryPB> unityAction)
    {
        Remove(ref _subInfoBSTDeTu, unityAction);
    }

    public void UpdateInfoBSTDT(DataResponsePB.GalleryPB pb, bool syncInventory = true)
    {
        
    }

    public void Call_UpdateBSTDT()
    {
        // Sends the stored disciple gallery; its setter is private to GameManager.
        _subInfoBSTDeTu?.Invoke(_BSTDT);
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

    /// <summary>
    /// The enemy with that id in the map shows (and is shown again as the player nears it) or hides.
    /// </summary>
    public void ActiveEnemy(ActiveEnemyInfo obj)
    {
        // An id with no matching enemy in the map is ignored without error.
        Enemy enemy = _enemyManager.GetEnemyByIdInMap(obj.IdEnemy);
        if (enemy == null) return;
        // IsShow is stored before Show or Hide runs, so the enemy keeps the requested state along
        // with its current display.
        enemy.IsShow = obj.Active;
        if (obj.Active) enemy.Show();
        else enemy.Hide();
    }

    /// <summary>
    /// The player with that id in the map takes the new name; the own player's screens follow it.
    /// </summary>
    public void HandlePlayerDoiTen(PlayerDoiTenInfo obj)
    {
        // Key is the player's id in the map and Value is the new name. An unknown id is ignored.
        Player player = GetPlayerInMap(obj.Pb.Key);
        if (player == null) return;
        player.GetProperties().PlayerName = obj.Pb.Value;
        // Only the own player, compared by reference with _myPlayer, triggers the properties
        // listeners. Other players just change their stored name.
        if (player == _myPlayer) _subUpdateMyProperties?.Invoke((MyPlayerProperties)player.GetProperties());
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
        // Hands the whole code list to the UI manager for display.
        UiManager.Instance.CallDataListCode(pb);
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
    // KhoBauBiThuat's roll state: counts shown on its x1/x10 buttons (and their copies kept on
    // close), the support item's count and a roll's gold price. Nothing in this game fills
    // Item_SLVp or the prices yet.
    public long Item_Veu;
    public long Item_Veu10;
    public long Vequay;
    public long Vequay10;
    public long Item_SLVp;
    public long item_SLVp;
    public long PriceVequay;
    public long PriceVequay10;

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
