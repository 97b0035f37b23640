using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using JalnoVia.DesignPattern;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Newtonsoft.Json;
using DataResponsePB;
using System.IO.Compression;

public partial class GameManager : Singleton<GameManager>
{
    //Update hàng ngày
    public void UpdateChildMissionDailyData(PBInt pb)
    {
    }
    #region Shop

    /// <summary>
    /// The server's answer to a shop purchase: the money of the kind paid (typeCoin, a
    /// ProtoBuf.ItemType) is now valueCoin, and the bag now holds Item.Number of the item bought.
    /// </summary>
    public void CallSub_HandleListItemBuy(BuyItemShopReponsePB pb)
    {
        switch ((ProtoBuf.ItemType)pb.typeCoin)
        {
            case ProtoBuf.ItemType.VANG:
                _myInventory.MoneyGold = pb.valueCoin;
                break;
            case ProtoBuf.ItemType.KIM_CUONG:
                _myInventory.MoneyDiamond = pb.valueCoin;
                break;
        }
        if (pb.Item != null)
        {
            _myInventory.AddResouce(ItemState.TUI_DO, pb.Item.infoId, pb.Item.Number);
            _myInventory.CallSub_UpdateItem();
        }
        _myInventory.CallSub_UpdateMoney();
    }
    #endregion
    #region Thả bay
    /// <summary>
    /// A player (Value) now uses the flying mount Key.
    /// </summary>
    public void UpdateThamBay(PBIntLong pb)
    {
        PlayerProperties properties = GetPlayerInMap(pb.Value)?.GetProperties();
        if (properties != null)
        {
            properties.FlyID = pb.Key;
        }
    }
    #endregion
    #region Update Pet
    /// <summary>
    /// A player (Value) now has the pet Key out: the pet follows that player.
    /// </summary>
    public void UpdatePet(PBIntLong pb)
    {
        Player player = GetPlayerInMap(pb.Value);
        if (player != null)
        {
            player.GetProperties().PetId = pb.Key;
            _petManager.AddPet(new Data_PetProperties(pb.Value, pb.Key), player.GetTransform());
        }
    }
    #endregion
    public void HandleServerNotice(int pbErrorCode)
    {
    }
    #region btn hp
    public void AddSub_BtnUseHp(UnityAction<PBIntLong> callback)
    {
    }
    public void RemoveSub_BtnUseHp(UnityAction<PBIntLong> callback)
    {
    }
    public void CallSub_BtnUseHp()
    {
    }
    #endregion
    #region hp cd
    public void AddSub_CooldownBtnUseHp(UnityAction<float> callback)
    {
    }
    public void RemoveSub_CooldownBtnUseHp(UnityAction<float> callback)
    {
    }
    /// <summary>
    /// The parameterless overload is separate from the float overload below and does not call it.
    /// </summary>
    public void CallSub_CooldownBtnUseHp()
    {

    }
    public void CallSub_CooldownBtnUseHp(float cdSeconds)
    {
    }
    #endregion
    #region Update danhhieu
    public void AddSub_UpdateDanhHieu(UnityAction<int> callback)
    {
        _subUpdateDanhHieu += callback;
    }
    public void RemoveSub_UpdateDanhHieu(UnityAction<int> callback)
    {
        _subUpdateDanhHieu -= callback;
    }
    /// <summary>
    /// A player in the map uses a title (Key: the title id, Value: the player id); the own
    /// player's change also goes to the subscribers.
    /// </summary>
    public void UpdateDanhHieu(PBIntLong pb)
    {
        Player player = GetPlayerInMap(pb.Value);
        if (player == null) return;
        player.GetProperties().DanhHieu = pb.Key;
        player.HandleShowDanhHieu(pb.Key);
        if (player == _myPlayer) _subUpdateDanhHieu?.Invoke(pb.Key);
    }

    /// <summary>The own player or another player in the map with that id; null when neither.</summary>
    Player GetPlayerInMap(long id) => id == GetMyId() ? _myPlayer : _playerManager.GetPlayerById(id);
    #endregion

    #region Receive DanhHieu List (sau löôïc ñoà)
    public void AddSub_ReceiveDanhHieuList(UnityAction<List<int>> cb)
    {
        _subReceiveDanhHieuList += cb;
    }

    public void RemoveSub_ReceiveDanhHieuList(UnityAction<List<int>> cb)
    {
        _subReceiveDanhHieuList -= cb;
    }

    /// <summary>The titles the own player has unlocked, handed to the subscribers.</summary>
    public void OnReceiveDanhHieuList(IList<int> list)
    {
        _subReceiveDanhHieuList?.Invoke(new List<int>(list));
    }
    #endregion

    /// <summary>A player in the map shows an aura (Key: the aura id, Value: the player id).</summary>
    public void UpdateAura(PBIntLong pb)
    {
        Player player = GetPlayerInMap(pb.Value);
        if (player == null) return;
        player.GetProperties().idAura = pb.Key;
        player.HandleShowAura(pb.Key);
    }

    /// <summary>A player in the map shows a name plate (Key: the plate id, Value: the player id).</summary>
    public void UpdateBangTen(PBIntLong pb)
    {
        Player player = GetPlayerInMap(pb.Value);
        if (player == null) return;
        player.GetProperties().idBangTen = pb.Key;
        player.HandleShowBangTen(pb.Key);
    }

    public void UpdateGuildId(UpdateGuildIdPB pb)
    {
        if (pb.playerId == GetMyId())
        {
            MyPlayerRef.GetMyProperties().GuildName = pb.nameGuild;
        }
    }
    #region Update Distance village
    public float CheckDistanceWithCamera(Vector3 transformPosition)
    {
        // Returns the squared distance, so no square root is taken. Compare it against a squared
        // threshold: a 10-unit range means testing against 100.
        return (_cameraMain.transform.position - transformPosition).sqrMagnitude;
    }
    #endregion

    #region Update server current
    public void SetNameServerCurrent(string nameServerCurrent)
    {
    }

    /// <summary>
    /// Returns the stored name as is. It is null until a value has been assigned.
    /// </summary>
    public string GetNameServerCurrent() => _nameServerCurrent;
    #endregion

    public long LaySoLuongVatPham(long idItem)
    {
        // Always reports zero for every item id.
        return 0;
    }

    #region Bat bieu tuong gia toc
    public void AddSub_ShowBieuTuongGiaToc(UnityAction<bool> callback)
    {
    }
    public void RemoveSub_ShowBieuTuongGiaToc(UnityAction<bool> callback)
    {
    }
    public void CallSub_ShowBieuTuongGiaToc(bool set)
    {
    }
    #endregion

    #region Bat bang ten

    public void AddSub_ShowBangTen(UnityAction<bool> callback)
    {
    }
    public void RemoveSub_ShowBangTen(UnityAction<bool> callback)
    {
    }

    public void CallSub_ShowBangTen(bool set)
    {
    }
    #endregion

    #region Bat hao quang
    public void AddSub_ShowAura(UnityAction<bool> callback)
    {
    }
    public void RemoveSub_ShowAura(UnityAction<bool> callback)
    {
    }

    public void CallSub_ShowAura(bool set)
    {
    }
    #endregion

    #region Bat di chuyen analog
    public void AddSub_ShowDiChuyenAnalog(UnityAction<bool> callback)
    {
    }
    public void RemoveSub_ShowDiChuyenAnalog(UnityAction<bool> callback)
    {
    }
    public void CallSub_ShowDiChuyenAnalog(bool set)
    {
    }
    #endregion

    #region An danh hieu
    public void AddSub_ShowDanhHieu(UnityAction<bool> callback)
    {
    }
    public void RemoveSub_ShowDanhHieu(UnityAction<bool> callback)
    {
    }

    public void CallSub_ShowDanhHieu(bool set)
    {
    }

    /// <summary>
    /// These four getters always return true whatever the stored settings are.
    /// </summary>
    public bool GetEffectiveShowPet() => true;
    public bool GetEffectiveShowBangTen() => true;
    public bool GetEffectiveShowAura() => true;
    public bool GetEffectiveShowDanhHieu() => true;


    #endregion

    #region Callback setting
    public void CallSub_DoHoaMode(Enum_DoHoaMode mode)
    {
        // Always applies the resolution hint, because the optional parameter keeps its default of
        // true.
        ApplyDoHoaMode(mode);
    }

    public void ApplyDoHoaMode(Enum_DoHoaMode mode, bool applyResolutionHint = true)
    {
    }

    /// <summary>
    /// Bat tat tinh nang bat bang ten
    /// </summary>
    public void SetToggleOpenMyStats(bool set)
    {
        // Despite the method name, this sets the name-plate flag ShowBangTen.
        ShowBangTen = set;
    }

    public void SetToggleOpenAuto(bool set)
    {
        OpenAuto = set;
    }

    public void SetToggleOpenCuongHoa(bool set)
    {
        OpenCuongHoa = set;
    }

    public void SetToggleOpenCuaHang(bool set)
    {
        OpenCuaHang = set;
    }

    public void SetToggleOpenSuKien(bool set)
    {
        OpenSuKien = set;
    }

    public void SetToggleOpenPhoBan(bool set)
    {
        OpenPhoBan = set;
    }

    #endregion
    public void UpdateDiemTanAc(int pbValue)
    {
        _myPlayer.SetDiemTanAc(pbValue);
        _myPlayer.GetProperties().DiemTanAc = pbValue;
    }
    public void UpdateCooldownDanhThuong(PBIntLong pb)
    {
        // The normal-attack cooldown (Key) of the player Value.
        Player player = GetPlayerInMap(pb.Value);
        player?.UpdateCooldownDanhThuong(pb.Key);
    }

    public void UpdateFlagGuild(PBIntLong pb)
    {
        GetPlayerInMap(pb.Value)?.UpdateFlagGuild(pb.Key);
    }

    #region ist tp
    public void EnemyTpToTarget(PBEnemyTP pb)
    {
        _enemyManager.GetEnemyByIdInMap(pb.enemyId)?.GetComponent<EnemyHandle>().EnemyTpToTarget(pb);
    }

    public void EnemyChaseMove(PBEnemyTP pb)
    {
        _enemyManager.EnemyChaseMove(pb);
    }
    #endregion
    #region changepassword
    /// <summary>Asks the server to change the account's password (old, new).</summary>
    public void DoiMatKhau(string oldMk, string newMk)
    {
        NetworkManager.Instance.SendOut(new PBStringString { Value1 = oldMk, Value2 = newMk }, NetworkManager.GameServerTarget, CMDClient.DOI_MAT_KHAU);
    }

    /// <summary>Asks the server to change the level-2 password (old, new).</summary>
    public void DoiMatKhauLv2(string oldMkLv2, string newMkLv2)
    {
        NetworkManager.Instance.SendOut(new PBStringString { Value1 = oldMkLv2, Value2 = newMkLv2 }, NetworkManager.GameServerTarget, CMDClient.DOI_MAT_KHAU_LV2);
    }

    public void DataServerResult(string response)
    {
    }
    #endregion
    #region LienKetTaiKhoan
    public void OpenMenuLienKetTaiKhoan()
    {
    }


    public void SenLienKetTaiKhoan(string userName, string pass)
    {
    }

    /// <summary>
    /// Always reports false.
    /// </summary>
    public bool ChecLienKetTaiKhoan() => false;

    public void LienKetTaiKhoanResult(string response)
    {
    }
    #endregion

    public RectTransform GetRectCanvasFreeze()
    {
        // Hands out the shared canvas reference, not a copy, so changes made by the caller affect
        // the canvas itself.
        return _rectTransformCanvasFreeze;
    }

    public void HandleTaySkill(SkillDataPB listSkillInfo)
    {
        // The own player's skills: the unlocked ones, and the one in each slot of the skill buttons.
        listSkill = new List<long>();
        foreach (int idSkill in listSkillInfo.listSkillUnlocks)
        {
            listSkill.Add(idSkill);
        }
        _indexToIdSkill = new Dictionary<int, int>(listSkillInfo.mapSkillSlots);
        _currentCooldown = new Dictionary<int, int>();
        _maxCooldown = new Dictionary<int, int>();
        Dictionary<int, SkillProperties> slots = new Dictionary<int, SkillProperties>();
        foreach (KeyValuePair<int, int> slot in _indexToIdSkill)
        {
            slots[slot.Key] = GetSkillAttackDataById(slot.Value) ?? new SkillProperties { IdSkill = slot.Value };
        }
        uiManager.panelActionBtn.ReloadBtnNhanThuat(slots);
    }
    /// <summary>The skill table (DATA_SKILL_INFO): the own player's skills by id, with their mana and cooldown.</summary>
    public void LoadSkillInfos(ListSkillDataPB pb)
    {
        foreach (SkillInfoPB skill in pb.listSkills)
        {
            _dicMySkillProperties[skill.idSkill] = new SkillProperties(skill);
        }
    }

    /// <summary>
    /// The server's cooldown of one skill (COOL_DOWN_SKILL; 0 when it is ready again): the skill's
    /// button shows the seconds left.
    /// </summary>
    public void UpdateCooldownSkill(int idSkill, int timeCooldown)
    {
        _currentCooldown[idSkill] = timeCooldown;
        _maxCooldown[idSkill] = Mathf.Max(timeCooldown, _maxCooldown.GetValueOrDefault(idSkill));
        foreach (KeyValuePair<int, int> slot in _indexToIdSkill)
        {
            if (slot.Value == idSkill)
            {
                uiManager.panelActionBtn.SetupCoolDownBtn(slot.Key, timeCooldown, _maxCooldown[idSkill], idSkill);
            }
        }
    }

    /// <summary>
    /// Reports the stored flip flag without changing it.
    /// </summary>
    public bool CheckIsFlipVisual() => _isFlipVisual;
    #region Bo hieu ung
    public void UpdateBoHieuUng(ListHieuUngPB pb)
    {
        // Each message's effects go on the enemy of that id.
        foreach (HieuUngPB hieuUng in pb.listHieuUngPbs)
        {
            _enemyManager.GetEnemyByIdInMap(hieuUng.Id)?.prop.AddImpactInfo(hieuUng);
        }
    }
    #endregion
    #region Quan ninh

   
    public void SpawnRongVisual(PBIntLong pb)
    {
        // The dragon (Key: its kind) called by the player Value lands by that player; its caller makes the wish.
        _mapRong ??= new Dictionary<long, RongThanVisual>();
        if (_mapRong.ContainsKey(pb.Value))
        {
            return;
        }
        _rongThanVisual = Instantiate(LoadPrefab.Instance.Load<RongThanVisual>(StringConfig.Prefab_RongThan), _mapHolder);
        _rongThanVisual.transform.position = GetPosPlayerById(pb.Value);
        _rongThanVisual.Init(_rongThanVisual.transform.position, (TypeRong)pb.Key, 2);
        _mapRong[pb.Value] = _rongThanVisual;
        ShowPopupDieuUoc(pb.Key, pb.Value);
    }


    public void RemoveRongVisual(PBIntLong pb)
    {
        // The wish is made: the dragon of the player Value leaves, and the wish screen closes.
        if (_mapRong == null || !_mapRong.TryGetValue(pb.Value, out RongThanVisual rong))
        {
            return;
        }
        _mapRong.Remove(pb.Value);
        rong.Dispose();
        Destroy(rong.gameObject);
        if (pb.Value == GetMyId())
        {
            uiManager.ClosePopupRongThan();
        }
    }

    public void ShowPopupDieuUoc(int type, long idPLayer)
    {
        if (idPLayer == GetMyId())
        {
            uiManager.ShowPopupRongThan(type);
        }
    }

    /// <summary>
    /// May be null when no visual is held.
    /// </summary>
    public RongThanVisual GetRong()
    {
        return _rongThanVisual;
    }

    #endregion
    #region Ueltho
    public UeTho GetUeTho(long id)
    {
        // Returns null for an unknown id instead of throwing, so callers must null-check the
        // result.
        return _listUeTho.TryGetValue(id, out UeTho ueTho)
            ? ueTho
            : null;
    }

    public void UpdateUeThoTanSat(long _id, bool on)
    {
    }
    public void UpdateUeThoFollow(long id, bool on)
    {
    }

    public void SetStateDeTuJoinMap(Enum_StateDeTu state)
    {
    }


    public void HandleUeThoMove(long deTuId, int targetX, int targetY)
    {
        _ueThoManager.HandleUeThoMove(deTuId, targetX, targetY);
    }

    public void UpdateOrAddDataUeTho(DeTuPB deTuData)
    {
        _ueThoManager.UpdateOrAddDataUeTho(deTuData);
    }

    /// <summary>
    /// The disciple joins the map beside the players.
    /// </summary>
    public void AddUeTho(DeTuData deTuData)
    {
        _ueThoManager.PlayerActiveDetu(deTuData, _playersHolder, deTuData.playerId == GetMyId());
        _listUeTho[deTuData.id] = _ueThoManager.GetUeThoById(deTuData.id);
    }

    #region List Skill Ueltho
    public SkillProperties GetSkillUeThoProperties(int idSkill)
    {
        // Returns null when the skill id has no properties entry.
        return _dicSkillUeThoProperties.TryGetValue(idSkill, out SkillProperties p) ? p : null;
    }
    #endregion
    #region CallSub Update skill

    public void AddSubUpdateSkillEquipUeTho(UnityAction<Dictionary<int, long>> callback)
    {
    }

    public void RemoveSubUpdateSkillEquipUeTho(UnityAction<Dictionary<int, long>> callback)
    {
    }

    public void CallSubSkillEquipUeTho(Dictionary<int, long> listSkill)
    {
    }
    #endregion
    #endregion

    /// <summary>Vị trí player mình (<c>posPlayer</c>.x, z = y); Vector2.zero nếu chưa có player chủ.</summary>
    public Vector2 GetMyPosPlayer()
    {
        // A missing entry and an entry stored as null both give Vector2.zero. Callers cannot tell
        // "no own player yet" apart from a player standing at the origin.
        if (!_dicPlayer.TryGetValue(PlayerId, out PlayerProperties player) || player == null)
            return Vector2.zero;
        // Maps world x and z to Vector2 x and y, so height is dropped. A player at (3, 7, 12)
        // gives (3, 12).
        return new Vector2(player.posPlayer.x, player.posPlayer.z);
    }

    /// <summary>ID nhân vật mình đang điều khiển (player chủ routing).</summary>
    public long GetMyPlayerId() => PlayerId;

    /// <summary>True nếu <paramref name="t"/> là root GameObject của player mình.</summary>
    public bool IsMyPlayerTransform(Transform t)
    {
        // A null transform returns false before the lookup, so a null argument never matches
        // anything.
        if (t == null)
            return false;
        // Fails closed: with no own player registered, no transform counts as the player's root.
        if (!_dicPlayer.TryGetValue(PlayerId, out PlayerProperties player) || player == null)
            return false;
        // Compares by reference against the root object's transform only. A child transform of the
        // same player returns false.
        return player.objGamePlayer.transform == t;
    }

    #region Đánh thường DT
    public string GetSkillHitTargetName(long id)
    {
        return null;
    }

    public string FormatSkillHitTargetForLog(long id)
    {
        return null;
    }

    public string BuildSkillHitTargetNameSummary(long mainTarget,
        List<int> listEnemy, List<long> listCharacter, List<long> listUeTho)
    {
        return null;
    }

    /// <summary>
    /// Always returns 0, whatever lists are passed.
    /// </summary>
    public int CountSkillHitTargets(long mainTarget, List<int> listEnemy, List<long> listCharacter, List<long> listUeTho)
    {
        return 0;
    }

    /// <summary>
    /// Both hit checks always return false, so no target passes them.
    /// </summary>
    public bool ueThoCanHitPlayer(long playerId)
    {
        return false;
    }

    public bool ueThoCanHitUeTho(long id)
    {
        return false;
    }
    public float CheckDistanceWithPlayer(long playerId, Vector3 currentPos)
    {
        // Always returns 0 regardless of player id or position.
        return 0;
    }

    /// <summary>
    /// Every target is rejected, since this always returns false.
    /// </summary>
    public bool CheckTargetCanAttack(UeTho_Target_Model target)
    {
        return false;
    }

    /// <summary>Where the player with that id stands (the own player or another in the map); the origin when none is here.</summary>
    public Vector3 GetPosPlayerById(long playerId)
    {
        return GetPlayerInMap(playerId)?.GetTransform()?.position ?? Vector3.zero;
    }

    public UeTho_Target_Model GetMyPlayerTarget()
    {
        return null;
    }

    public long IdTargetDeTuAtk() => _idTargetDeTuAtk;
    /// <summary>
    /// Overwrites the stored target id with no check. Reads through IdTargetDeTuAtk return whatever
    /// was set last.
    /// </summary>
    public void SetIdTargetDetuAtk(long id) => _idTargetDeTuAtk = id;

    /// <summary>
    /// Always returns null, so callers must handle having no nearby target.
    /// </summary>
    public UeTho_Target_Model GetAttackNearDetu(Vector2 posFind, long distance, bool _isTanSat)
    {
        return null;
    }

    public void CreateProjectileNotCheck(Vector2 start, Transform target, int idSkill, long idMainTarget, TypeTarget typeTarget, long idSkinMaster)
    {
    }
    #endregion

    #region UpdateUi
    //Cap nhat chỉ số
    public void UpdateChiSo(long id, Dictionary<int, long> props)
    {
    }
    public void EffectLevelUpUeTho(long id, int level)
    {
            
    }
    public void PlayerActiveDetu(DeTuData pb)
    {
        AddUeTho(pb);
    }

    public void DeTuAcitveThamBay(long id, int idTham)
    {
      
    }

    public void DeTuDie(long id)
    {
        _ueThoManager.DeTuDie(id);
    }

    public void UpdateHpDeTu(long currentValue, long addValue, long idDetu)
    {
    }

    public void UpdateManaDeTu(long currentValue, long addValue, long idDetu)
    {
    }

    public void CoolDownDeTu(long id, int skillId, int timeCooldown)
    {
    }

    public void CoolDownSkillBiThuatDeTu(long id, int biThuatId, int timeCooldown)
    {

    }

    public void CoolDownSkillDeTu(long id, int SkillId, int timeCooldown)
    {

    }

    public void StartAllCoolDownSkillBiThuatDeTu(long id, Dictionary<int, long> Props)
    {

    }
    #endregion

    #region CallSub UI Tree Skill
    public void AddSubUpdateUeThoTreeSkill(UnityAction<TreeSkilData, SkillProperties> callback)
    {
    }

    public void RemoveSubUpdateUeThoTreeSkill(UnityAction<TreeSkilData, SkillProperties> callback)
    {
    }

    private void CallUpdateInfoSkillUeTho(long id)
    {
    }
    #endregion
}
