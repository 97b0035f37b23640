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

	/// <summary>The waypoints of the players that move (DATA_MOVE): each walks to its own.</summary>
	public void PlayerMove(object response)
	{
		foreach (var move in ((DataMoveToClientPB)response).mapDataMoves)
		{
			GameManager.Instance.PlayerManager.UpdatePlayerTargetMove(move.Key, move.Value.Datas.ConvertAll(d => new ToTarget(d)));
		}
    }

	public void PlayerUpdatePosition(object response)
	{
        
	}
	/// <summary>
	/// Called when joining a map first needs a captcha.
	/// </summary>
	public void JoinMapNeedCaptcha(object response)
	{
		// The captcha's kind and its data (PBIntString).
		PBIntString pb = (PBIntString)response;
		UiManager.Instance.ShowCapCha(pb.Key, pb.Value);
    }

	public void TelePos(object response)
	{
		GameManager.Instance.PlayerHandleTepeport((UpdatePosPB)response);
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
		InfoOtherPlayerPB pb = (InfoOtherPlayerPB)response;
		OnOtherPlayerInfoReceived?.Invoke(pb);
		UiManager.Instance.ShowPopupOtherCharacter(pb);
    }

	/// <summary>
	/// Items that left the bag (used up, dropped, taken off; ListLongPB: their ids): the bag shows
	/// without them.
	/// </summary>
	public void RemoveEquip(object response)
	{
		GameManager.Instance.MyInventoryRef.RemoveListItem(new System.Collections.Generic.List<long>(((ListLongPB)response).Lists ?? new long[0]));
    }

	/// <summary>
	/// The own character's stats (CharacterDataPB): the screens that show the player follow them.
	/// </summary>
	public void InfoCharacterData(object response)
	{
		CharacterDataPB pb = (CharacterDataPB)response;
		MyPlayerProperties me = (MyPlayerProperties)GameManager.Instance.MyPlayerRef.GetProperties();
		me.DamageCurrent = pb.Damage;
		me.HeathPointMax = pb.Hp;
		me.ManaPointMax = pb.Mana;
		me.TotalCombatPower = pb.Power;
		me.CritRate = pb.Crit;
		me.EvasionCurrent = pb.Avoid;
		me.ArmorCurrent = pb.Defend;
		GameManager.Instance._subUpdateMyProperties?.Invoke(me);
    }

	/// <summary>
	/// The own character (MainCharacterPB): name, level and experience; the screens follow them.
	/// </summary>
	public void InfoMainCharacter(object response)
	{
		MainCharacterPB pb = (MainCharacterPB)response;
		MyPlayerProperties me = (MyPlayerProperties)GameManager.Instance.MyPlayerRef.GetProperties();
		me.PlayerName = pb.Name;
		me.PlayerLevel = pb.Level;
		me.ExpCurrent = pb.Exp;
		GameManager.Instance._subUpdateMyProperties?.Invoke(me);
    }

	public void UpdateChiSoMainCharacter(object response)
	{
        
    }

	public void SetFlagId(object response)
	{
        
		// A player's flag (Key) changed (Value: the player).
		PBIntLong pb = (PBIntLong)response;
		Player player = pb.Value == GameManager.Instance.GetMyId() ? GameManager.Instance.MyPlayerRef : PlayerManager.Instance.GetPlayerById(pb.Value);
		player?.SetFlag(pb.Key);
    }

	public void ListEnemyInfo(object reponse)
	{
       
    }

	/// <summary>The map's areas (PLAYER_GET_INFO_AREA, ListAreaInfoPB) fill the open area list.</summary>
	public void PlayerGetInfoAreaMap(object res)
	{
		UiManager.Instance.GetPopupKhuVuc()?.InitData((ListAreaInfoPB)res);
    }

	public void useSkin(object res)
	{
    }

	public void AttackTraiAcQuy(object res)
	{
    }

	public void UsePet(object res)
	{
		GameManager.Instance.UpdatePet((PBIntLong)res);
    }

	public void PlayerUseThamBay(object res)
	{
		GameManager.Instance.UpdateThamBay((PBIntLong)res);
    }

	/// <summary>
	/// A player's guild flag (UPDATE_FLAG_GUILD, PBIntLong: Key the flag, Value the player).
	/// </summary>
	public void UpdateFlagGuild(object res)
	{
		GameManager.Instance.UpdateFlagGuild((PBIntLong)res);
	}

	/// <summary>The server sent the player home (PLAYER_GO_HOME): the client asks for the map it now stands in.</summary>
	public void PlayerGoHome(object res)
	{
		NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.INFOR_ROOM);
    }

	/// <summary>
	/// The map the player joins (InfoMapToPlayerJoinPB): the game loads it and shows the players;
	/// the wait of an area change ends.
	/// </summary>
	public void InfoRoom(object res)
	{
		UiManager.Instance.isBlur = false;
		GameManager.Instance.JoinMap((InfoMapToPlayerJoinPB)res);
    }

	/// <summary>Another player joins the map (PLAYER_JOIN_ROOM, its OtherCharacterPB).</summary>
	public void PlayerJoinRoom(object res)
	{
		GameManager.Instance.OtherJoinMap((OtherCharacterPB)res);
    }

	/// <summary>A player leaves the map (PLAYER_QUIT_ROOM, its id).</summary>
	public void RemovePlayerInMap(object res)
	{
		GameManager.Instance.PlayerManager.RemovePlayer(((PBLong)res).Value);
    }

	public void EnemyDie(object res)
	{
		int idInMap = ((PBInt)res).Value;
		OnClickManager.Instance.WhenRemoveOneEnemy(idInMap);
		if (OnClickManager.Instance.IdTargetCurrent() == idInMap)
		{
			OnClickManager.Instance.CallSub_OffTarget();
		}
		EnemyManager.Instance.HandleEnemeDie(idInMap);
    }

	public void SpawnEnemy(object res)
	{
		// A new enemy with its kind's info (which the map's table may not hold yet).
		SpawnEnemyNewPB pb = (SpawnEnemyNewPB)res;
		EnemyManager.Instance.AddEnemyInfoPb(pb.enemyInfo);
		EnemyManager.Instance.RenewEnemy(pb.enemyData);
    }

	public void RenewEnemy(object res)
	{
		EnemyManager.Instance.RenewEnemy((EnemyDataPB)res);
    }

	public void enemyMove(object res)
	{

		GameManager.Instance.EnemyChaseMove((PBEnemyTP)res);
	}

	/// <summary>
	/// An enemy of the map shown or hidden (ACTIVE_ENEMY: its id in the map and whether it is active).
	/// </summary>
	public void ActiveEnemy(object res)
	{
		PBIntBool pb = (PBIntBool)res;
		GameManager.Instance.ActiveEnemy(new ActiveEnemyInfo(pb.Value1, pb.Value2));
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
		NetworkManager.Instance.SendOut(new PlayerAcceptPkPB { Accept = true, Player1 = Enemy.GetID(), Player2 = GameManager.Instance.GetMyId() }, NetworkManager.GameServerTarget, CMDClient.PLAYER_ACCEPT_PK);
    }

	/// <summary>
	/// Takes the player whose duel request is being declined.
	/// </summary>
	public void IgnoreActionPk(PlayerHandler Enemy)
	{
		NetworkManager.Instance.SendOut(new PlayerAcceptPkPB { Accept = false, Player1 = Enemy.GetID(), Player2 = GameManager.Instance.GetMyId() }, NetworkManager.GameServerTarget, CMDClient.PLAYER_ACCEPT_PK);
    }

	public void PlayerAskPK(object res)
	{
		// Another player (Player1) asks to fight: the player accepts or declines.
		PlayerAcceptPkPB pb = (PlayerAcceptPkPB)res;
		Player asker = PlayerManager.Instance.GetPlayerById(pb.Player1);
		if (asker == null)
		{
			return;
		}
		PlayerHandler handler = asker.GetTransform().GetComponent<PlayerHandler>();
		CanvasNotice.Instance.ShowNoticeYesNo(asker.GetProperties().PlayerName + " " + StringConfig.GetString("pk_ask"), () => AcceptActionPk(handler), () => IgnoreActionPk(handler));
    }

	
	public void PlayerAcceptPK(object res)
	{
		// The answer to a fight: accepted, the opponent becomes the player's PK focus.
		PlayerAcceptPkPB pb = (PlayerAcceptPkPB)res;
		if (!pb.Accept)
		{
			CanvasNotice.Instance.ShowTextNotice(StringConfig.GetString("pk_refused"));
			return;
		}
		long other = pb.Player1 == GameManager.Instance.GetMyId() ? pb.Player2 : pb.Player1;
		OnClickTarget target = PlayerManager.Instance.GetPlayerById(other)?.GetOnClickTarget();
		if (target != null)
		{
			OnClickManager.Instance.SetTargetForus(new System.Collections.Generic.List<OnClickTarget> { target });
		}
		CanvasNotice.Instance.ShowTextNotice(StringConfig.GetString("pk_start"));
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
		GameManager.Instance.UpdateDiemTanAc(((PBInt)res).Value);
    }

	public void YeuCauDangKiTaiKhoan(object res)
	{
    }

	public void UpdateInfoDiemDanh(object res)
	{
		UiManager.Instance.CallDataInfodiemdanh((PBIntBool)res);
    }

	public void CooldownSkill(object res)
	{
		PBCooldownSkill pb = (PBCooldownSkill)res;
		GameManager.Instance.UpdateCooldownSkill(pb.skillId, pb.timeCooldown);
		GameManager.Instance.MyPlayerRef.ChangeManaCurrent(pb.currentMana);
    }

	public void PlayerCreateBulletToTarget(object res)
	{
    }

	public void PlayerAttackTargetSuccess(object res)
	{
		// The attack landed: the attacker's cast is over and the enemy it hit plays its hit.
		ClienCreateBulletPB pb = (ClienCreateBulletPB)res;
		if (pb.playerId == GameManager.Instance.GetMyId())
		{
			GameManager.Instance.MyPlayerRef.ResetUsingSkill();
		}
		EnemyManager.Instance.HandleEnemyHit(pb.enemyId);
    }

	public void InvalidAttack(object res)
	{
		// The server refused the attack with that skill: it is ready again.
		GameManager.Instance.MyPlayerRef.ResetUsingSkill();
		GameManager.Instance.UpdateCooldownSkill(((PBInt)res).Value, 0);
    }

	public void EnemyAtackPlayer(object res)
	{
		// The enemy Key attacks the player Value: it turns to the player and plays its attack.
		PBIntLong pb = (PBIntLong)res;
		Transform target = pb.Value == GameManager.Instance.GetMyId() ? GameManager.Instance.MyPlayerRef.GetTransform() : PlayerManager.Instance.GetTransformPlayer(pb.Value);
		if (target != null)
		{
			EnemyManager.Instance.HandleAttack(pb.Key, target);
		}
    }

	public void EnemyBurning(object res)
	{
		UpdateHpEnemy(res);
    }

	public void CharacterBurning(object res)
	{
		UpdateHP(res);
    }

	/// <summary>An NPC's chat (NPC_CHAT_INFO: the chat id and the NPC's line): the NPC chat opens with it.</summary>
	public void NPCChatInfo(object res)
	{
		PBIntString pb = (PBIntString)res;
		UiManager.Instance.ShowNpcChat1WithText(pb.Key, pb.Value);
    }

	public void AddNewNpc(object res)
	{
		GameManager.Instance.AddNpc((NPCInfoPB)res);
    }

	public void RemoveNpc(object res)
	{
		GameManager.Instance.RemoveNpc(((PBInt)res).Value);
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


	/// <summary>An NPC's question (QUESTION_NPC): the NPC chat opens with it.</summary>
	public void QuestionNpc(object res)
	{
		UiManager.Instance.ShowChatNpcEvent((QuestionNpcPb)res);
    }

	public void UpdateHP(object res)
	{
		UpdateValuePB pb = (UpdateValuePB)res;
		Player player = pb.Id == GameManager.Instance.GetMyId() ? GameManager.Instance.MyPlayerRef : PlayerManager.Instance.GetPlayerById(pb.Id);
		player?.ChangeHpCurrent(pb.currentValue);
		// The HUD follows the own player's HP.
		if (player == GameManager.Instance.MyPlayerRef)
		{
			GameManager.Instance._subUpdateMyProperties?.Invoke(GameManager.Instance.MyPlayerRef.GetMyProperties());
		}
    }

	public void UpdateMana(object res)
	{
		GameManager.Instance.MyPlayerRef.ChangeManaCurrent(((UpdateValuePB)res).currentValue);
		GameManager.Instance._subUpdateMyProperties?.Invoke(GameManager.Instance.MyPlayerRef.GetMyProperties());
    }

	public void UpdateExp(object res)
	{
		GameManager.Instance.MyPlayerRef.ChangeExp(((UpdateValuePB)res).currentValue);
    }

	public void UpdateHieuUngPlayer(object res)
	{
    }

	public void ExpFly(object res)
	{
		// The exp gained flies up over the own player.
		new TextUpManager().AddTextUp(GameManager.Instance.GetPosPlayerMyOwner(), "+" + ((PBLong)res).Value, EffectType.HIT_EXP, 0, TypeTarget.Player);
    }

	public void ListDataSkillInfo(object res)
	{
		GameManager.Instance.LoadSkillInfos((ListSkillDataPB)res);
    }

	public void ListDataBiThuatInfo(object res)
	{
		// The player's secret skills (the skill rows of ListSkillDataPB), by id, for the character screen's secret-skill tab.
		System.Collections.Generic.Dictionary<int, SkillProperties> skills = new System.Collections.Generic.Dictionary<int, SkillProperties>();
		foreach (SkillInfoPB skill in ((ListSkillDataPB)res).listSkills)
		{
			skills[skill.idSkill] = new SkillProperties(skill);
		}
		UiManager.Instance.GetPopUpCharacter()?.GetTabNhanVat()?.GetUiBiThuat()?.reloadData(skills);
    }

	public void CooldownSkillInfoAll(object res)
	{
    }

	public void SkillDataPlayer(object res)
	{
		GameManager.Instance.HandleTaySkill((SkillDataPB)res);
    }

	public void PlayerLeveUp(object res)
	{
    }

	/// <summary>
	/// The own player's potential points (DiemTiemNangDataPB, as the login data holds them): the
	/// screens that show them follow.
	/// </summary>
	public void PlayerUpdatePoint(object res)
	{
		PlayerManager.Instance.InitMyAttributes((DiemTiemNangDataPB)res);
		GameManager.Instance._subUpdateAttributes?.Invoke(PlayerManager.Instance.MyAttributes);
    }

	public void MissionData(object res)
	{
		GameManager.Instance.UpdateMissionData((MissionDataPB)res);
    }

	public void UpdateMissionChild(object res)
	{	
		GameManager.Instance.UpdateChildMissionData((PBIntInt)res);
    }

	public void MissionHiddenData(object res)
	{
		GameManager.Instance.UpdateMissionHiddenData((MissionDataPB)res);
    }

	public void UpdateMissionHiddenChild(object res)
	{
		GameManager.Instance.UpdateChildMissionHiddenData((PBIntInt)res);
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
		GameManager.Instance.EnemyTpToTarget((PBEnemyTP)res);
    }

	public void EnemyChaseMove(object res)
	{
		GameManager.Instance.EnemyChaseMove((PBEnemyTP)res);
    }

	public void DropItem(object res)
	{
		GameManager.Instance.HandleDropItem(((ListDropItemPB)res).listDrops);
    }

	public void ItemAllCanPick(object res)
	{
		GameManager.Instance.HandleItemFreePick(((PBLong)res).Value);
    }

	public void RemoveItemInMap(object res)
	{
		GameManager.Instance.RemoveItemInMap(((PBLong)res).Value);
    }

	public void GetInfoBag(object res)
	{
		MyInventory old = GameManager.Instance._myInventory;
		GameManager.Instance._myInventory = new MyInventory(GameManager.Instance, (BagPB)res);
		GameManager.Instance._myInventory.TakeSubs(old);
		GameManager.Instance._myInventory.CallSub_UpdateItem();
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
		// A player died: the own player gets the death screen, another one leaves the target board.
		long idPlayer = ((PBLong)res).Value;
		if (idPlayer == GameManager.Instance.GetMyId())
		{
			GameManager.Instance.MyPlayerRef.HandleDie();
			UiManager.Instance.ShowPopupDie();
		}
		else
		{
			Player player = PlayerManager.Instance.GetPlayerById(idPlayer);
			player?.HandleDie();
			OnClickManager.Instance.WhenChangeHpCurOnePlayer(idPlayer, 0);
		}
    }

	public void PlayerRevival(object res)
	{
		// A player stands again with the HP the server gives; the own player's death screen closes.
		UpdateValuePB pb = (UpdateValuePB)res;
		Player player = pb.Id == GameManager.Instance.GetMyId() ? GameManager.Instance.MyPlayerRef : PlayerManager.Instance.GetPlayerById(pb.Id);
		if (player == null)
		{
			return;
		}
		player.HandleReborn();
		player.ChangeHpCurrent(pb.currentValue);
		if (player == GameManager.Instance.MyPlayerRef)
		{
			UiManager.Instance.isBlur = false;
			UiManager.Instance.ClosePopupDie();
		}
    }

	public void ServerNotice(object res)
	{
		CanvasNotice.Instance.HandleServerNotice((MessagePB)res);
    }

	public void ServerNoticeRunText(object res)
	{
		string note = ((PBString)res).Value;
		CanvasNotice.Instance.ShowTextThongBao(note);
		UiManager.Instance.CallUpDataServerNotive(note);
    }

	public void ServerNoticeBossArea(object res)
	{
		UiManager.Instance.GetCanvasInfoFreze().GetPanelMiniMap().ShowThongBaoKhuVucCoBoss(((PBBool)res).Value);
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

	/// <summary>
	/// The answer to an equipment upgrade: the equipment as it is now, and whether it went up.
	/// </summary>
	public void EquipUpgrade(object res)
	{
		UpgradeEquipResponsePB pb = (UpgradeEquipResponsePB)res;
		PopupCuongHoa popupCuongHoa = UpgradeAnswer(pb);
		if (popupCuongHoa != null)
		{
			popupCuongHoa.UpdateUpgradeEquipmentNgoc();
			popupCuongHoa.GetTabNangCap()?.UpgradeResporn(pb.Equip?.Id ?? 0);
		}
    }

	/// <summary>
	/// What every upgrade answer does: the equipment as it is now goes to the bag and the result
	/// shows; returns the upgrade popup when it is open.
	/// </summary>
	private static PopupCuongHoa UpgradeAnswer(UpgradeEquipResponsePB pb)
	{
		if (pb.Equip != null)
		{
			GameManager.Instance.MyInventoryRef.UpdateItem(new EquipData(pb.Equip));
		}
		CanvasNotice.Instance.ShowTextNotice(pb.Success ? StringConfig.NangCapSyvazaCong : StringConfig.NangCapThatBai);
		return UiManager.Instance.GetPopup<PopupCuongHoa>();
	}

	/// <summary>
	/// The player's resources in the bag and the box (UpdateResourcePB, as UPDATE_RESOURCE): the
	/// bag shows their counts.
	/// </summary>
	public void ResourcePlayer(object res)
	{
		UpdateResourcePB pb = (UpdateResourcePB)res;
		GameManager.Instance.MyInventoryRef.UpdateVatPham(pb.Resources, pb.resourcesBoxs);
		GameManager.Instance.MyInventoryRef.CallSub_UpdateItem();
    }

	public void UpdateResource(object res)
	{
		UpdateResourcePB pb = (UpdateResourcePB)res;
		GameManager.Instance.MyInventoryRef.UpdateVatPham(pb.Resources, pb.resourcesBoxs);
		GameManager.Instance.MyInventoryRef.CallSub_UpdateItem();
    }

	public void UpgradeDaTrangBi(object res)
	{
    }

	/// <summary>
	/// The answer to separating an equipment (EquipSeparationResponsePB): the equipment as it is now.
	/// </summary>
	public void EquipSeparation(object res)
	{
		EquipSeparationResponsePB pb = (EquipSeparationResponsePB)res;
		if (pb.Equip != null)
		{
			GameManager.Instance.MyInventoryRef.UpdateItem(new EquipData(pb.Equip));
		}
		UiManager.Instance.GetPopup<PopupCuongHoa>()?.UpdateUpgradeEquipmentNgoc();
    }

	/// <summary>
	/// The answer to raising an equipment's stars (EquipUpstarResponsePB): its stars, and the gold
	/// (ryo) and diamonds left.
	/// </summary>
	public void EquipUpStar(object res)
	{
		EquipUpstarResponsePB pb = (EquipUpstarResponsePB)res;
		MyInventory inventory = GameManager.Instance.MyInventoryRef;
		EquipData equip = inventory.GetEquipData(pb.equipId);
		if (equip != null)
		{
			equip.star = pb.Star;
		}
		inventory.MoneyGold = pb.Ryo;
		inventory.MoneyDiamond = pb.Diamond;
		inventory.CallSub_UpdateMoney();
		CanvasNotice.Instance.ShowTextNotice(pb.Success ? StringConfig.NangCapSyvazaCong : StringConfig.NangCapThatBai);
		UiManager.Instance.GetPopup<PopupCuongHoa>()?.UpdateUpgradeEquipmentNgoc();
		UiManager.Instance.GetPopup<PopupCuongHoa>()?.GetTabDucLo()?.UpgradeResporn(pb.equipId);
    }

	/// <summary>
	/// The gems now set in an equipment (KhamDaQuyToEquipResponsePB).
	/// </summary>
	public void AttachDaQuyToEquip(object res)
	{
		KhamDaQuyToEquipResponsePB pb = (KhamDaQuyToEquipResponsePB)res;
		EquipData equip = GameManager.Instance.MyInventoryRef.GetEquipData(pb.equipId);
		if (equip != null && pb.listNgocKhams != null)
		{
			System.Array.Copy(pb.listNgocKhams, equip.ListNgocKham, System.Math.Min(pb.listNgocKhams.Length, equip.ListNgocKham.Length));
		}
		UiManager.Instance.GetPopup<PopupCuongHoa>()?.UpdateUpgradeEquipmentNgoc();
    }

	/// <summary>
	/// The gems left in an equipment after one was taken out (REMOVE_DA_QUY_FROM_EQUIP), as an
	/// attach answers.
	/// </summary>
	public void RemoveNgocFromEquip(object res)
	{
		AttachDaQuyToEquip(res);
    }

	/// <summary>
	/// The answer to an upgrade of the other tabs (UpgradeEquipResponsePB, as EQUIP_UPGRADE's): the
	/// equipment as it is now reaches the open tab (TabDotPha listens).
	/// </summary>
	public void OtherUpgrade(object res)
	{
		UpgradeEquipResponsePB pb = (UpgradeEquipResponsePB)res;
		PopupCuongHoa popupCuongHoa = UpgradeAnswer(pb);
		if (popupCuongHoa != null)
		{
			popupCuongHoa.UpgradeResult(pb.Equip?.Id ?? -1);
			popupCuongHoa.UpdateUpgradeEquipmentNgoc();
		}
    }

	/// <summary>
	/// The answer to TabTaiChe's recycle (PBLong: the recycled equipment's id); what it gives comes
	/// with the bag's own update.
	/// </summary>
	public void TaiCheSucces(object res)
	{
		PopupCuongHoa popupCuongHoa = UiManager.Instance.GetPopup<PopupCuongHoa>();
		popupCuongHoa?.GetTabTaiChe()?.UpgradeResporn(((PBLong)res).Value);
		popupCuongHoa?.UpdateUpgradeEquipmentNgoc();
    }

	public void ChuyenHoaSucces(object res)
	{
    }

	public void UpdateEquip(object res)
	{	
		GameManager.Instance.MyInventoryRef.UpdateListItem(((UpdateEquipPB)res).Equips.ConvertAll(equip => new EquipData(equip)));
    }

	public void LearningSkillRemain(object res)
	{
    }

	public void UnlockOrUpgradeSuccessBiThuat(object res)
	{
		// The secret skill learned or upgraded (its new SkillInfoPB row): the secret-skill tab and its detail follow it.
		GameManager.Instance._subUpdateMyBiThuat?.Invoke(new SkillProperties((SkillInfoPB)res), null, null, GameManager.Instance.GetMyCharacter());
    }

	public void UpgradeSkillSuccess(object res)
	{
		// The upgraded skill's next level is a skill id of its own: it takes the old one's place and the skill screens redraw.
		UpgradeSkillSuccessPB pb = (UpgradeSkillSuccessPB)res;
		System.Collections.Generic.List<long> skills = GameManager.Instance.listSkill;
		int index = skills.IndexOf(pb.idSkillOld);
		if (index >= 0)
			skills[index] = pb.idSkillNew;
		GameManager.Instance._subUpdateMySkill?.Invoke(skills, GameManager.Instance.GetSkillAttackDataById(pb.idSkillNew), null, null);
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
		GameManager.Instance.UpdateCooldownDanhThuong((PBIntLong)res);
    }

	/// <summary>
	/// Takes a target id rather than a message payload.
	/// </summary>
	public void CheckUpdateTarget(long id)
	{
    }

	public void ChatHandler(object res)
	{
		GameManager.Instance.ChatSystemRef.AddNewChat((ChatPB)res);
    }

	public void ChatHeThong(object res)
	{
		foreach (string chat in ((ListChatHeThongPB)res).listChats)
		{
			GameManager.Instance.ChatSystemRef.AddNewChatSys(chat);
		}
    }

	public void ListGuildSearch(object res)
	{
    }

	public void GuildInfo(object res)
	{
		UiManager.Instance.CheckGiaTocPopup()?.GetGiaTocInfo((GuildInfoPBResponse)res);
    }

	/// <summary>
	/// The guild's log (GUILD_LOG_INFO, ListGuildLogInfoPB) fills the guild tab's history page.
	/// </summary>
	public void ListGuildLogInfo(object res)
	{
		UiManager.Instance.CheckGiaTocPopup()?.GetGiaTocLichSu()?.LoadDataNote((ListGuildLogInfoPB)res);
    }

	/// <summary>
	/// The guild went up a level: its info is asked for again, as after a tech upgrade.
	/// </summary>
	public void GuildUpLevel(object res)
	{
		NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.GUILD_INFO);
    }

	public void UpdateGuildId(object res)
	{
		GameManager.Instance.UpdateGuildId((UpdateGuildIdPB)res);
    }

	/// <summary>
	/// A member's new rank (Key: ChucVuGiaToc, Value: the member's id).
	/// </summary>
	public void ChangePermissionGuild(object res)
	{
		PBIntLong pb = (PBIntLong)res;
		UiManager.Instance.CheckGiaTocPopup()?.GetGiaTocSyvazaVien()?.ChangeChucVu(pb);
		UiManager.Instance.CallUpdateChucvugiatoc(pb);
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
		ListCharacterPB pb = (ListCharacterPB)res;
		GameManager.Instance.GuildMembers.Clear();
		GameManager.Instance.GuildMembers.AddRange(pb.Friends);
		UiManager.Instance.CheckGiaTocPopup()?.GetGiaTocSyvazaVien()?.ReloadDataMember(pb);
    }

	/// <summary>
	/// The requests to join the guild, kept for its request list (ShowUiGiaTocReq).
	/// </summary>
	public void ListGuildMemberWait(object res)
	{
		GameManager.Instance.DataPlayerRequestGiaTocJson = JsonConvert.SerializeObject((ListCharacterPB)res);
    }

	public void UpdateMemberWaitCount(object res)
	{
    }

	/// <summary>
	/// The player's guild is gone: its screen closes and the player is told.
	/// </summary>
	public void GuildDisband(object res)
	{
		UiManager.Instance.CheckGiaTocPopup()?.Close();
		CanvasNotice.Instance.ShowTextNotice(StringConfig.GuildDisband);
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
		UiManager.Instance.ShowPopupReward((ListGiftItemPB)res);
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
		MyFriendPB pb = (MyFriendPB)res;
		GameManager.Instance._subUpdateListFriends?.Invoke(pb);
		UiBanBe uiBanBe = UiManager.Instance.GetPopup<UiBanBe>();
		if (uiBanBe != null && uiBanBe.gameObject.activeInHierarchy)
		{
			uiBanBe.LoadDataFriend(pb);
		}
    }

	public void ListInviteFriend(object res)
	{
		GameManager.Instance.FriendRequestPB = (ListCharacterPB)res;
		GameManager.Instance._subUpdateListFriendsRequest?.Invoke(GameManager.Instance.FriendRequestPB);
    }

	public void AddFriend(object res)
	{
		AddFriendPB pb = (AddFriendPB)res;
		GameManager.Instance._subUpdateAddFriend?.Invoke(pb.Friend);
		UiManager.Instance.GetPopup<UiBanBe>()?.AddPlayer(pb.Friend);
    }

	public void RemoveFriend(object res)
	{
		PBLong pb = (PBLong)res;
		GameManager.Instance._subUpdateRemoveFriend?.Invoke(pb.Value);
		UiManager.Instance.GetPopup<UiBanBe>()?.RemovePlayer(pb.Value);
    }

	public void ListKeThu(object res)
	{
		GameManager.Instance._subUpdateListPker?.Invoke((ListCharacterPB)res);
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
		GameManager.Instance.UpdateDanhHieu((PBIntLong)res);
    }


	public void UpdateDanhHieu(object res)
	{
		// The own titles: the unlocked ones and the one in use (an absent list is none).
		DataResponsePB.UpdateDanhHieu pb = (DataResponsePB.UpdateDanhHieu)res;
		GameManager.Instance.OnReceiveDanhHieuList(pb.listDanhHieuIds ?? new int[0]);
		GameManager.Instance.UpdateDanhHieu(new PBIntLong { Key = pb.currentDanhHieuId, Value = GameManager.Instance.GetMyId() });
    }

	/// <summary>
	/// The answer to a gem merge (TabGhepNgoc's GHEP_NGOC): the merged gem (EquipPB) goes into the
	/// bag and the open merge tab starts again on the new bag.
	/// </summary>
	public void MergeWapone(object res)
	{
		EquipPB pb = (EquipPB)res;
		GameManager.Instance.MyInventoryRef.UpdateItem(new EquipData(pb));
		CanvasNotice.Instance.ShowTextNotice(StringConfig.NangCapSyvazaCong);
		TabGhepNgoc tab = UiManager.Instance.GetPopup<PopupCuongHoa>()?.GetTabGhepNgoc();
		if (tab != null && tab.gameObject.activeInHierarchy)
		{
			tab.UpgradeResporn(pb.Id);
		}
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

	/// <summary>
	/// A battle's state (UPDATE_STATE_BATTLE): the battle banner shows it and counts its time.
	/// </summary>
	public void UpdateBattleState(object res)
	{
		GameManager.Instance.UpdateBattleState((BattleStatePB)res);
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
		// Kept for the boss screens that read it when they open (SanAkara, SanBoss, SanBossBroly).
		GameManager.Instance.BossData = (BossWordlInfoPB)obj;
		UiManager.Instance.CallDataInfoBossData((BossWordlInfoPB)obj);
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
		UiManager.Instance.CallUpdatetopDameBossTg((ListPBLongString)obj);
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
		GameManager.Instance.CallSub_HandleListItemBuy((BuyItemShopReponsePB)res);
    }

	public void TimeShopItem(object res)
	{
    }

	

	/// <summary>
	/// Another player (Player1) asks this one to trade: accepting sends the ask back as
	/// ACCEPT_TRADE, refusing as CANCEL_TRADE.
	/// </summary>
	public void PlayerAskTrade(object res)
	{
		TradeDataPB pb = (TradeDataPB)res;
		CanvasNotice.Instance.ShowNoticeYesNo(StringConfig.GetString("trade_ask"),
			() => NetworkManager.Instance.SendOut(pb, NetworkManager.GameServerTarget, CMDClient.ACCEPT_TRADE),
			() => NetworkManager.Instance.SendOut(pb, NetworkManager.GameServerTarget, CMDClient.CANCEL_TRADE));
    }


	/// <summary>
	/// The trade is on: the trade screen opens with both players' sides.
	/// </summary>
	public void PlayerAcceptTrade(object res)
	{
		UiManager.Instance.ShowPopupTrade(TradePlayers((TradeDataPB)res));
    }

	/// <summary>
	/// What both players have put in (TRADE_DATA).
	/// </summary>
	public void PlayerLockItemTrade(object res)
	{
		UiManager.Instance.GetPopupTrade()?.SetupPlayertrade(TradePlayers((TradeDataPB)res));
    }

	/// <summary>
	/// The other player locked their side.
	/// </summary>
	public void PlayerConfirmTrade(object res)
	{
		UiManager.Instance.GetPopupTrade()?.TargetLock();
    }

	/// <summary>
	/// The other player unlocked their side.
	/// </summary>
	public void PlayerHuyConfirmTrade(object res)
	{
		UiManager.Instance.GetPopupTrade()?.TargetLock();
    }

	public void PlayerCancelTrade(object res)
	{
		PopupTrade popupTrade = UiManager.Instance.GetPopupTrade();
		if (popupTrade != null)
		{
			popupTrade.HuyTrade();
			popupTrade.Close();
		}
    }

	/// <summary>
	/// The trade went through (TradeDataCompletedPB): the bag gets what came in and loses what went
	/// out, and the trade screen closes.
	/// </summary>
	public void TradeSuccess(object res)
	{
		TradeDataCompletedPB pb = (TradeDataCompletedPB)res;
		GameManager.Instance.MyInventoryRef.UpdateTrade(pb.listEquipAdds.ConvertAll(e => new EquipData(e)), new System.Collections.Generic.List<long>(pb.listEquipRemoves ?? new long[0]), pb.mapVatPhamUpdates);
		PlayerCancelTrade(res);
		CanvasNotice.Instance.ShowTextNotice(StringConfig.GetString("trade_success"));
    }

	public void TradeEndTime(object res)
	{
		PlayerCancelTrade(res);
    }

	/// <summary>
	/// Both sides of a TradeDataPB as PopupTrade reads them: the player's id, the items put in
	/// (item id, count) and the gold put in (the ProtoBuf.ItemType.VANG entry).
	/// </summary>
	private static PlayerProperties[] TradePlayers(TradeDataPB pb)
	{
		PlayerProperties[] players = new PlayerProperties[] { new PlayerProperties { PlayerID = pb.Player1, Inventory = new System.Collections.Generic.Dictionary<int, long>(pb.mapVatPham1s) }, new PlayerProperties { PlayerID = pb.Player2, Inventory = new System.Collections.Generic.Dictionary<int, long>(pb.mapVatPham2s) } };
		foreach (PlayerProperties player in players)
		{
			player.Inventory.Remove((int)ProtoBuf.ItemType.VANG, out player.Silver);
		}
		return players;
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

	/// <summary>
	/// How many have registered for the arena (NUMBER_DK_VO_DAI), for its screens.
	/// </summary>
	public void GetNumberDKVoDai(object res)
	{
		UiManager.Instance.CallDataInfoSoLuongPLayerVoDai((PBInt)res);
    }
	public void GetNumberDKBangHoiChien(object res)
	{
		UiManager.Instance.CallDataInfoSoLuongPLayerGiaTocChien((PBInt)res);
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
		UiManager.Instance.CallDataPhucLoiOnl((PhucLoiDataPB)res);
    }

	public void ReceiveGiftPhucLoi(object res)
	{
    }

	public void VongQuayData(object res)
	{
		GameManager.Instance.VongQuayData = (VongQuayDataPB)res;
		VongQuay vongQuay = UiManager.Instance.GetPopup<VongQuay>();
		if (vongQuay != null && vongQuay.gameObject.activeInHierarchy)
		{
			vongQuay.UpdateDataVongQuay(GameManager.Instance.VongQuayData);
		}
    }

	public void UpdateDiamondVongQuay(object res)
	{
		UiManager.Instance.GetPopup<VongQuay>()?.UpdateDiamondJactPot(((PBLong)res).Value);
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

	/// <summary>
	/// The first top-up's state (VipDataPB: the gold bars topped up, the gifts claimed), handed to
	/// the top-up screens as VIP_DATA is.
	/// </summary>
	public void NapDau(object res)
	{
		GameManager.Instance.CallSub_VIP((VipDataPB)res);
    }

	public void VipData(object res)
	{
		GameManager.Instance.CallSub_VIP((VipDataPB)res);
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
		UiManager.Instance.CallUpgradeRanking((LeaderBoardPB)res);
    }

	public void UpdateHpEnemy(object res)
	{
		UpdateValuePB pb = (UpdateValuePB)res;
		Enemy enemy = EnemyManager.Instance.GetEnemyByIdInMap(pb.Id);
		if (enemy == null)
		{
			return;
		}
		enemy.prop.HeathPointCur = pb.currentValue;
		enemy.OnClickTarget._targetUIInfo.CurrentHp = pb.currentValue;
		if (pb.addValue < 0)
		{
			enemy.OnHit();
		}
		OnClickManager.Instance.WhenChangeHpCurOneEnemy(pb.Id, pb.currentValue);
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
		// The dungeon is over: its screen closes.
		UiManager.Instance.closePopupPhoBan();
    }

	public void UpdateStatePlayer(object obj)
	{
		MoveInfoPB pb = (MoveInfoPB)obj;
		GameManager.Instance.PlayerManager.UpdatePlayerInput(pb.playerId, pb.State);
    }

	/// <summary>Where another player stopped (POSITION_IDLE, IdleInfoPB).</summary>
	public void UpdatePositionIdlePlayer(object obj)
	{
		IdleInfoPB pb = (IdleInfoPB)obj;
		GameManager.Instance.PlayerManager.UpdatePlayerIdle(pb.playerId, new Vector2(pb.Cx, pb.Cy), pb.State);
    }

	public void UpdateHieuUng(object obj)
	{
		GameManager.Instance.UpdateBoHieuUng((ListHieuUngPB)obj);
    }

	public void GoiRongSyvazaCong(object obj)
	{
		GameManager.Instance.SpawnRongVisual((PBIntLong)obj);
    }

	public void RemoveRongVisual(object obj)
	{
		GameManager.Instance.RemoveRongVisual((PBIntLong)obj);
    }

	/// <summary>
	/// The player's party (its master, members and lock), shown in the party tab when it is built.
	/// </summary>
	public void InfoParty(object obj)
	{
		long myId = GameManager.Instance.GetMyId();
		PartyInfo party = new PartyInfo((ToDoiInfoPB)obj, myId);
		UiManager.Instance.GetPopup<UiToDoi>()?.UpdateToDoiInfo(party, party.MasterId == myId);
    }

	/// <summary>
	/// A party's master invites the player (its id and name); accepting joins that party.
	/// </summary>
	public void InviteJoinParty(object obj)
	{
		PBLongString pb = (PBLongString)obj;
		CanvasNotice.Instance.ShowNoticeYesNo(pb.Value + " mời bạn vào tổ đội.", delegate
		{
			NetworkManager.Instance.SendOut(new PBLong { Value = pb.Key }, NetworkManager.GameServerTarget, CMDClient.PLAYER_JOIN_TO_DOI);
		});
    }

	/// <summary>
	/// A player joined the party (PLAYER_JOIN_TO_DOI, InfoCharacterPB): the party tab adds the member.
	/// </summary>
	public void AddPlayerParty(object obj)
	{
		UiManager.Instance.GetPopup<UiToDoi>()?.AddSyvazaVien(new PartyInfoCharacter((InfoCharacterPB)obj));
    }

	/// <summary>
	/// A member left the party (its id): when it is the player, the party tab shows no party.
	/// </summary>
	public void RemovePlayerParty(object obj)
	{
		PBLong pb = (PBLong)obj;
		UiToDoi uiToDoi = UiManager.Instance.GetPopup<UiToDoi>();
		if (uiToDoi == null)
		{
			return;
		}
		if (pb.Value == GameManager.Instance.GetMyId())
		{
			uiToDoi.Disband(pb);
		}
		else
		{
			uiToDoi.RemoveSyvazaVien(pb.Value);
		}
    }

	public void DisbandParty(object obj)
	{
		UiManager.Instance.CallDisbanParty((PBLong)obj);
    }

	public void InfoOtherToDoi(object obj)
	{
		UiManager.Instance.CallOtherParty((ListToDoiShortPB)obj);
    }

	/// <summary>
	/// The requests to join the master's party: kept for the request list, which opens with them.
	/// </summary>
	public void PlayerNhanDonXinToDoi(object obj)
	{
		ListCharacterPB pb = (ListCharacterPB)obj;
		GameManager.Instance.DataPlayerRequestPartyJson = JsonConvert.SerializeObject(pb);
		UiManager.Instance.CallPartyReq(pb);
		UiManager.Instance.ShowUiPartyReq();
    }

	public void PlayerInfoAllDonXin(object obj)
	{
    }

	public void  InfoLockToDoi(object obj)
	{
    }

	/// <summary>
	/// Where the disciple (idPlayer: the disciple's id) moves to.
	/// </summary>
	public void DeTuMoveToTarget(object obj)
	{
		UpdatePosPB pb = (UpdatePosPB)obj;
		GameManager.Instance.HandleUeThoMove(pb.idPlayer, (int)pb.Cx, (int)pb.Cy);
    }

	public void UpdateOrAddDetuData(object obj)
	{
		GameManager.Instance.UpdateOrAddDataUeTho((DeTuPB)obj);
    }

	/// <summary>
	/// The disciple's stats (its id and stat map, as DeTuPB carries them).
	/// </summary>
	public void UpdateChiSoDetu(object obj)
	{
		DeTuPB pb = (DeTuPB)obj;
		UiManager.Instance.UpdateInfoDetu(pb.Id, pb.listChiSoes);
    }

	/// <summary>
	/// The disciple (Value) reached level Key.
	/// </summary>
	public void DeTuLevelUp(object obj)
	{
		PBIntLong pb = (PBIntLong)obj;
		UiManager.Instance.UpdateLevelDeTu(pb.Value, pb.Key);
    }

	/// <summary>
	/// The disciple's (Key) experience is now Value.
	/// </summary>
	public void UpdateExpDeTu(object obj)
	{
		PBLongLong pb = (PBLongLong)obj;
		UiManager.Instance.UpdateExpDeTu(pb.Key, pb.Value);
    }

	public void PlayerActiveDetu(object obj)
	{
		GameManager.Instance.PlayerActiveDetu(new DeTuData((DeTuDataSpawnPB)obj));
    }

	public void UpdateListEquipDeTu(object obj)
	{
    }

	public void DeTuAcitveThamBay(object obj)
	{
    }

	public void DeTuDie(object obj)
	{
		GameManager.Instance.DeTuDie(((PBLong)obj).Value);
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

	/// <summary>
	/// The disciple (Value) has Key stars.
	/// </summary>
	public void UpdateStarDeTu(object obj)
	{
		PBIntLong pb = (PBIntLong)obj;
		UiManager.Instance.UpdateStarDeTu(pb.Value, pb.Key);
    }

	public void RemoveDeTu(object obj)
	{
    }

	/// <summary>
	/// Another player's disciple (INFO_DETU_OTHER, DeTuOtherInfoPB) shows in the disciple popup.
	/// </summary>
	public void DeTuOtherInfo(object obj)
	{
		UiManager.Instance.ShowPopupOtherDeTu((DeTuOtherInfoPB)obj);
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
		GameManager.Instance.UpdateBangTen((PBIntLong)res);
    }

	public void UseAura(object res)
	{
		GameManager.Instance.UpdateAura((PBIntLong)res);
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

	/// <summary>
	/// The player's bean tree (INFO_DAU_THAN): kept, and handed to its screens.
	/// </summary>
	public void UpdateDauthan(object obj)
	{
		GameManager.Instance.UpdateDauThan((DauThanPB)obj);
		GameManager.Instance.CallSub_DauThan();
    }

	public void UpdateUiSaodenPlayer(object obj)
	{
    }

	/// <summary>
	/// The collection book's item ids (COLLECTION_BOOK, the answer to SoSuuTam's request) for the
	/// character screen's collection tab.
	/// </summary>
	public void UpdateSoSuutam(object obj)
	{
		UiManager.Instance.GetPopUpCharacter()?.GetTabNhanVat()?.GetSoSuuTam()?.SetUp(((PBListInt)obj).Lists ?? new int[0]);
    }

	/// <summary>
	/// The equipment set's activation (UPDATE_KICK_BO, PBInt).
	/// </summary>
	public void UpdateKickBo(object obj)
	{
		GameManager.Instance.UpdateKickBo(new UpdateKickBoInfo((PBInt)obj));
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

	/// <summary>
	/// The master's gallery (GALLERY_SKIN, GalleryPB): the inventory and the collection screens follow it.
	/// </summary>
	public void UpdateBST(object obj)
	{
		GameManager.Instance.UpdateInfoBSTSuphu((GalleryPB)obj);
    }

	public void UpdateSkinBST(object obj)
	{
    }

	public void UpdateListGiftCode(object obj)
	{
		GameManager.Instance.UpdateGiftCode((ListPBLongString)obj);
    }

	public void UpdateCdHoiPhuc(object obj)
	{
    }

	/// <summary>
	/// A page of the market's listings for the consignment screen's buy tab.
	/// </summary>
	public void SHOP_KI_GUI_SEVER(object obj)
	{
		UiManager.Instance.GetPopup<PopupKyGui>()?.UpdateDataTabBuy((InfoShopKiGuiPB)obj);
    }

	/// <summary>
	/// The player's own listings for the consignment screen's sale tab.
	/// </summary>
	public void SHOP_KI_GUI_PLAYER(object obj)
	{
		UiManager.Instance.GetPopup<PopupKyGui>()?.UpdateDataTabSale((InfoShopKiGuiPB)obj);
    }

	/// <summary>
	/// The listing (its id) was bought.
	/// </summary>
	public void BUY_ITEM_KI_GUI_SUCCESS(object obj)
	{
		UiManager.Instance.GetPopup<PopupKyGui>()?.CallItemBuySuccess(KyGuiState.BUY_SUCCESS, ((PBLong)obj).Value);
    }

	public void BOSS_WARNING(object obj)
	{
    }


	public void LogEvenFireBase(object obj)
	{
    }

	/// <summary>
	/// A player's new name (PLAYER_DOI_TEN, PBLongString: Key the player, Value the name).
	/// </summary>
	public void PlayerDoiTen(object obj)
	{
		GameManager.Instance.HandlePlayerDoiTen(new PlayerDoiTenInfo((PBLongString)obj));
    }

	/// <summary>
	/// The level packs on offer and those bought, for the HUD's buttons and PopupNapLevel.
	/// </summary>
	public void InfoNapLevel(object obj)
	{
		UiManager.Instance.CallUpdateInfoNapLevel((PhucLoiDataPB)obj);
    }

}
