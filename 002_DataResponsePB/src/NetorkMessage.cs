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
            default:
                return bytes;
        }
    }
}
