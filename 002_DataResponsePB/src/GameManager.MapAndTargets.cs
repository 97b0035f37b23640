using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DataResponsePB;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;

public partial class GameManager : JalnoVia.DesignPattern.Singleton<GameManager> {
	//--------------------------------Other---------------------------------------
	private void ChangeColorPlayerNameParty() {
	}
	
	/// <summary>
	/// Another player joins the map (PLAYER_JOIN_ROOM): shown at its position, once the map is
	/// ready.
	/// </summary>
	public void OtherJoinMap(OtherCharacterPB data) {
		if (!ReadyToPlay) {
			StartCoroutine(OtherJoinMapWaitToMapReady(data));
			return;
		}
		if (data.Id != GetMyId()) {
			_playerManager.AddPlayer(new PlayerProperties(data), _playersHolder);
		}
	}
	
	private IEnumerator OtherJoinMapWaitToMapReady(OtherCharacterPB data) {
		yield return new WaitUntil(() => ReadyToPlay);
		OtherJoinMap(data);
	}

	/// <summary>An NPC the server adds to the map (ADD_NEW_NPC): shown at its place, with its name.</summary>
	public void AddNpc(NPCInfoPB pb) {
		RemoveNpc(pb.npcId);
		_npcEvent = Instantiate(LoadPrefab.Instance.Load<NpcVisual>(StringConfig.Prefab_NPC), _mapManager.transform);
		_npcEvent.transform.position = new Vector3(pb.Cx, pb.Cy);
		_npcEvent.Init(pb);
	}

	/// <summary>The NPC of the map with that id goes (REMOVE_NPC).</summary>
	public void RemoveNpc(int npcId) {
		NpcVisual npc = GetNpcInMap(npcId);
		if (npc != null) {
			npc.Dispose();
			DestroyImmediate(npc.gameObject);
		}
	}

	/// <summary>The NPC of the map with that id; null when the map has none.</summary>
	public NpcVisual GetNpcInMap(int npcId) {
		return _mapManager == null ? null : _mapManager.GetComponentsInChildren<NpcVisual>().FirstOrDefault(n => n.NpcId == npcId);
	}
	
	/// <summary>
	/// Joins the map behind an edge or gate. Where the player comes out is the server's to give (its
	/// entry in the INFOR_ROOM answer), so posBack is not sent.
	/// </summary>
	public void SendJoinMap(int idMap, Vector2 posBack) {
		SendJoinMapById(idMap);
	}

	/// <summary>Asks to join that map (JOIN_MAP: the map id and its type); the answer is INFOR_ROOM.</summary>
	public void SendJoinMapById(int idMap, int typeMap = 1) {
		NetworkManager.Instance.SendOut(new PBIntInt { Key = idMap, Value = typeMap }, NetworkManager.GameServerTarget, CMDClient.JOIN_MAP);
	}

	/// <summary>The local player's position while it moves (UPDATE_POSTION).</summary>
	public void SendPositionUpdate(Vector2 pos) {
		NetworkManager.Instance.SendOut(new UpdatePosPB { idPlayer = GetMyId(), Cx = pos.x, Cy = pos.y }, NetworkManager.GameServerTarget, CMDClient.UPDATE_POSTION);
	}

	/// <summary>The local player's position when it stops (POSITION_IDLE).</summary>
	public void SendPositionStatic(Vector2 pos) {
		NetworkManager.Instance.SendOut(new UpdatePosPB { idPlayer = GetMyId(), Cx = pos.x, Cy = pos.y }, NetworkManager.GameServerTarget, CMDClient.POSITION_IDLE);
	}

	/// <summary>
	/// A teleport to pos (TELE_POS, the message PlayerHandleTepeport reads back). UpdatePosPB has
	/// no field for the caller's teleport sign, so it is not sent.
	/// </summary>
	public void SendTeleport(Vector2 pos, long id, int sign) {
		NetworkManager.Instance.SendOut(new UpdatePosPB { idPlayer = id, Cx = pos.x, Cy = pos.y }, NetworkManager.GameServerTarget, CMDClient.TELE_POS);
	}

	/// <summary>Asks for the online-time reward data again (PHUC_LOI_DATA, as UiManager.ShowPhucLoi does), for PhucLoiOnl when its cooldown runs out.</summary>
	public void GetDataTimeOnline() {
		NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.PHUC_LOI_DATA);
	}

	/// <summary>Collects the online-time reward of that time milestone (RECEIVE_GIFT_PHUC_LOI), for ItemPhucLoiOnl.</summary>
	public void OnClickCollectTimeOnline(int time) {
		NetworkManager.Instance.SendOut(new PBInt { Value = time }, NetworkManager.GameServerTarget, CMDClient.RECEIVE_GIFT_PHUC_LOI);
	}
	//-------------------------------Target--------------------------------------
	public bool IsOnClickFocus(OnClickTarget target) {
		// Focus state is owned by OnClickManager; this only forwards the question, so the answer
		// matches whatever OnClickManager currently reports for that target.
		return _onClickManager.IsFocus(target);
	}

	/// <summary>The click target of the map's first live boss; null while there is none.</summary>
	public OnClickTarget _boss => _enemyManager.EnemyBoss.FirstOrDefault();

	/// <summary>The id is a player that PlayerManager holds.</summary>
	public bool CheckTypeTargetIsPlayer(long id) => PlayerManager.CheckExists(id);

	/// <summary>The id is an enemy of the map that is a boss (TypeEnemy.BossEnemy).</summary>
	public bool CheckTypeTargetIsBoss(long id) => _enemyManager.GetEnemyByIdInMap(id)?.IsBoss == true;

	/// <summary>The id is a ue tho that UeThoManager holds.</summary>
	public bool CheckTypeTargetUeTho(long id) => _ueThoManager.CheckExistsById(id);

	/// <summary>The id is an enemy of the map.</summary>
	public bool CheckTypeTargetIsEnemy(long id) => _enemyManager.GetEnemyByIdInMap(id) != null;

	/// <summary>
	/// The nearest live enemy around pos (only of typeTarget's kind when one is given, only bosses
	/// with onlyBoss). With clickSwitch the current target is passed over, so a repeated click moves
	/// on to the next nearest one.
	/// </summary>
	public OnClickTarget GetBestClickTargetPve(Vector2 pos, OnClickTarget current, bool clickSwitch, TypeTarget typeTarget, bool onlyBoss = false) {
		List<OnClickTarget> list = onlyBoss ? _enemyManager.EnemyBoss : _enemyManager.EnemyMonsterNonBoss.Concat(_enemyManager.EnemyBoss).ToList();
		return GetNearestTarget(list.Where(t => typeTarget == TypeTarget.None || t.TypeClickTarget == typeTarget), pos, clickSwitch ? current : null);
	}

	/// <summary>
	/// The nearest other player around pos that the own player may attack (PlayerManager's flag
	/// check); with clickSwitch the current target is passed over.
	/// </summary>
	public OnClickTarget GetBestTeamPkTarget(Vector2 pos, OnClickTarget current, bool clickSwitch) {
		IEnumerable<OnClickTarget> list = PlayerManager.Where(p => p.GetPlayerID() != GetMyId() && !p.IsDie
				&& PlayerManager.CoTheTanCongPlayerKhac(PlayerManager.GetFlagPlayer(p.GetPlayerID()), p.GetPlayerID()))
			.Select(p => p.GetOnClickTarget());
		return GetNearestTarget(list, pos, clickSwitch ? current : null);
	}

	/// <summary>
	/// The focused PK target after current in OnClickManager's focus list (the first when current
	/// is not in it); null while nothing is focused.
	/// </summary>
	public OnClickTarget SwitchTargetFocus(OnClickTarget current) {
		List<OnClickTarget> focus = _onClickManager.FocusPK;
		if (focus.Count == 0)
			return null;
		int index = current == null ? -1 : focus.FindIndex(t => t.IsEqualTarget(current));
		return focus[(index + 1) % focus.Count];
	}

	private static OnClickTarget GetNearestTarget(IEnumerable<OnClickTarget> targets, Vector2 pos, OnClickTarget skip) {
		OnClickTarget best = null;
		float min = float.MaxValue;
		foreach (OnClickTarget target in targets) {
			if (target == null || !target.gameObject.activeInHierarchy || (skip != null && target.IsEqualTarget(skip)))
				continue;
			float distance = Vector2.Distance(pos, target.transform.position);
			if (distance < min) {
				min = distance;
				best = target;
			}
		}
		return best ?? (skip != null && skip.gameObject.activeInHierarchy ? skip : null);
	}

	public PlayerProperties GetInfoTargetCurrent() {
		return null;
	}

	public long IdTargetCurrent() {
		return 0;
	}

	public Transform ReturnPositionTarget() {
		return null;
	}

	public Transform ReturnTransTargetDeTu() {
		return null;
	}

	public bool IsPlayer() {
		return false;
	}
	
	public bool IsEnemy() {
		return false;
	}

	public bool IsDetu() {
		return false;
	}

	private bool CheckTargetRunOut() {
		return false;
	}

	public void OnClickSwitchTargetNear() {
		SwitchTargetNear();
	}

	private void SwitchTargetNear() {
		_onClickManager.ClickTarget(GetPosPlayerMyOwner(), true);
	}
	
	/// Chỉ check quái
	public void OnClickSwitchTargetEnemyNear() {
		_onClickManager.ClickTarget(GetPosPlayerMyOwner(), true, TypeTarget.Enemy);
	}

	public void OnClickSwitchTargetPlayerNear() {
		_onClickManager.ClickFindPlayerByButton(GetPosPlayerMyOwner());
	}
	
	public void OnClickSwitchTargetPlayerPkNear() {
		_onClickManager.ClickTarget(GetPosPlayerMyOwner(), true, TypeTarget.Player);
	}
	
	private void AutoCheckTargetNear() {
	}
	
	private void AutoCheckTargetPkNear() {
	}
	
	public bool IsCantAtk() {
		return false;
	}

	public bool IsMyPK() {
		return false;
	}

	public bool CanHitPlayer(int flagId) {
		return false;
	}

	public bool TargetIsPlayer() {
		return false;
	}

	public bool TargetIsEnemy() {
		return false;
	}

	public bool IsSkillHoiSinh(int idSkill) {
		return false;
	}

	public bool IsSkillVienLoi(int idSkill) {
		return false;
	}
	
	public bool IsSkillTuBuff(int idSkill, bool isBiThuat = false) {
		return false;
	}

	public bool CheckOnRangeCast(int idSkill, UnityAction callback, bool isBiThuat = false) {
		return false;
	}

	public bool CheckOnRangeCastAtRange(
		int idSkill, float stopRange, UnityAction callback, bool isBiThuat = false) {
		return false;
	}

	public bool TryNormalAttackApproach(int idSkill, bool auto, UnityAction callback) {
		return false;
	}

	public bool CheckToTeleport(int idSkill) {
		return false;
	}
	
	public bool TryTeleportToTarget(float rangeCast) {
		return false;
	}

	/// <summary>A player the server teleports (TELE_POS): the own player or another one in the map is put there.</summary>
	public void PlayerHandleTepeport(UpdatePosPB pb) {
		Transform player = GetPlayerInMap(pb.idPlayer)?.GetTransform();
		if (player != null) {
			player.position = new Vector3(pb.Cx, pb.Cy, player.position.z);
		}
	}

	public void AddSubSelectTarget(UnityAction<TargetUIInfo> callback) {
		_onClickManager.AddSub_SelectTarget(callback);
	}

	public void RemoveSubSelectTarget(UnityAction<TargetUIInfo> callback) {
		_onClickManager.RemoveSub_SelectTarget(callback);
	}

	public void AddSubOffTarget(UnityAction callback) {
		_onClickManager.AddSub_OffTarget(callback);
	}

	public void RemoveSubOffTarget(UnityAction callback) {
		_onClickManager.RemoveSub_OffTarget(callback);
	}
	
	public void OnClickSelectTarget(TargetUIInfo data, long id) {
		_onClickManager.OnClickSelectTarget(data, id);
	}

	public EquipInfo GetEquipInfo(int id) {
		return null;
	}

	public void AddSubShowInfoItem(UnityAction<EquipData, ItemState, long, long> callback) {
		_subUpdateShowInfoItem += callback;
	}

	public void RemoveSubShowInfoItem(UnityAction<EquipData, ItemState, long, long> callback) {
		_subUpdateShowInfoItem -= callback;
	}

	public void CallSubShowInfoItem(long id, ItemState state = ItemState.None) {
		CallSubShowInfoItem(id, state, -1);
	}
	
	/// <summary>
	/// A call passing only an id, or an id and a state, fits both overloads because each fills the
	/// rest from defaults; pass a number to reach this one without ambiguity.
	/// </summary>
	public void CallSubShowInfoItem(long id, ItemState state = ItemState.None, long number = -1) {
		// The inventory's item with this id goes to the subscribers with its item info id and count.
		EquipData item = _myInventory.GetEquipData(id);
		_subUpdateShowInfoItem?.Invoke(item, state, item?.infoId ?? id, number);
	}
	
	public void HandleDropItem(List<BattleDropItemPB> pb) {
		// The drops go on the ground; with auto play on, the own ones are picked up at once.
		foreach (BattleDropItemPB drop in pb) {
			_itemDropManager.AddItem(drop);
			if (_openAuto && drop.playerId == GetMyId()) {
				AutoPickUpItem(drop);
			}
		}
	}

	public void RemoveItemInMap(long idItem) {
		// Picked up: the drop flies to the own player and leaves the ground.
		_itemDropManager.PickUpItem(idItem);
	}
	
	public bool InvIsFull() {
		return false;
	}

	public bool IsFullSlotLeft(int need) {
		return false;
	}

	public void PickUpItem(long idItem, int infoId, long belongPlayer) {
		// Another player's drop can be picked only once it is free for all (belongs to 0).
		if (belongPlayer != 0 && belongPlayer != GetMyId()) {
			CanvasNotice.Instance.ShowTextNotice(StringConfig.GetString("item_not_yours"));
			return;
		}
		NetworkManager.Instance.SendOut(new PBLong { Value = idItem }, NetworkManager.GameServerTarget, CMDClient.COLLECT_BATTLE_ITEM);
	}

	public void HandleItemFreePick(long idItem) {
		_itemDropManager.FreePick(idItem);
	}

	public SettingManager GetSetting() {
		return _setting;
	}

	public void AutoPickUpItem(BattleDropItemPB data) {
		PickUpItem(data.Id, data.infoId, data.playerId);
	}

	private void LoadSkillAuto(bool autoOn) {
	}
	
	private IEnumerator WaitToSendAutoChangeMap(int channel, int mapVip) {
		yield break;
	}
	
	/// <summary>Each frame, while auto play is on in the map, the auto farm runs.</summary>
	private void Update() {
		if (ReadyToPlay && _openAuto) {
			AutoFarm();
		}
	}

	/// <summary>
	/// Auto play: with no live enemy targeted, the nearest enemy in reach becomes the target (as the
	/// HUD's enemy target button does); the player then attacks it with the HUD's first skill while
	/// it is ready.
	/// </summary>
	private void AutoFarm() {
		if (_myPlayer == null || _myPlayer.IsDie || MyPlayerObject == null) {
			return;
		}
		if (!_onClickManager.TargetIsEnemy() || _onClickManager.TargetCurrentIsEnemyDie()) {
			OnClickSwitchTargetEnemyNear();
			if (!_onClickManager.TargetIsEnemy()) {
				return;
			}
		}
		BtnAttackSkill skill = uiManager.panelActionBtn.ListBtnNhanThuat.FirstOrDefault();
		if (skill != null && skill.BtnActive.interactable) {
			skill.BtnActive.onClick.Invoke();
		}
	}
	
	private bool RunAutoChangeMap() {
		return false;
	}
	
	/// <summary>Turns auto play on or off (the HUD's auto switch); the HUD hears of it (StopAuto).</summary>
	public void SetAutoFarm(bool open) {
		_openAuto = open;
		AutoScript.AutoFarm = open;
		CallSub_StopAuto(!open);
	}
	
	// The auto settings are kept for the account (AutoScript.SaveSetting) and read back on login.
	public void SetAutoPickQuality(int quality) {
		AutoScript.AutoPickUpFromQuality = (Enum_ItemEquipQuality)quality;
		AutoScript.SaveSetting(GetMyId());
	}
	
	public void SetAutoUsePotionQuality(int quality) {
		AutoScript.AutoUsePotions = (ProtoBuf.ItemType)quality;
		AutoScript.SaveSetting(GetMyId());
	}
	
	public void SetAutoChangeMap(int idMap) {
		AutoScript.AutoLoginIdMap = idMap;
	}

	public void SetAutoChangeChannelMap(int channel) {
		AutoScript.AutoLoginChannelMap = channel;
	}
	public void SetAutoChangeAtkEnemyLevel(int idEnemy) {
		AutoScript.AutoAttackEnemyId = idEnemy;
		AutoScript.SaveSetting(GetMyId());
	}
	
	public void SetThreshUeThoAutoUseHp(int value) {
		AutoScript.ThreshUeThoUseHp = value;
		AutoScript.SaveSetting(GetMyId());
	}

	public int GetAutoPick() {
		return (int)AutoScript.AutoPickUpFromQuality;
	}

	public int GetAutoUsePotion() {
		return (int)AutoScript.AutoUsePotions;
	}

	public int GetAutoUsePotionde() {
		return (int)AutoScript.AutoUsePotionsUeTho;
	}

	public void AddSub_StopAuto(UnityAction<bool> callback) {
		Add(ref _subStopAuto, callback);
	}

	public void RemoveSub_StopAuto(UnityAction<bool> callback) {
		Remove(ref _subStopAuto, callback);
	}

	public void CallSub_StopAuto(bool set) {
		_subStopAuto?.Invoke(set);
	}

	public void AddSub_ShowPetGlobal(UnityAction<bool> callback) {
	}

	public void RemoveSub_ShowPetGlobal(UnityAction<bool> callback) {
	}

	public void CallSub_ShowPetGlobal(bool set) {
	}

	/// <summary>The sound effects' volume: kept in the settings (saved) and applied to the sound.</summary>
	public void SetGlobalVolume(float volume) {
		OptionsManager.Instance.SoundVolume = volume;
		_setting.SaveSetting();
		AudioManager.Instance.SetupVolumeSound(volume);
	}

	/// <summary>The music's volume: kept in the settings (saved) and applied to the music.</summary>
	public void SetGlobalMusic(float volume) {
		OptionsManager.Instance.MusicVolume = volume;
		_setting.SaveSetting();
		AudioManager.Instance.SetupVolumeMusic(volume);
	}

	public void SetThreshAutoUseHp(int value) {
		AutoScript.ThreshUseHp = value;
		AutoScript.SaveSetting(GetMyId());
	}
	//-----------------Tướng----------------------
	/// true là bật
	public void BatTatAutoHoiSinh(bool set) {
		AutoScript.AutoHoiSinh = set;
		AutoScript.SaveSetting(GetMyId());
	}
	/// true là bật
	public void BatTatAutoDanhTra (bool set) {
		AutoScript.FightBack = set;
	}

	public void SetAutoUsePotionUeThoQuality(int quality) {
		AutoScript.AutoUsePotionsUeTho = (ProtoBuf.ItemType)quality;
		AutoScript.SaveSetting(GetMyId());
	}
	/// true là bật
	public void BatTatAutoHoiSinhUeTho(bool set) {
		AutoScript.AutoHoiSinhUeTho = set;
		AutoScript.SaveSetting(GetMyId());
	}
	//------------Giao dịch-------------------
	public void UpdateActionTrade(int Step) {
		UiManager.Instance.GetPopupTrade()?.ActionTrade(Step);
	}
    //------------------LUYỆN THẠCH NGỌC RỒNG -------------
	public void UpdateBattleState(BattleStatePB pb) {
		UiManager.Instance.ShowPopupBattleUI(pb);
	}

	public void UpdateCountRegis(int count) {
	}
	/// <summary>Moves to that area of the map (CHANGE_AREA: the map, the area, its type); the answer is INFOR_ROOM.</summary>
	public void SendDoiKhuVuc(int currentIdMap, int index, int currentTypeMap) {
		NetworkManager.Instance.SendOut(new PBIntIntInt { Value1 = currentIdMap, Value2 = index, Value3 = currentTypeMap }, NetworkManager.GameServerTarget, CMDClient.CHANGE_AREA);
	}
	/// <summary>
	/// Asks for a leaderboard and the player's place on it (RABK_INFO, the board's state); the reply
	/// is a LeaderBoardPB for the ranking screens.
	/// </summary>
	public void SendGetLeaderBoard(RankingState state) {
		NetworkManager.Instance.SendOut(new PBInt { Value = (int)state }, NetworkManager.GameServerTarget, CMDClient.RABK_INFO);
	}
	// Buy a top-up pack (popupChangeAtm). Payments are not part of this build: the purchase goes to
	// the recharge stand-in, which answers unpaid, so nothing is granted and nothing is sent.
	public void SendBuyItemAtmRequest(PAY_MENT_TYPE type, int id) {
		AskRecharge();
	}
	// Buy a level pack (PopupNapLevel). Payments are not part of this build: as above.
	public void SendNapLevelBuy(int packId) {
		AskRecharge();
	}
	/// <summary>
	/// Asks the recharge service whether the top-up went through; unpaid (no level reached),
	/// the player is told so.
	/// </summary>
	private void AskRecharge() {
		if (CElechargeFB.Instance.getGiftPB().NextLevel == 0) {
			CanvasNotice.Instance.ShowTextNotice(StringConfig.GetString("nap_chua_thanh_toan"));
		}
	}
	//---------Expired EFfect----------
	public void SetEffectExpired(
		long idUnit, EffectType effectType) {
	}
	
	//---------------------------------Missions------------------------------------
	public MissionData MissionData => _missionMain;

	public MissionInfo GetMissionInfoCurrent() {
		return _missionMain?.GetMissionInfoCurrent();
	}

	public MissionInfo GetMissionInfoById(int missionId) {
		return _missionMain?.GetMissionInfo(missionId);
	}

	public MissionData GetMissionData() {
		return _missionMain;
	}
	
	public ChildMissionInfo GetChildMissionInfo() {
		return null;
	}

	public string GetDescMissionCurrent() {
		return null;
	}

	public bool CoTheNhanThuongQuest() {
		return false;
	}

	/// <summary>
	/// These four members read the auto-mission fields on every access rather than keeping a copy,
	/// so they always reflect the current auto-mission state.
	/// </summary>
	public Auto_NVHN AutoNvhn => _autoNvhn;
	public Auto_NVC AutoNvc => _autoNvc;
	public bool IsAutoMissionDaily => _isAutoMissionDaily;
	public bool IsAutoMissionMain => _isAutoMissionMain;

	public void StartAutoMissionDaily() {
	}

	public void StopAutoMissionDaily() {
	}

	/// <summary>Runs the current main mission automatically.</summary>
	public void StartAutoMissionMain() {
		_isAutoMissionMain = true;
		_autoNvc.ForcestartMission(_missionMain?.CurrentMissionId ?? 0, IdTask: 0, isMainMission: true, missionType: 1, needCheckBuff: false);
	}

	public void StopAutoMissionMain() {
		_isAutoMissionMain = false;
		_autoNvc.EndAuto();
	}

	public void TryAgainAutoMissionMain() {
	}

	/// <summary>The step of the first mission that the player did goes out (MISSION_UPDATE_CHILD with the step).</summary>
	public void ButtonSendCompleteMission(Enum_Step_Mission_1 idMission) {
		NetworkManager.Instance.SendOut(new PBInt { Value = (int)idMission }, NetworkManager.GameServerTarget, CMDClient.MISSION_UPDATE_CHILD);
	}

	/// <summary>The main mission (MISSION_DATA): kept, and shown where the mission screens show it.</summary>
	public void UpdateMissionData(MissionDataPB pb) {
		int oldMissionId = _missionMain?.CurrentMissionId ?? 0;
		_missionMain = new MissionData(pb);
		UpdateNpcVisibilityForMission(oldMissionId, _missionMain.CurrentMissionId);
		_subUpdateInfoMission?.Invoke(GetStructMissionInfo(_missionMain.CurrentMissionId, _missionMain.Success ? 1 : 0,
			_missionMain.ChildMissionDatas.Values.Sum(c => c.NumberCompleted), _missionMain.ChildMissionDatas.Values.Sum(c => c.NumberRequire)));
	}

	/// <summary>
	/// A mission as the mission screens show it: its text, level and rewards from the mission table
	/// (none for a mission the table lacks); the table sets no upper level.
	/// </summary>
	private Struct_MissionInfo GetStructMissionInfo(int idMission, int status, int current, int require) {
		MissionInfo info = GetMissionInfoById(idMission);
		return new Struct_MissionInfo { IdMission = idMission, Status = status, TotalCurrentCount = current, NumberToCompleteMission = require,
			Description = info?.des, MinLevel = info?.levelRequire ?? 0, MaxLevel = int.MaxValue,
			Rewards = info?.rewards?.Select(r => new Struct_InfoItemSlot { ItemInfo = ItemManager.GetItemInfo(r.infoId), Value = r.number }).ToList() };
	}

	public void AddSub_UpdateInfoMission(UnityAction<Struct_MissionInfo> callback) {
		Add(ref _subUpdateInfoMission, callback);
	}

	public void RemoveSub_UpdateInfoMission(UnityAction<Struct_MissionInfo> callback) {
		Remove(ref _subUpdateInfoMission, callback);
	}

	/// Cập nhật hiển thị NPC dựa trên trạng thái nhiệm vụ trước và sau khi cập nhật
	private void UpdateNpcVisibilityForMission(int oldMissionId, int newMissionId) {
	}

	/// <summary>
	/// Cập nhật dữ liệu nhiệm vụ có ẩn
	/// </summary>
	public void UpdateMissionHiddenData(MissionDataPB pb) {
		_missionHiddenData = new MissionHiddenData(pb);
		ShowMissionHidden();
	}

	/// <summary>A step of the main mission moved on (MISSION_UPDATE_CHILD: the step and its count).</summary>
	public void UpdateChildMissionData(PBIntInt pb) {
		if (_missionMain == null) {
			return;
		}
		_missionMain.UpdateChildMissionData(pb);
		_subUpdateInfoMission?.Invoke(GetStructMissionInfo(_missionMain.CurrentMissionId, _missionMain.Success ? 1 : 0,
			_missionMain.ChildMissionDatas.Values.Sum(c => c.NumberCompleted), _missionMain.ChildMissionDatas.Values.Sum(c => c.NumberRequire)));
	}

	public void UpdateChildMissionHiddenData(PBIntInt pb) {
		if (_missionHiddenData == null) {
			return;
		}
		_missionHiddenData.UpdateChildMissionData(pb);
		ShowMissionHidden();
	}

	/// <summary>The hidden mission is a counted one: in progress (status 1) with its count.</summary>
	private void ShowMissionHidden() {
		_subUpdateInfoMission?.Invoke(GetStructMissionInfo((int)MissionDefineCacheKey.AneMissionId, 1,
			_missionHiddenData.ChildMissionDatas.Values.Sum(c => c.NumberCompleted), _missionHiddenData.ChildMissionDatas.Values.Sum(c => c.NumberRequire)));
	}

	/// <summary>
	/// Only GameManager itself can change ReadyToPlay; other classes can read it but never set it.
	/// </summary>
	public bool ReadyToPlay { get; private set; }
	public int SlNVAnDaXong() {
		return 0;
	}

	public void UpdateSLNvAn(PBInt pb) {
	}

	public void UpdateMissionDataDaily(MissionDailyDataPB pb) {
	}

	/// <summary>
	/// Read from the _myPlayer field on every access, so the reference follows whichever player
	/// object GameManager holds at the time.
	/// </summary>
	public MyPlayer MyPlayerRef => _myPlayer;
	public MyInventory MyInventoryRef => _myInventory;
	/// <summary>
	/// The own player's scene object (its handler's object); null while no player is held.
	/// </summary>
	public GameObject MyPlayerObject => _myPlayer?.GetTransform()?.gameObject;
	/// <summary>The own player's position in the map (OnClickManager searches targets around it).</summary>
	public Vector2 GetPosPlayerMyOwner() => MyPlayerObject.transform.position;
	/// <summary>
	/// Returns the held CheckVar; the members below forward to another singleton's Instance and
	/// keep no reference of their own.
	/// </summary>
	public CheckVar CheckVar => _checkVar;

	public OnClickManager OnClick => OnClickManager.Instance;
	/// <summary>The auto target button's PvP pick mode (OnClickManager; nothing sets it yet, so it stays Warman).</summary>
	public Enum_OnClickAutoInPvPForce _typeAutoOnclick;
	public PlayerManager PlayerManager => PlayerManager.Instance;
	public MapManager MapManager => MapManager.Instance;
	/// <summary>Which potion the HP button prefers: 0 HP potions, any other value MP (MyInventory).</summary>
	public int TypeCaculator;
	/// <summary>Moon checks; MyInventory clears both on a bag material update and UpdateSuuTam sets them.</summary>
	public bool IsCheckBongDamMatTrang, IsCheckBongDamMatDo;
	/// <summary>Revive with the x2 revive item (3002 instead of 3001) in DiePopup; nothing sets it yet.</summary>
	public bool X2;

	public MissionDailyData GetMissionDailyData() {
		return null;
	}
}
