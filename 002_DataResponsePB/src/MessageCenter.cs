/*
 * Routes server messages to handlers by integer command id. Network code puts NetResponse items
 * into the public queue. Update, running on the main thread, takes one item per frame and calls
 * the multicast delegate registered for that id with the item's response object. Awake creates the
 * dictionary and the queue, then fills the dictionary through Init and RegisterHandler, which
 * binds each CMDClient code to a GameSocketHandler method. AddHandler and RemoveHandler add or
 * drop listeners at runtime, and OnApplicationQuit closes the socket and empties both collections.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using JalnoVia.DesignPattern;

public partial class MessageCenter : Singleton<MessageCenter>
{
	/// <summary>
	/// base.Awake runs first so the Singleton setup is done before anything else. The dictionary
	/// and queue are created before Init because RegisterHandler writes into the dictionary through
	/// AddHandler. In the reverse order the first registration would throw a
	/// NullReferenceException.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		this._netMessage_EventList = new Dictionary<int, Action<object>>();
		this._netMessageDataQueue = new Queue<NetResponse>();
		this.Init();
	}

	/// <summary>
	/// Calling Init a second time without Clear combines every handler with itself, so each code
	/// runs its method twice per message. For example, LOGIN_SUCCESS would call InfoMainPlayer
	/// twice.
	/// </summary>
	public void Init()
	{
		this.RegisterHandler();
	}

	/// <summary>
	/// Empties the table and swaps in a fresh dictionary, which removes every handler, including
	/// those RegisterHandler added. Update then drops all incoming messages until Init runs again.
	/// The message queue is left untouched.
	/// </summary>
	public void Clear()
	{
		this._netMessage_EventList.Clear();
		this._netMessage_EventList = new Dictionary<int, Action<object>>();
	}

	/// <summary>
	/// All listeners for one id are kept as a single multicast delegate. Delegate.Combine appends
	/// the new callback, so on dispatch the callbacks run in the order they were added. Adding the
	/// same callback twice makes it run twice.
	/// </summary>
	public void AddHandler(int _id, Action<object> _callback)
	{
		if (this._netMessage_EventList.ContainsKey(_id))
		{
			Dictionary<int, Action<object>> netMessage_EventList = this._netMessage_EventList;
			int id = _id;
			netMessage_EventList[id] = (Action<object>)Delegate.Combine(netMessage_EventList[id], _callback);
		}
		else
		{
			this._netMessage_EventList.Add(_id, _callback);
		}
	}

	/// <summary>
	/// Delegate.Remove drops the last matching occurrence. A delegate built from the same target
	/// and method compares equal, so passing GameSocketHandler.Instance.X again removes the one
	/// registered here. Removing the only listener leaves the key mapped to null rather than
	/// deleting it, which is why Update checks for null. An unknown id, or a callback that is not
	/// present, changes nothing.
	/// </summary>
	public void RemoveHandler(int _id, Action<object> _callback)
	{
		if (this._netMessage_EventList.ContainsKey(_id))
		{
			Dictionary<int, Action<object>> netMessage_EventList = this._netMessage_EventList;
			int id = _id;
			netMessage_EventList[id] = (Action<object>)Delegate.Remove(netMessage_EventList[id], _callback);
		}
	}

	/// <summary>
	/// Logs a warning for each dispatched packet: the id, then a tag only for 3043. So 3043 logs
	/// "3043  [SpecialMapEnterRes]", and any other id logs its number followed by a space.
	/// </summary>
	private static void LogIncomingPacket(int cmdId, object payload)
	{
		string arg = ((cmdId == 3043) ? " [SpecialMapEnterRes]" : string.Empty);
		Debug.LogWarning(string.Format("{0} {1}", cmdId, arg));
	}

	/// <summary>
	/// Handles at most one message per frame, so a backlog of five queued messages takes five
	/// frames to clear. Only the Dequeue is locked on the queue object; code that enqueues from
	/// another thread must lock that same object for the lock to exclude it.
	/// </summary>
	private void Update()
	{
		if (this._netMessageDataQueue.Count > 0)
		{
			NetResponse netResponse;
			lock (this._netMessageDataQueue)
			{
				netResponse = this._netMessageDataQueue.Dequeue();
			}
			// A null entry, or an entry with a null response, is dropped once dequeued.
			if (netResponse != null && netResponse.response != null)
			{
				// The id is cast to int to match the dictionary keys. A message whose id has no
				// handler, or whose handler was removed down to null, is consumed and ignored.
				int cmdId = (int)netResponse.id;
				if (this._netMessage_EventList.ContainsKey(cmdId) && this._netMessage_EventList[cmdId] != null)
				{
					MessageCenter.LogIncomingPacket(cmdId, netResponse.response);
					// Handlers run synchronously inside Update. An exception in one handler stops
					// the rest of its multicast chain, and the message is already dequeued, so it
					// is not retried.
					this._netMessage_EventList[cmdId](netResponse.response);
				}
			}
		}
	}

	/// <summary>
	/// Closes the game socket only if SocketManager reports it connected, then drops all handlers
	/// and any pending messages.
	/// </summary>
	protected override void OnApplicationQuit()
	{
		if (SocketManager.Instance.IsConnceted)
		{
			Debug.LogWarning("[MessageCenter] OnApplicationQuit close the game socket");
			SocketManager.Instance.Close();
		}
		this._netMessage_EventList.Clear();
		if (this._netMessageDataQueue != null)
		{
			this._netMessageDataQueue.Clear();
		}
	}

	/// <summary>
	/// Points each CMDClient code at its GameSocketHandler handler; MessageCenter.Update calls it
	/// on the main thread with the message NetorkMessage.ProcessResponse parsed for that code.
	/// </summary>
	private void RegisterHandler()
	{
		// Each line reads GameSocketHandler.Instance and binds the delegate to the object it
		// returns at that moment. If that instance is later replaced, these entries keep calling
		// the old one until Clear and Init rebuild them. Every target takes one object, the raw
		// response, and must cast it itself.
		this.AddHandler(CMDClient.LOGIN_SUCCESS, GameSocketHandler.Instance.InfoMainPlayer);
		this.AddHandler(CMDClient.NEED_CREATE_CHARACTER, GameSocketHandler.Instance.OpenCreateCharacter);
		this.AddHandler(CMDClient.CREATE_CHAR_FAIL, GameSocketHandler.Instance.CreateCharacterFail);
		// OTHER_LOGIN is routed to LogOutPlayer. Handler names do not always repeat their
		// constant, so trace a code by its constant rather than by the method name.
		this.AddHandler(CMDClient.OTHER_LOGIN, GameSocketHandler.Instance.LogOutPlayer);
		this.AddHandler(CMDClient.LOGIN_FAIL, GameSocketHandler.Instance.LoginFail);
		this.AddHandler(CMDClient.REGISTER_FAIL, GameSocketHandler.Instance.RegisterFail);
		this.AddHandler(CMDClient.TELE_POS, GameSocketHandler.Instance.TelePos);
		this.AddHandler(CMDClient.OTHER_PLAYER_INFO, GameSocketHandler.Instance.OtherPlayerInfo);
		this.AddHandler(CMDClient.REMOVE_EQUIP, GameSocketHandler.Instance.RemoveEquip);
		this.AddHandler(CMDClient.INFO_CHARACTER_DATA, GameSocketHandler.Instance.InfoCharacterData);
		this.AddHandler(CMDClient.INFO_MAIN_CHARACTER, GameSocketHandler.Instance.InfoMainCharacter);
		this.AddHandler(CMDClient.SET_FLAG_ID, GameSocketHandler.Instance.SetFlagId);
		this.AddHandler(CMDClient.USE_PET, GameSocketHandler.Instance.UsePet);
		this.AddHandler(CMDClient.UPDATE_FLAG_GUILD, GameSocketHandler.Instance.UpdateFlagGuild);
		this.AddHandler(CMDClient.PLAYER_GO_HOME, GameSocketHandler.Instance.PlayerGoHome);
		this.AddHandler(CMDClient.INFOR_ROOM, GameSocketHandler.Instance.InfoRoom);
		this.AddHandler(CMDClient.PLAYER_JOIN_ROOM, GameSocketHandler.Instance.PlayerJoinRoom);
		this.AddHandler(CMDClient.ENEMY_DIE, GameSocketHandler.Instance.EnemyDie);
		this.AddHandler(CMDClient.RENEW_ENEMY, GameSocketHandler.Instance.RenewEnemy);
		// ENEMY_MOVE maps to enemyMove, which starts with a lowercase letter in GameSocketHandler.
		this.AddHandler(CMDClient.ENEMY_MOVE, GameSocketHandler.Instance.enemyMove);
		this.AddHandler(CMDClient.ACTIVE_ENEMY, GameSocketHandler.Instance.ActiveEnemy);
		this.AddHandler(CMDClient.PLAYER_FIND_ENEMY, GameSocketHandler.Instance.PlayerFindEnemy);
		this.AddHandler(CMDClient.PLAYER_ASK_PK, GameSocketHandler.Instance.PlayerAskPK);
		this.AddHandler(CMDClient.PLAYER_ACCEPT_PK, GameSocketHandler.Instance.PlayerAcceptPK);
		this.AddHandler(CMDClient.NOT_FIND_PLAYER, GameSocketHandler.Instance.NotFindPlayer);
		// If two CMDClient constants share one numeric value, AddHandler combines both handlers
		// under that key. Both then run for every such message, in the order of these lines.
		this.AddHandler(CMDClient.UPDATE_DIEM_TAN_AC, GameSocketHandler.Instance.UpdateDiemTanAc);
		this.AddHandler(CMDClient.COOL_DOWN_SKILL, GameSocketHandler.Instance.CooldownSkill);
		this.AddHandler(CMDClient.INVALID_ATTACK, GameSocketHandler.Instance.InvalidAttack);
		this.AddHandler(CMDClient.ENEMY_BURNING, GameSocketHandler.Instance.EnemyBurning);
		this.AddHandler(CMDClient.CHARACTER_BURNING, GameSocketHandler.Instance.CharacterBurning);
		this.AddHandler(CMDClient.NPC_CHAT_INFO, GameSocketHandler.Instance.NPCChatInfo);
		this.AddHandler(CMDClient.ADD_NEW_NPC, GameSocketHandler.Instance.AddNewNpc);
		this.AddHandler(CMDClient.REMOVE_NPC, GameSocketHandler.Instance.RemoveNpc);
		this.AddHandler(CMDClient.QUESTION_NPC, GameSocketHandler.Instance.QuestionNpc);
		this.AddHandler(CMDClient.UPDATE_HP, GameSocketHandler.Instance.UpdateHP);
		this.AddHandler(CMDClient.UPDATE_MANA, GameSocketHandler.Instance.UpdateMana);
		this.AddHandler(CMDClient.UPDATE_EXP, GameSocketHandler.Instance.UpdateExp);
		this.AddHandler(CMDClient.EXP_FLY, GameSocketHandler.Instance.ExpFly);
		this.AddHandler(CMDClient.MISSION_DATA, GameSocketHandler.Instance.MissionData);
		this.AddHandler(CMDClient.MISSION_HIDDEN_DATA, GameSocketHandler.Instance.MissionHiddenData);
		this.AddHandler(CMDClient.ENEMY_TP_TO_TARGET, GameSocketHandler.Instance.EnemyTpToTarget);
		this.AddHandler(CMDClient.ENEMY_CHASE_MOVE, GameSocketHandler.Instance.EnemyChaseMove);
		this.AddHandler(CMDClient.DROP_ITEM, GameSocketHandler.Instance.DropItem);
		this.AddHandler(CMDClient.PLAYER_DIE, GameSocketHandler.Instance.PlayerDie);
		this.AddHandler(CMDClient.SERVER_NOTICE, GameSocketHandler.Instance.ServerNotice);
		this.AddHandler(CMDClient.SERVER_NOTICE_RUNTEXT, GameSocketHandler.Instance.ServerNoticeRunText);
		this.AddHandler(CMDClient.SERVER_NOTICE_BOSS_AREA, GameSocketHandler.Instance.ServerNoticeBossArea);
		this.AddHandler(CMDClient.SERVER_NOTICE_NPC, GameSocketHandler.Instance.ServerNoticeNpc);
		this.AddHandler(CMDClient.BOSS_DIALOG, GameSocketHandler.Instance.BossDialog);
		this.AddHandler(CMDClient.LINK_PAYMENT, GameSocketHandler.Instance.LinkPayment);
		this.AddHandler(CMDClient.EQUIP_UPGRADE, GameSocketHandler.Instance.EquipUpgrade);
		this.AddHandler(CMDClient.RESOURCE_PLAYER, GameSocketHandler.Instance.ResourcePlayer);
		this.AddHandler(CMDClient.UPDATE_RESOURCE, GameSocketHandler.Instance.UpdateResource);
		this.AddHandler(CMDClient.EQUIP_SEPARATION, GameSocketHandler.Instance.EquipSeparation);
		this.AddHandler(CMDClient.EQUIP_UPSTAR, GameSocketHandler.Instance.EquipUpStar);
		// ATTACH_DA_QUY_TO_EQUIP goes to AttachDaQuyToEquip, while its counterpart
		// REMOVE_DA_QUY_FROM_EQUIP below goes to RemoveNgocFromEquip.
		this.AddHandler(CMDClient.ATTACH_DA_QUY_TO_EQUIP, GameSocketHandler.Instance.AttachDaQuyToEquip);
		this.AddHandler(CMDClient.OTHER_UPGRADE, GameSocketHandler.Instance.OtherUpgrade);
		this.AddHandler(CMDClient.UPDATE_EQUIP, GameSocketHandler.Instance.UpdateEquip);
		this.AddHandler(CMDClient.UPDATE_COOLDOWN_DANH_THUONG, GameSocketHandler.Instance.UpdateCooldownDanhThuong);
		this.AddHandler(CMDClient.CHAT_HE_THONG, GameSocketHandler.Instance.ChatHeThong);
		this.AddHandler(CMDClient.GUILD_INFO, GameSocketHandler.Instance.GuildInfo);
		this.AddHandler(CMDClient.GUILD_UP_LEVEL, GameSocketHandler.Instance.GuildUpLevel);
		this.AddHandler(CMDClient.UPDATE_GUILD_ID, GameSocketHandler.Instance.UpdateGuildId);
		this.AddHandler(CMDClient.CHANGE_PERMISSION_GUILD, GameSocketHandler.Instance.ChangePermissionGuild);
		this.AddHandler(CMDClient.GUILD_DISBAND, GameSocketHandler.Instance.GuildDisband);
		this.AddHandler(CMDClient.EDIT_GUILD_NAME, GameSocketHandler.Instance.EditGuildName);
		this.AddHandler(CMDClient.EDIT_GUILD_SLOGAN, GameSocketHandler.Instance.EditGuildSlogan);
		this.AddHandler(CMDClient.LIST_GIFT_ITEM, GameSocketHandler.Instance.ListGiftItem);
		this.AddHandler(CMDClient.LIST_INVITE_FRIEND, GameSocketHandler.Instance.ListInviteFriend);
		this.AddHandler(CMDClient.ADD_FRIEND, GameSocketHandler.Instance.AddFriend);
		this.AddHandler(CMDClient.REMOVE_FRIEND, GameSocketHandler.Instance.RemoveFriend);
		this.AddHandler(CMDClient.LIST_KE_THU, GameSocketHandler.Instance.ListKeThu);
		this.AddHandler(CMDClient.ADD_KE_THU, GameSocketHandler.Instance.AddKeThu);
		this.AddHandler(CMDClient.REMOVE_KE_THU, GameSocketHandler.Instance.RemoveKeThu);
		this.AddHandler(CMDClient.NEW_DANH_HIEU, GameSocketHandler.Instance.NewDanhHieu);
		this.AddHandler(CMDClient.USE_DANH_HIEU, GameSocketHandler.Instance.UseDanhHieu);
		this.AddHandler(CMDClient.UPDATE_DANH_HIEU, GameSocketHandler.Instance.UpdateDanhHieu);
		this.AddHandler(CMDClient.MERGE_WAPONE, GameSocketHandler.Instance.MergeWapone);
		this.AddHandler(CMDClient.THACH_DAU_RESULT, GameSocketHandler.Instance.ThachDauResult);
		this.AddHandler(CMDClient.INFO_WORLDBOSS, GameSocketHandler.Instance.InfoWorldBoss);
		this.AddHandler(CMDClient.TIME_SHOP_ITEM, GameSocketHandler.Instance.TimeShopItem);
		this.AddHandler(CMDClient.TRADE_SUCCESS, GameSocketHandler.Instance.TradeSuccess);
		this.AddHandler(CMDClient.DANG_KI_SYVAZA_CONG_VO_DAI, GameSocketHandler.Instance.DangKiSyvazaCongVoDai);
		this.AddHandler(CMDClient.TIME_ITEMS, GameSocketHandler.Instance.TimeItems);
		this.AddHandler(CMDClient.UPDATE_MAX_SLOT_RESOURCE, GameSocketHandler.Instance.UpdateMaxSlotResource);
		this.AddHandler(CMDClient.PHUC_LOI_DATA, GameSocketHandler.Instance.PhucLoiData);
		this.AddHandler(CMDClient.RECEIVE_GIFT_PHUC_LOI, GameSocketHandler.Instance.ReceiveGiftPhucLoi);
		this.AddHandler(CMDClient.VONG_QUAY_DATA, GameSocketHandler.Instance.VongQuayData);
		this.AddHandler(CMDClient.UPDATE_DIAMOND_VONGQUAY, GameSocketHandler.Instance.UpdateDiamondVongQuay);
		this.AddHandler(CMDClient.RESULT_VONG_QUAY, GameSocketHandler.Instance.ResultVongQuay);
		this.AddHandler(CMDClient.LIST_GIFT_RECEIVED, GameSocketHandler.Instance.ListGiftReceived);
		this.AddHandler(CMDClient.NAP_DAU, GameSocketHandler.Instance.NapDau);
		this.AddHandler(CMDClient.VIP_DATA, GameSocketHandler.Instance.VipData);
		this.AddHandler(CMDClient.GIFT_VONG_QUAY_BY_NUMBER, GameSocketHandler.Instance.GiftVongQuayByNumber);
		this.AddHandler(CMDClient.DAO_KHO_BAU_GUILDID, GameSocketHandler.Instance.DaoKhoBauGuildId);
		this.AddHandler(CMDClient.PLAYER_JOIN_DAU_TRUONG_HAI_TAC, GameSocketHandler.Instance.PlayerJoinDauTruongHaiTac);
		this.AddHandler(CMDClient.PLAYER_OUT_DAU_TRUONG_HAI_TAC, GameSocketHandler.Instance.PlayerOutDauTruongHaiTac);
		this.AddHandler(CMDClient.DAU_TRUONG_HAI_TAC_READY, GameSocketHandler.Instance.DauTruongHaiTacReady);
		this.AddHandler(CMDClient.DAU_TRUONG_HAI_TAC_LIST_ROOM, GameSocketHandler.Instance.DauTruongHaiTacListRoom);
		this.AddHandler(CMDClient.UPDATE_HP_ENEMY, GameSocketHandler.Instance.UpdateHpEnemy);
		this.AddHandler(CMDClient.NEW_NOTICE_PLAYER, GameSocketHandler.Instance.NewNoticePlayer);
		this.AddHandler(CMDClient.CLOSE_PHO_BAN, GameSocketHandler.Instance.ClosePhoBan);
		this.AddHandler(CMDClient.UPDATE_HIEU_UNG, GameSocketHandler.Instance.UpdateHieuUng);
		this.AddHandler(CMDClient.INFO_OTHER_TO_DOI, GameSocketHandler.Instance.InfoOtherToDoi);
		this.AddHandler(CMDClient.DETU_MOVE_TO_TARGET, GameSocketHandler.Instance.DeTuMoveToTarget);
		this.AddHandler(CMDClient.UPDATE_CHI_SO_DE_TU, GameSocketHandler.Instance.UpdateChiSoDetu);
		this.AddHandler(CMDClient.DE_TU_LEVEL_UP, GameSocketHandler.Instance.DeTuLevelUp);
		this.AddHandler(CMDClient.UPDATE_EXP_DE_TU, GameSocketHandler.Instance.UpdateExpDeTu);
		this.AddHandler(CMDClient.UPDATE_LIST_EQUIP_DETU, GameSocketHandler.Instance.UpdateListEquipDeTu);
		this.AddHandler(CMDClient.DE_TU_DIE, GameSocketHandler.Instance.DeTuDie);
		this.AddHandler(CMDClient.UPDATE_HP_DE_TU, GameSocketHandler.Instance.UpdateHpDeTu);
		this.AddHandler(CMDClient.UPDATE_MANA_DE_TU, GameSocketHandler.Instance.UpdateManaDeTu);
		this.AddHandler(CMDClient.COOL_DOWN_SKILL_DE_TU, GameSocketHandler.Instance.CoolDownSkillDeTu);
		this.AddHandler(CMDClient.UPDATE_LIST_SKILL_DE_TU, GameSocketHandler.Instance.UpdateListSkillDeTu);
		this.AddHandler(CMDClient.UPDATE_LIST_BI_THUAT_DE_TU, GameSocketHandler.Instance.UpdateListBiThuatDeTu);
		this.AddHandler(CMDClient.UPDATE_DIEM_TIEM_NANG_DE_TU, GameSocketHandler.Instance.UpdateDiemTiemNangDeTu);
		this.AddHandler(CMDClient.UPDATE_STAR_DE_TU, GameSocketHandler.Instance.UpdateStarDeTu);
		this.AddHandler(CMDClient.REMOVE_DE_TU, GameSocketHandler.Instance.RemoveDeTu);
		this.AddHandler(CMDClient.USE_BANG_TEN, GameSocketHandler.Instance.UseBangTen);
		this.AddHandler(CMDClient.INFO_VE_TINH, GameSocketHandler.Instance.InfoVeTinh);
		this.AddHandler(CMDClient.UPDATE_KICK_BO, GameSocketHandler.Instance.UpdateKickBo);
		// SHOP_KI_GUI_SEVER, SHOP_KI_GUI_PLAYER, BUY_ITEM_KI_GUI_SUCCESS and BOSS_WARNING bind to
		// methods named exactly like the constants.
		this.AddHandler(CMDClient.SHOP_KI_GUI_SEVER, GameSocketHandler.Instance.SHOP_KI_GUI_SEVER);
		this.AddHandler(CMDClient.SHOP_KI_GUI_PLAYER, GameSocketHandler.Instance.SHOP_KI_GUI_PLAYER);
		this.AddHandler(CMDClient.BUY_ITEM_KI_GUI_SUCCESS, GameSocketHandler.Instance.BUY_ITEM_KI_GUI_SUCCESS);
		this.AddHandler(CMDClient.BOSS_WARNING, GameSocketHandler.Instance.BOSS_WARNING);
		this.AddHandler(CMDClient.PLAYER_DOI_TEN, GameSocketHandler.Instance.PlayerDoiTen);
		this.AddHandler(CMDClient.INFO_NAP_LEVEL, GameSocketHandler.Instance.InfoNapLevel);
		// From here many targets are named differently from their codes. BUY_ITEM_SHOP goes to
		// ListItemBuy, BAG to GetInfoBag, and TRADE_DATA to PlayerLockItemTrade.
		this.AddHandler(CMDClient.BUY_ITEM_SHOP, GameSocketHandler.Instance.ListItemBuy);
		this.AddHandler(CMDClient.BAG, GameSocketHandler.Instance.GetInfoBag);
		// Each trade code from ASK_TRADE to END_TIME_TRADE has its own handler. Trade messages are
		// therefore handled one per frame, in the order they were enqueued.
		this.AddHandler(CMDClient.ASK_TRADE, GameSocketHandler.Instance.PlayerAskTrade);
		this.AddHandler(CMDClient.ACCEPT_TRADE, GameSocketHandler.Instance.PlayerAcceptTrade);
		this.AddHandler(CMDClient.TRADE_DATA, GameSocketHandler.Instance.PlayerLockItemTrade);
		this.AddHandler(CMDClient.CONFIRM_TRADE, GameSocketHandler.Instance.PlayerConfirmTrade);
		this.AddHandler(CMDClient.HUY_CONFIRM_TRADE, GameSocketHandler.Instance.PlayerHuyConfirmTrade);
		this.AddHandler(CMDClient.CANCEL_TRADE, GameSocketHandler.Instance.PlayerCancelTrade);
		this.AddHandler(CMDClient.END_TIME_TRADE, GameSocketHandler.Instance.TradeEndTime);
		// DE_TU_DATA goes to UpdateOrAddDetuData and PLAYER_ACITVE_DETU to PlayerActiveDetu.
		this.AddHandler(CMDClient.DE_TU_DATA, GameSocketHandler.Instance.UpdateOrAddDetuData);
		this.AddHandler(CMDClient.PLAYER_ACITVE_DETU, GameSocketHandler.Instance.PlayerActiveDetu);
		this.AddHandler(CMDClient.USE_THAM_BAY, GameSocketHandler.Instance.PlayerUseThamBay);
		// INFO_DAU_THAN is handled by UpdateDauthan and COLLECTION_BOOK by UpdateSoSuutam.
		this.AddHandler(CMDClient.INFO_DAU_THAN, GameSocketHandler.Instance.UpdateDauthan);
		this.AddHandler(CMDClient.COLLECTION_BOOK, GameSocketHandler.Instance.UpdateSoSuutam);
		this.AddHandler(CMDClient.CHAT, GameSocketHandler.Instance.ChatHandler);
		this.AddHandler(CMDClient.JOIN_MAP_NEED_CAPTCHA, GameSocketHandler.Instance.JoinMapNeedCaptcha);
		this.AddHandler(CMDClient.USE_HAO_QUANG, GameSocketHandler.Instance.UseAura);
		// RABK_INFO is routed to RankInfo.
		this.AddHandler(CMDClient.RABK_INFO, GameSocketHandler.Instance.RankInfo);
		this.AddHandler(CMDClient.FRIEND_LIST, GameSocketHandler.Instance.ListFriend);
		this.AddHandler(CMDClient.LIST_GIFT_CODE, GameSocketHandler.Instance.UpdateListGiftCode);
		// INVITE_TO_DOI goes to InviteJoinParty and DISBAN_TO_DOI to DisbandParty. The other party
		// codes below map to InfoParty, RemovePlayerParty and AddPlayerParty.
		this.AddHandler(CMDClient.INVITE_TO_DOI, GameSocketHandler.Instance.InviteJoinParty);
		this.AddHandler(CMDClient.DISBAN_TO_DOI, GameSocketHandler.Instance.DisbandParty);
		this.AddHandler(CMDClient.PLAYER_GET_DON_XIN_TO_DOI, GameSocketHandler.Instance.PlayerNhanDonXinToDoi);
		this.AddHandler(CMDClient.GUILD_MEMBER, GameSocketHandler.Instance.ListGuildMember);
		this.AddHandler(CMDClient.GUILD_MEMBER_WAIT, GameSocketHandler.Instance.ListGuildMemberWait);
		this.AddHandler(CMDClient.INFO_DIEM_DANH, GameSocketHandler.Instance.UpdateInfoDiemDanh);
		this.AddHandler(CMDClient.NUMBER_DK_VO_DAI, GameSocketHandler.Instance.GetNumberDKVoDai);
		this.AddHandler(CMDClient.NUMBER_DANG_KI_BHC, GameSocketHandler.Instance.GetNumberDKBangHoiChien);
		this.AddHandler(CMDClient.TOP_DAME_OMEGA, GameSocketHandler.Instance.DamageOmega);
		this.AddHandler(CMDClient.DATA_SKILL_INFO, GameSocketHandler.Instance.ListDataSkillInfo);
		this.AddHandler(CMDClient.SKILL_DATA, GameSocketHandler.Instance.SkillDataPlayer);
		this.AddHandler(CMDClient.PLAYER_ATTACK_SUCCESS, GameSocketHandler.Instance.PlayerAttackTargetSuccess);
		this.AddHandler(CMDClient.REVIVAL, GameSocketHandler.Instance.PlayerRevival);
		this.AddHandler(CMDClient.REMOVE_ITEM, GameSocketHandler.Instance.RemoveItemInMap);
		this.AddHandler(CMDClient.ITEM_ALL_PICK, GameSocketHandler.Instance.ItemAllCanPick);
		// TRIEU_HOI_RONG_THAN is handled by GoiRongSyvazaCong, and REMOVE_RONG_THAN by
		// RemoveRongVisual.
		this.AddHandler(CMDClient.TRIEU_HOI_RONG_THAN, GameSocketHandler.Instance.GoiRongSyvazaCong);
		this.AddHandler(CMDClient.REMOVE_RONG_THAN, GameSocketHandler.Instance.RemoveRongVisual);
		this.AddHandler(CMDClient.ENEMY_ATTACK_PLAYER, GameSocketHandler.Instance.EnemyAtackPlayer);
		// SPAM_ENEMY is routed to SpawnEnemy.
		this.AddHandler(CMDClient.SPAM_ENEMY, GameSocketHandler.Instance.SpawnEnemy);
		// The movement codes DATA_MOVE, POSITION_IDLE and MOVE_STATE use the same one-per-frame
		// queue as every other code.
		this.AddHandler(CMDClient.DATA_MOVE, GameSocketHandler.Instance.PlayerMove);
		this.AddHandler(CMDClient.PLAYER_QUIT_ROOM, GameSocketHandler.Instance.RemovePlayerInMap);
		this.AddHandler(CMDClient.POSITION_IDLE, GameSocketHandler.Instance.UpdatePositionIdlePlayer);
		this.AddHandler(CMDClient.PLAYER_GET_INFO_AREA, GameSocketHandler.Instance.PlayerGetInfoAreaMap);
		this.AddHandler(CMDClient.MISSION_UPDATE_CHILD, GameSocketHandler.Instance.UpdateMissionChild);
		this.AddHandler(CMDClient.MISSION_HIDDEN_UPDATE_CHILD, GameSocketHandler.Instance.UpdateMissionHiddenChild);
		this.AddHandler(CMDClient.DATA_HOA_HONG, GameSocketHandler.Instance.DatHoaHong);
		this.AddHandler(CMDClient.CURRENT_HOA_HONG, GameSocketHandler.Instance.UpdateCurrentHoaHong);
		this.AddHandler(CMDClient.NEW_LIST_EQUIP, GameSocketHandler.Instance.NewEquip);
		this.AddHandler(CMDClient.MOVE_STATE, GameSocketHandler.Instance.UpdateStatePlayer);
		this.AddHandler(CMDClient.UPDATE_OTHER_CHAR, GameSocketHandler.Instance.UpdateDataOtherCharacter);
		this.AddHandler(CMDClient.ALL_FLAG_ID, GameSocketHandler.Instance.SetAllFlag);
		this.AddHandler(CMDClient.UPGRADE_CHARACRER, GameSocketHandler.Instance.TotalUpgradeCharacter);
		this.AddHandler(CMDClient.UPDATE_POINT_UP, GameSocketHandler.Instance.PlayerUpdatePoint);
		this.AddHandler(CMDClient.REMOVE_DA_QUY_FROM_EQUIP, GameSocketHandler.Instance.RemoveNgocFromEquip);
		this.AddHandler(CMDClient.TAI_CHE_SUCCESS, GameSocketHandler.Instance.TaiCheSucces);
		this.AddHandler(CMDClient.INFO_TO_DOI, GameSocketHandler.Instance.InfoParty);
		this.AddHandler(CMDClient.REMOVE_PLAYER_TO_DOI, GameSocketHandler.Instance.RemovePlayerParty);
		this.AddHandler(CMDClient.UPDATE_STATE_BATTLE, GameSocketHandler.Instance.UpdateBattleState);
		this.AddHandler(CMDClient.PLAYER_JOIN_TO_DOI, GameSocketHandler.Instance.AddPlayerParty);
		this.AddHandler(CMDClient.GUILD_LOG_INFO, GameSocketHandler.Instance.ListGuildLogInfo);
		this.AddHandler(CMDClient.INFO_DETU_OTHER, GameSocketHandler.Instance.DeTuOtherInfo);
		// GALLERY_SKIN is handled by UpdateBST and UPDATE_SKILL by UpgradeSkillSuccess.
		this.AddHandler(CMDClient.GALLERY_SKIN, GameSocketHandler.Instance.UpdateBST);
		this.AddHandler(CMDClient.UPDATE_SKILL, GameSocketHandler.Instance.UpgradeSkillSuccess);
		this.AddHandler(CMDClient.DATA_BI_THUAT_INFO, GameSocketHandler.Instance.ListDataBiThuatInfo);
		// UNLOCK_SKILL maps to UnlockOrUpgradeSuccessBiThuat. Nothing after this line adds
		// handlers, so any code not registered here or through AddHandler elsewhere is dropped by
		// Update.
		this.AddHandler(CMDClient.UNLOCK_SKILL, GameSocketHandler.Instance.UnlockOrUpgradeSuccessBiThuat);
	}

	/// <summary>
	/// Keys are command ids; values are multicast delegates, which can become null after
	/// RemoveHandler.
	/// </summary>
	private Dictionary<int, Action<object>> _netMessage_EventList;

	/// <summary>
	/// Public so network code can enqueue NetResponse items. Update takes them out in first-in,
	/// first-out order while holding a lock on this queue object.
	/// </summary>
	public Queue<NetResponse> _netMessageDataQueue;

	public Func<int, object, object> _ResponseParseDel;
}
