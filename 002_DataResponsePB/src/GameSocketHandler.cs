using System;
using DataResponsePB;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Cysharp.Threading.Tasks;
using ProtoBuf;

/// <summary>
/// Receives decoded server messages and passes each one on to the game. Nearly every handler takes
/// its payload as object, so each handler must cast it to the message type it expects before
/// reading it.
/// </summary>
public class GameSocketHandler : BaseClassLog
{
	private static GameSocketHandler instance;

	/// <summary>
	/// Holds the callback for a completed game scene load, with the signature
	/// SceneManager.sceneLoaded expects. Keeping the delegate in a field lets the same instance be
	/// removed later; a new lambda would not match the registered one.
	/// </summary>
	private UnityAction<Scene, LoadSceneMode> _sceneGameLoadComplete;

	/// <summary>
	/// Npc id that IsMaTangNpc recognises.
	/// </summary>
	private const int MaTangNpcId = 41;

	/// <summary>
	/// Chat id that IsMaTangNpc recognises.
	/// </summary>
	private const int MaTangChatId = 55;

	/// <summary>
	/// Raised when another player's details arrive. It stays null while nothing is subscribed, so
	/// raise it with ?.Invoke. Subscribers must unsubscribe before they are destroyed, because the
	/// singleton outlives scenes and would keep them reachable.
	/// </summary>
	public event Action<InfoOtherPlayerPB> OnOtherPlayerInfoReceived;

	public static GameSocketHandler Instance
	{
		get
		{
			// The instance is created on first access and then reused for the life of the process.
			// Every caller reaches the same handler, and so the same OnOtherPlayerInfoReceived
			// subscribers, through this property.
			if (instance == null)
			{
				// Built with plain new rather than attached to a GameObject, so the handler gets
				// no Unity lifecycle callbacks. It also keeps nothing tied to a scene when scenes
				// change.
				instance = new GameSocketHandler();
			}
			return instance;
		}
	}

	/// <summary>
	/// Called when the server rejects a login.
	/// </summary>
	public void LoginFail(object response)
    {
		StartMenuManager.Instance.ActiveLoginPanel();
		StartMenuManager.Instance.GetPanelLogin().LoginFail(((PBString)response).Value);
    }

	/// <summary>
	/// Called when the server logs the player out.
	/// </summary>
	public void LogOutPlayer(object response)
	{
		// Back at the login scene the login panel shows: the next start does not log in by itself.
		PlayerPrefs.DeleteKey("account_id");
		SocketManager.Instance.Close();
		SceneManager.LoadScene(0);
    }

	public void RegisterFail(object response)
	{
		CanvasNotice.Instance.ShowTextThongBao(MessageManager.Instance.SetCodeError(((PBString)response).Value));
    }

	public void CreateCharacterFail(object response)
	{
		CanvasNotice.Instance.ShowTextThongBao(MessageManager.Instance.SetCodeError(((PBString)response).Value));
    }

	public void OpenCreateCharacter(object response)
	{
		StartMenuManager.Instance.LoginSuccessNotChar();
    }

	public void InfoMainPlayer(object response)
	{
		StartMenuManager.Instance.SaveAccount();
		SceneLoader.Instance.LoadSceneGameplay((LoginInfoPB)response);
    }

	public void PlayerMove(object response)
	{
       
    }

	public void PlayerUpdatePosition(object response)
	{
        
	}
	/// <summary>
	/// Called when joining a map first needs a captcha.
	/// </summary>
	public void JoinMapNeedCaptcha(object response)
	{
      
    }

	public void TelePos(object response)
	{
        
    }

	public void SetStaticPosition(object response)
	{
    }

	public void PlayerInfo(object response)
	{
        
    }

	/// <summary>
	/// Handles another player's details; OnOtherPlayerInfoReceived is the event for this data.
	/// </summary>
	public void OtherPlayerInfo(object response)
	{
        
    }

	public void RemoveEquip(object response)
	{
       
    }

	public void InfoCharacterData(object response)
	{
        
    }

	public void InfoMainCharacter(object response)
	{
        
    }

	public void UpdateChiSoMainCharacter(object response)
	{
        
    }

	public void SetFlagId(object response)
	{
        
    }

	public void ListEnemyInfo(object reponse)
	{
       
    }

	public void PlayerGetInfoAreaMap(object res)
	{
    }

	public void useSkin(object res)
	{
    }

	public void AttackTraiAcQuy(object res)
	{
    }

	public void UsePet(object res)
	{
    }

	public void PlayerUseThamBay(object res)
	{
    }

	public void UpdateFlagGuild(object res)
	{

	}

	public void PlayerGoHome(object res)
	{
    }

	/// <summary>
	/// The map the player joins (InfoMapToPlayerJoinPB): the game loads it and shows the players.
	/// </summary>
	public void InfoRoom(object res)
	{
		GameManager.Instance.JoinMap((InfoMapToPlayerJoinPB)res);
    }

	public void PlayerJoinRoom(object res)
	{
    }

	public void RemovePlayerInMap(object res)
	{
    }

	public void EnemyDie(object res)
	{
    }

	public void SpawnEnemy(object res)
	{
    }

	public void RenewEnemy(object res)
	{
    }

	public void enemyMove(object res)
	{

	}

	public void ActiveEnemy(object res)
	{
    }

	public void PlayerFindEnemy(object res)
	{
    }

	public void PlayerFindPlayer(object res)
	{
    }

	/// <summary>
	/// Takes the player who sent the duel request, not a raw server message. It is called from the
	/// client side in answer to that request.
	/// </summary>
	public void AcceptActionPk(PlayerHandler Enemy)
	{
    }

	/// <summary>
	/// Takes the player whose duel request is being declined.
	/// </summary>
	public void IgnoreActionPk(PlayerHandler Enemy)
	{
    }

	public void PlayerAskPK(object res)
	{
    }

	
	public void PlayerAcceptPK(object res)
	{
    }


	public void RemoveStatePK(object res)
	{
    }

	public void NotFindPlayer(object res)
	{
		// The player asked for is not found (the message carries nothing the client reads).
		CanvasNotice.Instance.ShowTextNotice(StringConfig.GetString("not_find_player"));
    }

	public void UpdateDiemTanAc(object res)
	{
    }

	public void YeuCauDangKiTaiKhoan(object res)
	{
    }

	public void UpdateInfoDiemDanh(object res)
	{
    }

	public void CooldownSkill(object res)
	{
    }

	public void PlayerCreateBulletToTarget(object res)
	{
    }

	public void PlayerAttackTargetSuccess(object res)
	{
    }

	public void InvalidAttack(object res)
	{
    }

	public void EnemyAtackPlayer(object res)
	{
    }

	public void EnemyBurning(object res)
	{
    }

	public void CharacterBurning(object res)
	{
    }

	public void NPCChatInfo(object res)
	{
    }

	public void AddNewNpc(object res)
	{
    }

	public void RemoveNpc(object res)
	{
    }

	/// <summary>
	/// Takes one id that may be a chat id or an npc id. Callers do not say which kind they pass, so
	/// the two accepted values must not collide with any ordinary id of the other kind.
	/// </summary>
	private static bool IsMaTangNpc(int chatIdOrNpcId)
	{
		// True for either value, whichever kind of id is passed. The same integer space is checked
		// against both constants, so a chat id of 41 or an npc id of 55 also counts as a match.
		// The literals here must stay in step with MaTangNpcId and MaTangChatId if either constant
		// changes.
		return chatIdOrNpcId == 41 || chatIdOrNpcId == 55;
	}


	public void QuestionNpc(object res)
	{
    }

	public void UpdateHP(object res)
	{
    }

	public void UpdateMana(object res)
	{
    }

	public void UpdateExp(object res)
	{
    }

	public void UpdateHieuUngPlayer(object res)
	{
    }

	public void ExpFly(object res)
	{
    }

	public void ListDataSkillInfo(object res)
	{
    }

	public void ListDataBiThuatInfo(object res)
	{
    }

	public void CooldownSkillInfoAll(object res)
	{
    }

	public void SkillDataPlayer(object res)
	{
    }

	public void PlayerLeveUp(object res)
	{
    }

	public void PlayerUpdatePoint(object res)
	{
    }

	public void MissionData(object res)
	{
    }

	public void UpdateMissionChild(object res)
	{	
    }

	public void MissionHiddenData(object res)
	{
    }

	public void UpdateMissionHiddenChild(object res)
	{
    }

	public void UpdateSLNvAnDaHoanSyvaza(object res) {
    }

	public void MissionDailyData(object res)
	{
    }

	public void UpdateMissionChildDaily(object res)
	{
    }

	public void EnemyTpToTarget(object res)
	{
    }

	public void EnemyChaseMove(object res)
	{
    }

	public void DropItem(object res)
	{
    }

	public void ItemAllCanPick(object res)
	{
    }

	public void RemoveItemInMap(object res)
	{
    }

	public void GetInfoBag(object res)
	{
    }

	public void GetUpdateInfoItem(object res)
	{
    }

	public void GetUpdateStateItem(object res)
	{
    }

	public void UpdateDataOtherCharacter(object res)
	{
		OtherCharacterPB pb = (OtherCharacterPB)res;
		PlayerManager.Instance.GetPlayerById(pb.Id)?.GetProperties().SetProperties(pb);
    }

	public void PlayerDie(object res)
	{
    }

	public void PlayerRevival(object res)
	{
    }

	public void ServerNotice(object res)
	{
    }

	public void ServerNoticeRunText(object res)
	{
    }

	public void ServerNoticeBossArea(object res)
	{
    }

	public void ServerNoticeNpc(object res)
	{
    }

	public void BossDialog(object res)
	{
    }

	public void LinkPayment(object res)
	{
    }

	public void EquipUpgrade(object res)
	{
    }

	public void ResourcePlayer(object res)
	{
    }

	public void UpdateResource(object res)
	{
    }

	public void UpgradeDaTrangBi(object res)
	{
    }

	public void EquipSeparation(object res)
	{
    }

	public void EquipUpStar(object res)
	{
    }

	public void AttachDaQuyToEquip(object res)
	{
    }

	public void RemoveNgocFromEquip(object res)
	{
    }

	public void OtherUpgrade(object res)
	{
    }

	public void TaiCheSucces(object res)
	{
    }

	public void ChuyenHoaSucces(object res)
	{
    }

	public void UpdateEquip(object res)
	{	
    }

	public void LearningSkillRemain(object res)
	{
    }

	public void UnlockOrUpgradeSuccessBiThuat(object res)
	{
    }

	public void UpgradeSkillSuccess(object res)
	{
    }
	
	public void TotalUpgradeCharacter(object res)
	{
		CanvasNotice.Instance.ShowTextNotice(((UpgradeCapNhanVatPB)res).Success ? StringConfig.NangCapSyvazaCong : StringConfig.NangCapThatBai);
    }

	public void UpdateChiSoPlayer(object res)
	{
    }

	public void UpdateCooldownDanhThuong(object res)
	{
    }

	/// <summary>
	/// Takes a target id rather than a message payload.
	/// </summary>
	public void CheckUpdateTarget(long id)
	{
    }

	public void ChatHandler(object res)
	{
    }

	public void ChatHeThong(object res)
	{
    }

	public void ListGuildSearch(object res)
	{
    }

	public void GuildInfo(object res)
	{
    }

	public void ListGuildLogInfo(object res)
	{
    }

	public void GuildUpLevel(object res)
	{
    }

	public void UpdateGuildId(object res)
	{
    }

	public void ChangePermissionGuild(object res)
	{
    }

	/// <summary>
	/// The payload defaults to null, so the handler can also be called locally with no server
	/// message.
	/// </summary>
	public void ExitGuild(object res = null)
	{
    }

	public void MasterInviteMember(object res)
	{
    }

	public void ListGuildMember(object res)
	{
    }

	public void ListGuildMemberWait(object res)
	{
    }

	public void UpdateMemberWaitCount(object res)
	{
    }

	public void GuildDisband(object res)
	{
    }

	public void OpenNewTechGuild(object res)
	{
    }

	public void UpgradeTech(object res)
	{
    }

	public void UpdateGuildGold(object res)
	{
    }

	public void UpdateGuildExp(object res)
	{
    }

	public void EditGuildName(object res)
	{
    }

	public void EditGuildSlogan(object res)
	{
    }

	public void ListGiftItem(object res)
	{
    }

	public void PlayerGetItem(object res)
	{
    }

	public void NewEquip(object res)
	{
		GameManager.Instance.MyInventoryRef.AddListItem(((UpdateEquipPB)res).Equips);
		GameManager.Instance.MyInventoryRef.CallSub_UpdateItem();
    }

	public void ListFriend(object res)
	{
    }

	public void ListInviteFriend(object res)
	{
    }

	public void AddFriend(object res)
	{
    }

	public void RemoveFriend(object res)
	{
    }

	public void ListKeThu(object res)
	{
    }

	public void AddKeThu(object res)
	{
    }


	public void RemoveKeThu(object res)
	{
    }


	public void NewDanhHieu(object res)
	{
    }

	public void UseDanhHieu(object res)
	{
    }


	public void UpdateDanhHieu(object res)
	{
    }

	public void MergeWapone(object res)
	{
    }

	public void ThachDauResult(object res)
	{
    }

	public void TraThu(object res)
	{
    }

	public void TraThuResult(object res)
	{
    }

	public void GetInfoPhoBan(object res)
	{
    }

	public void MasterCreateChienDich(object res)
	{
    }

	public void UpdateBattleState(object res)
	{
    }

	public void CloseInfoPhoBan(object res)
	{
    }

	public void UpdateThapThuThachInfo(object obj)
	{
    }

	public void UpdateDaiChienNhanGia_GiaToc(object obj)
	{
    }

	public void InfoWorldBoss(object obj)
	{
    }

	public void GetInfoPhuBan(object res)
	{
    }

	public void GetGiftDaily(object res)
	{
    }

	public void InfoPlayerGiaTocChien(object obj)
	{
    }

	public void DamageOmega(object obj)
	{
    }

	public void DamageRong7Sao(object obj)
	{
    }


	public void HapThuSatThuong(object obj)
	{
    }

	public void InfoPoinThapVoTan(object obj)
	{
    }

	public void ListItemBuy(object res)
	{
    }

	public void TimeShopItem(object res)
	{
    }

	

	public void PlayerAskTrade(object res)
	{
    }


	public void PlayerAcceptTrade(object res)
	{
    }

	public void PlayerLockItemTrade(object res)
	{
    }

	public void PlayerConfirmTrade(object res)
	{
    }

	public void PlayerHuyConfirmTrade(object res)
	{
    }

	public void PlayerCancelTrade(object res)
	{
    }

	public void TradeSuccess(object res)
	{
    }

	public void TradeEndTime(object res)
	{
    }

	public void PlayerRequestDauTruongHaiTac(object res)
	{
    }
	public void PlayerAcceptDauTruongHaiTac(object res)
	{
    }
	/// <summary>
	/// Takes the player who sent the arena request, in the same way as AcceptActionPk.
	/// </summary>
	public void AcecptAcceptDauTruongHaiTac(PlayerHandler Enemy)
	{

    }
	/// <summary>
	/// Takes the player whose arena request is being declined.
	/// </summary>
	public void IgnoreActionDauTruongHaiTac(PlayerHandler Enemy)
	{
    }
	public void DangKiSyvazaCongVoDai(object res)
	{

    }

	public void GetNumberDKVoDai(object res)
	{

    }
	public void GetNumberDKBangHoiChien(object res)
	{
    }

	public void TimeItems(object res)
	{
    }

	public void UpdateMaxSlotResource(object res)
	{
		PBIntInt pb = (PBIntInt)res;
		GameManager.Instance.MyInventoryRef.UpdateMaxSlot(pb.Key, pb.Value);
    }

	public void PhucLoiData(object res)
	{
    }

	public void ReceiveGiftPhucLoi(object res)
	{
    }

	public void VongQuayData(object res)
	{
    }

	public void UpdateDiamondVongQuay(object res)
	{
    }

	public void ResultVongQuay(object res)
	{
    }

	public void ListGiftReceived(object res)
	{
    }

	public void ResultVongQuayQuaiVat(object res)
	{
    }

	public void NapDau(object res)
	{
    }

	public void VipData(object res)
	{
    }

	public void GiftVongQuayByNumber(object res)
	{
    }

	public void DaoKhoBauGuildId(object res)
	{
    }

	public void InfoGoiHoTro(object res)
	{
    }

	public void InfoGoiKmTuan(object res)
	{
    }

	public void InfoGoiNangDong(object res)
	{
    }

	public void InfoGoiNapQuaTet(object res)
	{
    }

	public void InfoGoiHoanTra(object res)
	{
    }

	public void SyvazaTuuData(object res)
	{
    }

	
	public void DTHTRoomInfo(object res)
	{
    }

	public void PlayerJoinDauTruongHaiTac(object res)
	{
    }

	public void PlayerOutDauTruongHaiTac(object res)
	{
    }

	public void KickRoomDauTruongHaiTac(object res)
	{
    }

	public void DauTruongHaiTacChangeTeam(object res)
	{
    }

	public void DauTruongHaiTacReady(object res)
	{
    }

	public void DauTruongHaiTacListRoom(object res)
	{
    }

	public void SetAllFlag(object res)
	{
		// Each player (key) with its flag (value).
		foreach (var flag in ((MapLongIntPB)res).Maps)
		{
			Player player = flag.Key == GameManager.Instance.GetMyId() ? GameManager.Instance.MyPlayerRef : PlayerManager.Instance.GetPlayerById(flag.Key);
			player?.SetFlag(flag.Value);
		}
    }

	public void CancelDauTruongHaiTac(object res)
	{
    }

	public void ResultDauTruongHaiTac(object res)
	{
    }

	public void RankInfo(object res)
	{
    }

	public void UpdateHpEnemy(object res)
	{
    }

	public void ActiveNoel(object res)
	{
    }

	public void UpdateSkinCharacter(object res)
	{
    }

	public void InfoGoiVipTuan(object res)
	{
    }

	public void ResultVongQuayNoel(object res)
	{
    }

	public void UpdateDiamondVongQuayNoel(object res)
	{
    }

	public void VongQuayNoelData(object res)
	{
    }

	public void UpdateSoLuongHomNoel(object res)
	{
    }

	public void ActiveAutoAttack(object res)
	{
    }

	public void UpdatePointUpSkill(object res)
	{
    }

	public void NewNoticePlayer(object res)
	{
		UiManager.Instance.AddDataToRedotList(new System.Collections.Generic.List<int>(((PBListInt)res).Lists ?? new int[0]));
    }

	public void ClosePhoBan(object res)
	{
    }

	public void UpdateStatePlayer(object obj)
	{
		MoveInfoPB pb = (MoveInfoPB)obj;
		GameManager.Instance.PlayerManager.UpdatePlayerInput(pb.playerId, pb.State);
    }

	public void UpdatePositionIdlePlayer(object obj)
	{
    }

	public void UpdateHieuUng(object obj)
	{
    }

	public void GoiRongSyvazaCong(object obj)
	{
    }

	public void RemoveRongVisual(object obj)
	{
    }

	public void InfoParty(object obj)
	{
    }

	public void InviteJoinParty(object obj)
	{
    }

	public void AddPlayerParty(object obj)
	{
    }

	public void RemovePlayerParty(object obj)
	{
    }

	public void DisbandParty(object obj)
	{
    }

	public void InfoOtherToDoi(object obj)
	{
    }

	public void PlayerNhanDonXinToDoi(object obj)
	{
    }

	public void PlayerInfoAllDonXin(object obj)
	{
    }

	public void  InfoLockToDoi(object obj)
	{
    }

	public void DeTuMoveToTarget(object obj)
	{
    }

	public void UpdateOrAddDetuData(object obj)
	{
    }

	public void UpdateChiSoDetu(object obj)
	{
    }

	public void DeTuLevelUp(object obj)
	{
    }

	public void UpdateExpDeTu(object obj)
	{
    }

	public void PlayerActiveDetu(object obj)
	{
    }

	public void UpdateListEquipDeTu(object obj)
	{
    }

	public void DeTuAcitveThamBay(object obj)
	{
    }

	public void DeTuDie(object obj)
	{
    }

	public void UpdateHpDeTu(object obj)
	{
    }

	public void UpdateManaDeTu(object obj)
	{
    }

	public void CoolDownSkillDeTu(object obj)
	{
    }

	public void UpdateInfoAllCoolDownSkillBiThuatDeTu(object obj)
	{
    }

	public void UpdateListSkillDeTu(object obj)
	{
    }

	public void UpdateListBiThuatDeTu(object obj)
	{
    }

	public void UpdateDiemTiemNangDeTu(object obj)
	{
    }

	public void UpdateStarDeTu(object obj)
	{
    }

	public void RemoveDeTu(object obj)
	{
    }

	public void DeTuOtherInfo(object obj)
	{
    }

	public void TimeItemDeTu(object obj)
	{
    }

	public void UpdateSkillEquipDeTu(object obj)
	{
    }

	public void UpdateCooldownSkillEquipDeTu(object obj)
	{
    }

	public void UpdateSkillEquipMain(object obj)
	{
    }

	public void UseBangTen(object res)
	{
    }

	public void UseAura(object res)
	{
    }

	public void UpdateCooldownSkillEquipMain(object obj)
	{
    }

	public void InfoVeTinh(object obj)
	{
    }

	public void UseHopThe(object obj)
	{
    }

	public void UpdateDauthan(object obj)
	{
    }

	public void UpdateUiSaodenPlayer(object obj)
	{
    }

	public void UpdateSoSuutam(object obj)
	{
    }

	public void UpdateKickBo(object obj)
	{
    }

	public void UpdateIdPlayer(object obj)
	{
    }

	public void DatHoaHong(object obj)
	{
		GameManager.Instance.Call_UpdateHoaHongData((HoaHongDataPB)obj);
    }

	public void UpdateCurrentHoaHong(object obj)
	{
		GameManager.Instance.Call_UpdateCurHoaHong((PBLong)obj);
    }

	public void UpdateBST(object obj)
	{
    }

	public void UpdateSkinBST(object obj)
	{
    }

	public void UpdateListGiftCode(object obj)
	{
    }

	public void UpdateCdHoiPhuc(object obj)
	{
    }

	public void SHOP_KI_GUI_SEVER(object obj)
	{
    }

	public void SHOP_KI_GUI_PLAYER(object obj)
	{
    }

	public void BUY_ITEM_KI_GUI_SUCCESS(object obj)
	{
    }

	public void BOSS_WARNING(object obj)
	{
    }


	public void LogEvenFireBase(object obj)
	{
    }

	public void PlayerDoiTen(object obj)
	{
    }

	public void InfoNapLevel(object obj)
	{
    }

}
