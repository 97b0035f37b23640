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
