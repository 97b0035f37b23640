using DataResponsePB;

/// <summary>
/// Parses the payload of a game-server message into the DataResponsePB message its CMDClient code
/// carries (SocketManager._ResponseParseDel, set by NetworkController.Connect). A code not listed
/// here keeps its raw bytes, for its handler to parse.
/// </summary>
public static class NetorkMessage
{
    public static object ProcessResponse(int cmdId, object data)
    {
        byte[] bytes = (byte[])data;
        switch (cmdId)
        {
            case CMDClient.LOGIN_SUCCESS:
                return PackageRequest.Deserialize<LoginInfoPB>(bytes);
            case CMDClient.INFOR_ROOM:
                return PackageRequest.Deserialize<InfoMapToPlayerJoinPB>(bytes);
            case CMDClient.LOGIN_FAIL:
            case CMDClient.CREATE_CHAR_FAIL:
            case CMDClient.REGISTER_FAIL:
                return PackageRequest.Deserialize<PBString>(bytes);
            case CMDClient.BUY_ITEM_SHOP:
                return PackageRequest.Deserialize<BuyItemShopReponsePB>(bytes);
            case CMDClient.BAG:
                return PackageRequest.Deserialize<BagPB>(bytes);
            case CMDClient.ASK_TRADE:
            case CMDClient.ACCEPT_TRADE:
            case CMDClient.TRADE_DATA:
                return PackageRequest.Deserialize<TradeDataPB>(bytes);
            case CMDClient.TRADE_SUCCESS:
                return PackageRequest.Deserialize<TradeDataCompletedPB>(bytes);
            case CMDClient.SHOP_KI_GUI_SEVER:
            case CMDClient.SHOP_KI_GUI_PLAYER:
                return PackageRequest.Deserialize<InfoShopKiGuiPB>(bytes);
            case CMDClient.BUY_ITEM_KI_GUI_SUCCESS:
                return PackageRequest.Deserialize<PBLong>(bytes);
            case CMDClient.EQUIP_UPGRADE:
                return PackageRequest.Deserialize<UpgradeEquipResponsePB>(bytes);
            case CMDClient.EQUIP_UPSTAR:
                return PackageRequest.Deserialize<EquipUpstarResponsePB>(bytes);
            case CMDClient.EQUIP_SEPARATION:
                return PackageRequest.Deserialize<EquipSeparationResponsePB>(bytes);
            case CMDClient.ATTACH_DA_QUY_TO_EQUIP:
                return PackageRequest.Deserialize<KhamDaQuyToEquipResponsePB>(bytes);
            case CMDClient.VIP_DATA:
                return PackageRequest.Deserialize<VipDataPB>(bytes);
            case CMDClient.INFO_NAP_LEVEL:
                return PackageRequest.Deserialize<PhucLoiDataPB>(bytes);
            case CMDClient.COLLECTION_BOOK:
                return PackageRequest.Deserialize<PBListInt>(bytes);
            case CMDClient.INFO_DAU_THAN:
                return PackageRequest.Deserialize<DauThanPB>(bytes);
            case CMDClient.DAU_THAN_HARVEST_STATE:
                return PackageRequest.Deserialize<PBIntIntIntInt>(bytes);
            case CMDClient.UPDATE_CHI_SO_DE_TU:
            case CMDClient.DE_TU_DATA:
                return PackageRequest.Deserialize<DeTuPB>(bytes);
            case CMDClient.PLAYER_ACITVE_DETU:
                return PackageRequest.Deserialize<DeTuDataSpawnPB>(bytes);
            case CMDClient.DETU_MOVE_TO_TARGET:
                return PackageRequest.Deserialize<UpdatePosPB>(bytes);
            case CMDClient.DE_TU_DIE:
                return PackageRequest.Deserialize<PBLong>(bytes);
            case CMDClient.UPDATE_EXP_DE_TU:
                return PackageRequest.Deserialize<PBLongLong>(bytes);
            case CMDClient.USE_PET:
            case CMDClient.USE_THAM_BAY:
            case CMDClient.DE_TU_LEVEL_UP:
            case CMDClient.UPDATE_STAR_DE_TU:
                return PackageRequest.Deserialize<PBIntLong>(bytes);
            case CMDClient.SERVER_NOTICE:
                return PackageRequest.Deserialize<MessagePB>(bytes);
            case CMDClient.SERVER_NOTICE_RUNTEXT:
                return PackageRequest.Deserialize<PBString>(bytes);
            case CMDClient.CHAT_HE_THONG:
                return PackageRequest.Deserialize<ListChatHeThongPB>(bytes);
            case CMDClient.SERVER_NOTICE_BOSS_AREA:
                return PackageRequest.Deserialize<PBBool>(bytes);
            case CMDClient.CHAT:
                return PackageRequest.Deserialize<ChatPB>(bytes);
            case CMDClient.UPDATE_RESOURCE:
                return PackageRequest.Deserialize<UpdateResourcePB>(bytes);
            case CMDClient.UPDATE_EQUIP:
                return PackageRequest.Deserialize<UpdateEquipPB>(bytes);
            case CMDClient.INFO_CHARACTER_DATA:
                return PackageRequest.Deserialize<CharacterDataPB>(bytes);
            case CMDClient.INFO_MAIN_CHARACTER:
                return PackageRequest.Deserialize<MainCharacterPB>(bytes);
            case CMDClient.JOIN_MAP_NEED_CAPTCHA:
                return PackageRequest.Deserialize<PBIntString>(bytes);
            case CMDClient.USE_DANH_HIEU:
            case CMDClient.USE_BANG_TEN:
            case CMDClient.USE_HAO_QUANG:
                return PackageRequest.Deserialize<PBIntLong>(bytes);
            case CMDClient.UPDATE_DANH_HIEU:
                return PackageRequest.Deserialize<UpdateDanhHieu>(bytes);
            case CMDClient.GUILD_INFO:
            case CMDClient.UPDATE_GUILD_CONFIG:
                return PackageRequest.Deserialize<GuildInfoPBResponse>(bytes);
            case CMDClient.RABK_INFO:
                return PackageRequest.Deserialize<LeaderBoardPB>(bytes);
            case CMDClient.FRIEND_LIST:
                return PackageRequest.Deserialize<MyFriendPB>(bytes);
            case CMDClient.LIST_INVITE_FRIEND:
                return PackageRequest.Deserialize<ListCharacterPB>(bytes);
            case CMDClient.ADD_FRIEND:
                return PackageRequest.Deserialize<AddFriendPB>(bytes);
            case CMDClient.REMOVE_FRIEND:
                return PackageRequest.Deserialize<PBLong>(bytes);
            case CMDClient.LIST_GIFT_CODE:
                return PackageRequest.Deserialize<ListPBLongString>(bytes);
            case CMDClient.INVITE_TO_DOI:
                return PackageRequest.Deserialize<PBLongString>(bytes);
            case CMDClient.DISBAN_TO_DOI:
                return PackageRequest.Deserialize<PBLong>(bytes);
            case CMDClient.INFO_OTHER_TO_DOI:
                return PackageRequest.Deserialize<ListToDoiShortPB>(bytes);
            case CMDClient.PLAYER_GET_DON_XIN_TO_DOI:
                return PackageRequest.Deserialize<ListCharacterPB>(bytes);
            case CMDClient.UPDATE_GUILD_ID:
                return PackageRequest.Deserialize<UpdateGuildIdPB>(bytes);
            case CMDClient.CHANGE_PERMISSION_GUILD:
                return PackageRequest.Deserialize<PBIntLong>(bytes);
            case CMDClient.GUILD_MEMBER:
            case CMDClient.GUILD_MEMBER_WAIT:
            case CMDClient.LIST_KE_THU:
                return PackageRequest.Deserialize<ListCharacterPB>(bytes);
            case CMDClient.PHUC_LOI_DATA:
                return PackageRequest.Deserialize<PhucLoiDataPB>(bytes);
            case CMDClient.INFO_DIEM_DANH:
                return PackageRequest.Deserialize<PBIntBool>(bytes);
            case CMDClient.VONG_QUAY_DATA:
                return PackageRequest.Deserialize<VongQuayDataPB>(bytes);
            case CMDClient.UPDATE_DIAMOND_VONGQUAY:
                return PackageRequest.Deserialize<PBLong>(bytes);
            case CMDClient.INFO_WORLDBOSS:
                return PackageRequest.Deserialize<BossWordlInfoPB>(bytes);
            case CMDClient.NUMBER_DK_VO_DAI:
            case CMDClient.NUMBER_DANG_KI_BHC:
                return PackageRequest.Deserialize<PBInt>(bytes);
            case CMDClient.TOP_DAME_OMEGA:
                return PackageRequest.Deserialize<ListPBLongString>(bytes);
            default:
                return bytes;
        }
    }
}
