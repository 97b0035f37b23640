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
            case CMDClient.DATA_HOA_HONG:
                return PackageRequest.Deserialize<HoaHongDataPB>(bytes);
            case CMDClient.CURRENT_HOA_HONG:
                return PackageRequest.Deserialize<PBLong>(bytes);
            case CMDClient.UPDATE_MAX_SLOT_RESOURCE:
                return PackageRequest.Deserialize<PBIntInt>(bytes);
            case CMDClient.NEW_NOTICE_PLAYER:
                return PackageRequest.Deserialize<PBListInt>(bytes);
            case CMDClient.NEW_LIST_EQUIP:
                return PackageRequest.Deserialize<UpdateEquipPB>(bytes);
            case CMDClient.MOVE_STATE:
                return PackageRequest.Deserialize<MoveInfoPB>(bytes);
            case CMDClient.UPDATE_OTHER_CHAR:
                return PackageRequest.Deserialize<OtherCharacterPB>(bytes);
            case CMDClient.ALL_FLAG_ID:
                return PackageRequest.Deserialize<MapLongIntPB>(bytes);
            case CMDClient.UPGRADE_CHARACRER:
                return PackageRequest.Deserialize<UpgradeCapNhanVatPB>(bytes);
            default:
                return bytes;
        }
    }
}
