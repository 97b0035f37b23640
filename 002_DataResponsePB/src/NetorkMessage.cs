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
            case CMDClient.PLAYER_JOIN_ROOM:
                return PackageRequest.Deserialize<OtherCharacterPB>(bytes);
            case CMDClient.DATA_MOVE:
                return PackageRequest.Deserialize<DataMoveToClientPB>(bytes);
            case CMDClient.POSITION_IDLE:
                return PackageRequest.Deserialize<IdleInfoPB>(bytes);
            case CMDClient.PLAYER_QUIT_ROOM:
                return PackageRequest.Deserialize<PBLong>(bytes);
            case CMDClient.OTHER_PLAYER_INFO:
                return PackageRequest.Deserialize<InfoOtherPlayerPB>(bytes);
            case CMDClient.TELE_POS:
                return PackageRequest.Deserialize<UpdatePosPB>(bytes);
            case CMDClient.ADD_NEW_NPC:
                return PackageRequest.Deserialize<NPCInfoPB>(bytes);
            case CMDClient.REMOVE_NPC:
                return PackageRequest.Deserialize<PBInt>(bytes);
            case CMDClient.QUESTION_NPC:
                return PackageRequest.Deserialize<QuestionNpcPb>(bytes);
            case CMDClient.PLAYER_GET_INFO_AREA:
                return PackageRequest.Deserialize<ListAreaInfoPB>(bytes);
            case CMDClient.MISSION_DATA:
            case CMDClient.MISSION_HIDDEN_DATA:
                return PackageRequest.Deserialize<MissionDataPB>(bytes);
            case CMDClient.MISSION_UPDATE_CHILD:
            case CMDClient.MISSION_HIDDEN_UPDATE_CHILD:
                return PackageRequest.Deserialize<PBIntInt>(bytes);
            default:
                return bytes;
        }
    }
}
