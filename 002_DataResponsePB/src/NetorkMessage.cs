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
            case CMDClient.ENEMY_DIE:
                return PackageRequest.Deserialize<PBInt>(bytes);
            case CMDClient.SPAM_ENEMY:
                return PackageRequest.Deserialize<SpawnEnemyNewPB>(bytes);
            case CMDClient.RENEW_ENEMY:
                return PackageRequest.Deserialize<EnemyDataPB>(bytes);
            case CMDClient.ENEMY_MOVE:
            case CMDClient.ENEMY_CHASE_MOVE:
            case CMDClient.ENEMY_TP_TO_TARGET:
                return PackageRequest.Deserialize<PBEnemyTP>(bytes);
            case CMDClient.UPDATE_HP_ENEMY:
                return PackageRequest.Deserialize<UpdateValuePB>(bytes);
            case CMDClient.DATA_SKILL_INFO:
                return PackageRequest.Deserialize<ListSkillDataPB>(bytes);
            case CMDClient.SKILL_DATA:
                return PackageRequest.Deserialize<SkillDataPB>(bytes);
            case CMDClient.COOL_DOWN_SKILL:
                return PackageRequest.Deserialize<PBCooldownSkill>(bytes);
            case CMDClient.INVALID_ATTACK:
                return PackageRequest.Deserialize<PBInt>(bytes);
            case CMDClient.PLAYER_ATTACK_SUCCESS:
                return PackageRequest.Deserialize<ClienCreateBulletPB>(bytes);
            case CMDClient.ENEMY_BURNING:
            case CMDClient.CHARACTER_BURNING:
            case CMDClient.UPDATE_HP:
            case CMDClient.UPDATE_MANA:
            case CMDClient.UPDATE_EXP:
                return PackageRequest.Deserialize<UpdateValuePB>(bytes);
            case CMDClient.UPDATE_HIEU_UNG:
                return PackageRequest.Deserialize<ListHieuUngPB>(bytes);
            case CMDClient.EXP_FLY:
                return PackageRequest.Deserialize<PBLong>(bytes);
            case CMDClient.PLAYER_DIE:
                return PackageRequest.Deserialize<PBLong>(bytes);
            case CMDClient.REVIVAL:
                return PackageRequest.Deserialize<UpdateValuePB>(bytes);
            case CMDClient.DROP_ITEM:
                return PackageRequest.Deserialize<ListDropItemPB>(bytes);
            case CMDClient.REMOVE_ITEM:
            case CMDClient.ITEM_ALL_PICK:
                return PackageRequest.Deserialize<PBLong>(bytes);
            case CMDClient.PLAYER_ASK_PK:
            case CMDClient.PLAYER_ACCEPT_PK:
                return PackageRequest.Deserialize<PlayerAcceptPkPB>(bytes);
            case CMDClient.UPDATE_DIEM_TAN_AC:
                return PackageRequest.Deserialize<PBInt>(bytes);
            case CMDClient.SET_FLAG_ID:
                return PackageRequest.Deserialize<PBIntLong>(bytes);
            case CMDClient.LIST_GIFT_ITEM:
                return PackageRequest.Deserialize<ListGiftItemPB>(bytes);
            case CMDClient.UPDATE_COOLDOWN_DANH_THUONG:
            case CMDClient.ENEMY_ATTACK_PLAYER:
            case CMDClient.TRIEU_HOI_RONG_THAN:
            case CMDClient.REMOVE_RONG_THAN:
                return PackageRequest.Deserialize<PBIntLong>(bytes);
            default:
                return bytes;
        }
    }
}
