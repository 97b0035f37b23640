using System.Collections.Generic;
using DataResponsePB;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class UiManager : MonoBehaviour
{
    [HideMono]
    public void ShowPopUpKhuVuc()
    {

    }
    [HideMono]
    public void ClosePopUpKhuVuc()
    {

    }
    [HideMono]
    public void ShowPopupDoiNguyenLieu()
    {
        AGame.Instance.server.ReqGetSourceInfo();
        AGame.Instance.server.ReqGetMaterialConvert();
        AGame.Instance.server.ReqGetNguyenLieu();
        ReqUrlData request = AGame.Instance.GetRequestAccessData();
        AGame.Instance.server.reqGetUrlByServer(ServerConstManager.TYPE_SHOP.DOI_NGUYEN_LIEU, request, InitPopupDoiNguyenLieu);
    }
    [HideMono]
    private void InitPopupDoiNguyenLieu(string url)
    {
        PopupDoiNguyenLieu npCClearn = GetPopupDoiNguyenLieu();
        if (npCClearn)
        {
            npCClearn.Close();
        }

        if (url.IsNullOrEmpty())
        {
            return;
        }
        AssetManager.Instance.LoadOnlineObject<PopupDoiNguyenLieu>(url, (npC) =>
        {
            npC.transform.SetParent(transform, false);
            npC.Show(transform);
        });
    }
    [HideMono]
    public void ShowPhucLoi()
    {
        AGame.Instance.server.ReqGetListLobby();
        AGame.Instance.server.reqGetPhucLoi();
        AGame.Instance.server.ReqGetBangXepHang();
        AGame.Instance.server.ReqGetMiniPlayerInfor();
        AGame.Instance.server.ReqGetCaptchaCode();
        AGame.Instance.server.ReqGetListServer();
        AGame.Instance.server.reqGetListSpecialOffer();
        ReqUrlData request = AGame.Instance.GetRequestAccessData();
        AGame.Instance.server.reqGetUrlByServer(ServerConstManager.TYPE_SHOP.PHUC_LOI, request, InitPopupPhucLoi);
    }
    [HideMono]
    public void ShowSieuKhuyenMai()
    {
        AGame.Instance.server.ReqGetMoreFunctionInfo((int)ServerConstManager.KEY_MORE_FUNCTION.SPECIAL_OFFER_INFO);
        ReqUrlData request = AGame.Instance.GetRequestAccessData();
        AGame.Instance.server.reqGetUrlByServer(ServerConstManager.TYPE_SHOP.SIEU_KHUYEN_MAI, request, InitPopupSieuKhuyenMai);
    }
    [HideMono]
    public void ShowPopupNapTien(int tabId = 0)
    {
        string path = ServerConstManager.TYPE_SHOP.DOI_NGOC;
#if IS_IOS || IS_ANDROID || UNITY_IPHONE
        path = ServerConstManager.TYPE_SHOP.DOI_NGOC_OBJECT;
#endif
        AGame.Instance.server.ReqGetMoreFunctionInfo((int)ServerConstManager.KEY_MORE_FUNCTION.PACK_DOI_NGOC);

        ReqUrlData request = AGame.Instance.GetRequestAccessData();
        AGame.Instance.server.reqGetUrlByServer(path, request, (url) => InitPopupNapTien(url, tabId));
    }
    [HideMono]
    public void ShowPopupGiftCode()
    {
        AGame.Instance.server.ReqGetMoreFunctionInfo((int)ServerConstManager.KEY_MORE_FUNCTION.GIFT_CODE);
        ReqUrlData request = AGame.Instance.GetRequestAccessData();
        AGame.Instance.server.reqGetUrlByServer(ServerConstManager.TYPE_SHOP.GIFT_CODE, request, InitPopupGiftCode);
    }
    [HideMono]
    public PopupSuKien GetPopupSuKien()
    {
        return gameObject.GetComponentInChildren<PopupSuKien>();
    }
    [HideMono]
    public void ClosePopupSuKien()
    {
        PopupSuKien popup = GetPopupSuKien();
        if (popup)
        {
            popup.Close();
        }
    }

    [HideMono]
    public void ClosePopupNapTien()
    {
        PopupHomeShop homeShop = gameObject.GetComponentInChildren<PopupHomeShop>();
        if (homeShop)
        {
            homeShop.Close();
        }
    }
    [HideMono]
    private void InitPopupSuKien(string url)
    {
        PopupSuKien npCClearn = GetPopupSuKien();
        if (npCClearn)
        {
            npCClearn.Close();
        }

        if (url.IsNullOrEmpty())
        {
            return;
        }
        AssetManager.Instance.LoadOnlineObject<PopupSuKien>(url, (npC) =>
        {
            npC.transform.SetParent(transform, false);
            npC.Show(transform);
        });
    }
    [HideMono]
    private void InitPopupNapTien(string url, int tabId = 0)
    {
        PopupHomeShop npCClearn = gameObject.GetComponentInChildren<PopupHomeShop>();
        if (npCClearn)
        {
            npCClearn.Close();
        }

        if (url.IsNullOrEmpty())
        {
            return;
        }
        AssetManager.Instance.LoadOnlineObject<PopupHomeShop>(url, (npC) =>
        {
            npC.transform.SetParent(transform, false);
            npC.Show(tabId);
        });
    }
    [HideMono]
    private void InitPopupGiftCode(string url)
    {
        PopupGiftCode giftCode = gameObject.GetComponentInChildren<PopupGiftCode>();
        if (giftCode)
        {
            giftCode.Close();
        }

        if (url.IsNullOrEmpty())
        {
            return;
        }
        AssetManager.Instance.LoadOnlineObject<PopupGiftCode>(url, (npC) =>
        {
            npC.transform.SetParent(transform, false);
            npC.Show();
        });
    }
    [HideMono]
    public CaptchaManager GetCaptChaManager()
    {
        return this.transform.GetComponentInChildren<CaptchaManager>();
    }
    [HideMono]
    public void ShowPopupMoney()
    {
        AGame.Instance.LoadPopupMenu((npc) => npc.ShowMoney());
    }
    [HideMono]
    public void ShowPopupShop()
    {
        AGame.Instance.LoadPopupMenu((npc) => npc.ShowShop());
        AGame.Instance.server.ReqGetNewShop();
    }

    [HideMono]
    public void ShowTabNhiemVu()
    {
        AGame.Instance.LoadPopupMenu((npc) => npc.ShowTabNhiemVu());
        AGame.Instance.server.ReqGetMission();
    }

    [HideMono]
    public void ShowCapCha(int index, string value)
    {
        CaptchaManager captcha = GetCaptChaManager();
        captcha?.ShowLockPanel(index, value);
    }
    [HideMono]
    private void fakeCapchaAction()
    {
    }
    [HideMono]
    public void ClosePopupShop()
    {
        PopUpShop popupShop = gameObject.GetComponentInChildren<PopUpShop>();
        if (popupShop)
        {
            popupShop.Close();
        }
    }
    [HideMono]
    public void ShowPopupShop(TypeShop typeShop)
    {
        AGame.Instance.LoadPopupMenu((npc) => npc.ShowShop(typeShop));
    }

    [HideMono]
    public void ClosePopupNpcChat()
    {
        PopupNpcChat npC = gameObject.GetComponentInChildren<PopupNpcChat>();
        if (npC)
        {
            npC.Exit();
        }
    }
    [HideMono]
    public void ShowNpcChat1WithText(int chatId, string talkText)
    {
        ClosePopupNpcChat();

        if (talkText.IsNullOrEmpty())
        {
            return;
        }

        UrlNPCAssets nPCAssets = AGame.Instance.GetCacheNPCAssetsLinkByNpcId(chatId);
        AGame.Instance.server.ReqGetNPCAssetsLinkWithTextTalk(chatId, talkText);
        AssetManager.Instance.LoadAssetAbles<PopupNpcChat>(nPCAssets.linkWithTextTalk, (npc) =>
         {
             npc.transform.SetParent(transform, false);
             npc.Show(nPCAssets.nPCAllDataPB, talkText);
         });
    }
    [HideMono]
    public void ShowNpcChat1(int a, int acceptedMission, MissionInfo missionInfo)
    {
        ClosePopupNpcChat();

        AGame.Instance.server.ReqGetNPCAssetsLink(a, false, 0, 0);
        DataResponsePB.NPCAllDataPB nPCAllDataPB = AGame.Instance.GetCacheNPCByNpcId(a);
        UrlNPCAssets nPCAssets = AGame.Instance.GetCacheNPCAssetsLinkByNpcId(a);

        if (nPCAllDataPB?.nPCChatPB != null)
        {
            AssetManager.Instance.LoadAssetAbles<PopupNpcChat>(nPCAssets.nPCChat, (npc) =>
            {
                npc.transform.SetParent(transform, false);
                npc.Show(nPCAllDataPB);
            });
        }
        else if (nPCAllDataPB?.dialogPB != null)
        {
            AssetManager.Instance.LoadAssetAbles<PopupNpcChat>(nPCAssets.linkDialog, (npc) =>
            {
                npc.transform.SetParent(transform, false);
                npc.Show(nPCAllDataPB, acceptedMission, missionInfo);
            });
        }
    }
    [HideMono]
    public void ShowChatNpcEvent(QuestionNpcPb pb)
    {
        ClosePopupNpcChat();

        AGame.Instance.server.ReqGetNPCAssetsLink(pb.npcId, false, 0, 0);
        DataResponsePB.NPCAllDataPB nPCAllDataPB = AGame.Instance.GetCacheNPCByNpcId(pb.npcId);
        UrlNPCAssets nPCAssets = AGame.Instance.GetCacheNPCAssetsLinkByNpcId(pb.npcId);
        AssetManager.Instance.LoadAssetAbles<PopupNpcChat>(nPCAssets.linkQuestion, (npc) =>
        {
            npc.transform.SetParent(transform, false);
            npc.Show(nPCAllDataPB, pb);
        });
    }
    [HideMono]
    public void SenChatRieng(PlayerProperties id)
    {
        AGame.Instance.clientController.ReqOpenChat((int)id.PlayerId, 1);
    }
    [HideMono]
    public void SenChatRieng(RankPB id)
    {
        AGame.Instance.clientController.ReqOpenChat((int)id.playerId, 1);
    }
    [HideMono]
    public void ShowPopupDie()
    {
        AssetManager.Instance.LoadAssetAbles<PopupDieController>(AssetManager.path_resource_nho_nhen + AssetManager.PoppupRevive, (npc) =>
         {
             npc.transform.SetParent(transform, false);
             npc.Show();
         });
    }
    [HideMono]
    public void ClosePopupDie()
    {
        PopupDieController die = gameObject.GetComponentInChildren<PopupDieController>();

        if (die)
        {
            die.Exit();
        }
    }
    [HideMono]
    public void ShowPopupCommunicate()
    {
        PopupCommunicate communicate = gameObject.GetComponentInChildren<PopupCommunicate>();
        if (communicate)
        {
            communicate.Exit();
        }

        AssetManager.Instance.LoadAssetAbles<PopupCommunicate>(AssetManager.path_resource_nho_nhen + AssetManager.Communicate, (npc) =>
         {
             npc.transform.SetParent(transform, false);
             npc.Show();
         });
    }
    [HideMono]
    public void ShowPopupCommunicateRank(RankPB pb)
    {
        ShowPopupCommunicate();

        AGame.Instance.LoadPopupCommunicate((npc) => npc.Show(pb));
    }
    [HideMono]
    public void ShowPopupCommunicateChat(ChatPB pb)
    {
        ShowPopupCommunicate();

        AGame.Instance.LoadPopupCommunicate((npc) => npc.Show(pb.info, pb.message));
    }
    [HideMono]
    public void ShowPopupPk()
    {
    }
    [HideMono]
    public void ShowPopupSearching(int infoid)
    {
    }

    [HideMono]
    public HuongDanJson GetHuongDanJson(int infoid)
    {
        return null;
    }
    [HideMono]
    public void ShowPopupHuongDan()
    {
    }

    [HideMono]
    public void ShowPopupKyGui()
    {
    }

    [HideMono]
    public void ShowPopupChangeAtm(long valueMoney, long valueNgoc, DataResponsePB.PAY_MENT_TYPE _pAY_MENT_TYPE, int _id)
    {
    }
    [HideMono]
    public void ShowPopupRegister()
    {

    }
    [HideMono]
    public void ClosePopupRegister()
    {
    }
    [HideMono]
    public void ShowPopupSendKc(int type)
    {
    }
    [HideMono]
    public void SetNameChecked(string name)
    {
        fakeCapchaAction();
    }
    [HideMono]
    public void ShowPopupQuaTanThu()
    {
        ShowPopupQuaTanThu(AGame.Instance.dataController.VipDataPB);
    }
    [HideMono]
    public void ShowPopupQuaTanThu(VipDataPB vipDataPB)
    {

    }
    [HideMono]
    public void ShowPopupDoiChuc(long id)
    {

    }
    [HideMono]
    public void showPopupPhoBan()
    {

    }
    [HideMono]
    public void closePopupPhoBan()
    {
    }
    [HideMono]
    public void ShowPopupRanking()
    {

    }
    [HideMono]
    public void ShowPopupReward(ListGiftItemPB listGiftItemPB)
    {

    }
    [HideMono]
    public void ShowPopupReward(int id, int value)
    {

    }
    [HideMono]
    public void ShowPopupReward(GeneralItemPB[] listGiftItemPB)
    {

    }
    [HideMono]
    public void ShowPopupReward(Enum_AddNewItems enum_AddNewItems, Dictionary<int, long> iteminfoList, List<DataResponsePB.EquipPB> equipPBs, List<DeTuPB> deTuPBs)
    {

    }
    [HideMono]
    public void ShowPopupReward(Enum_AddNewItems enum_AddNewItems, Dictionary<int, long> iteminfoList, List<DataResponsePB.EquipPB> equipPBs)
    {

    }
    [HideMono]
    public void ShowPopupDoiMk()
    {
    }
    [HideMono]
    public void ShowPopupDoiMkLv2()
    {
    }
    [HideMono]
    public void ShowPopupSetMkLv2()
    {
    }
    [HideMono]
    public void ShowPopupTaiKhoan()
    {
    }
    [HideMono]
    public void ActivePopupGiaToc()
    {
    }
    [HideMono]
    public void ShowPopupMenu()
    {
        AGame.Instance.LoadPopupMenu();
    }
    [HideMono]
    public void ShowPopupWorldMap()
    {
    }
    [HideMono]
    public void ShowPopupCommunicateFriend(InfoCharacterPB playerProperties)
    {
    }

    [HideMono]
    public void ShowPopupCommunicateParty(PartyInfoCharacter playerProperties)
    {

    }
    [HideMono]
    public void ShowPopupCommunicateParty_Master(PartyInfoCharacter playerProperties)
    {

    }
    [HideMono]
    public void ShowCommunicateGiaToc(InfoCharacterPB player, ChucVuGiaToc my, ChucVuGiaToc target)
    {

    }
    [HideMono]
    public void ShowPopupCuongHoa()
    {
    }
    [HideMono]
    public void ClosePopupCuongHoa()
    {

    }

    private PopupThucTinhEquip GetPopupThucTinhEquip()
    {
        if (gameObject.GetComponentsInChildren<PopupThucTinhEquip>(true).Length > 0)
        {
            return gameObject.GetComponentsInChildren<PopupThucTinhEquip>(true)[0];
        }
        return null;
    }

    [HideMono]
    public void ShowPopupThucTinhEquip(EquipData equipData)
    {
        PopupThucTinhEquip popup = GetPopupThucTinhEquip();
        if (popup)
        {
            popup.ShowPopup(equipData);
        }
        else
        {
            AGame.Instance.LoadPopupMenu((npc) =>
             {
                 AssetManager.Instance.LoadAssetAbles<PopupThucTinhEquip>(AssetManager.path_resource_nho_nhen + AssetManager.NameThucTinhEquipController, (npc) =>
                 {
                     npc.transform.SetParent(transform, false);
                     npc.Show(equipData);

                 });
             });

            if (gameObject.GetComponentsInChildren<PopupThucTinhEquip>(true).Length > 0)
            {
                popup = gameObject.GetComponentsInChildren<PopupThucTinhEquip>(true)[0];
                popup.ShowPopup(equipData);
            }
        }
    }

    [HideMono]
    public void ClosePopupThucTinhEquip()
    {
        PopupThucTinhEquip popup = GetPopupThucTinhEquip();
        if (popup)
        {
            popup.HidePopup(0);
        }
    }

    [HideMono]
    public void ClosePopupCommunicate()
    {
    }

    [HideMono]
    public void ShowUiBanBeReq()
    {
        AGame.Instance.LoadPopupMenu((npc) => npc.ShowTabGiaToc(3));
        AGame.Instance.server.reqListFriend();
    }

    [HideMono]
    public void CloseUiBanBeReq()
    {
    }
    [HideMono]
    public void ShowUiGiaTocReq()
    {
    }
    [HideMono]
    public void ShowUiPartyReq()
    {
    }

    [HideMono]
    public void CloseUiGiaTocReq()
    {
    }

    [HideMono]
    public void ShowTabGiaToc()
    {
        AGame.Instance.LoadPopupMenu((npc) => npc.ShowTabGiaToc(2));
        AGame.Instance.server.reqGiaTocInfo();
    }

    [HideMono]
    public void ShowPopupCreateGiaToc()
    {
    }
    [HideMono]
    public void ClosePopupCreateGiaToc()
    {

    }
    [HideMono]
    public TabGiaToc CheckGiaTocPopup()
    {
        return null;
    }

    private PopupDoiVp GetPopupDoiVP()
    {
        if (gameObject.GetComponentsInChildren<PopupDoiVp>(true).Length > 0)
        {
            return gameObject.GetComponentsInChildren<PopupDoiVp>(true)[0];
        }
        return null;
    }

    private PopupTaoCode GetPopupTaoCode()
    {
        if (gameObject.GetComponentsInChildren<PopupTaoCode>(true).Length > 0)
        {
            return gameObject.GetComponentsInChildren<PopupTaoCode>(true)[0];
        }
        return null;
    }

    [HideMono]
    public void ShowPopupDoiVp(int itemsubId)
    {
        int n = (int)(AGame.Instance.mainCharacter.Vp / 10);
        long diff = AGame.Instance.characterManager.GetTimeSeverValue(ServerConstManager.SERVER_VALUE.DoiVpTime);

        PopupDoiVp popup = GetPopupDoiVP();
        if (popup)
        {
            popup.Show(itemsubId, diff, n, false);
            return;
        }

        AssetManager.Instance.LoadAssetAbles<PopupDoiVp>(AssetManager.path_resource_nho_nhen + AssetManager.DOI_VP, (npc) =>
        {
            npc.transform.SetParent(transform, false);
            npc.Show(itemsubId, diff, n, false);
        });
    }
    [HideMono]
    public void ShowPopupTaoCode()
    {
        PopupTaoCode popup = GetPopupTaoCode();
        if (popup)
        {
            popup.OnShow(4);
            return;
        }

        AssetManager.Instance.LoadAssetAbles<PopupTaoCode>(AssetManager.path_resource_nho_nhen + AssetManager.TAO_CODE, (npc) =>
        {
            npc.transform.SetParent(transform, false);
            npc.OnShow(4);
        });
    }
    [HideMono]
    public void ClosePopupTaoCode()
    {
        PopupTaoCode popup = GetPopupTaoCode();
        if (popup)
        {
            popup.HidePopup(0);
        }
    }

    [HideMono]
    private PopupDoiHaoQuang GetPopupDoiHQ()
    {
        if (gameObject.GetComponentsInChildren<PopupDoiHaoQuang>(true).Length > 0)
        {
            return gameObject.GetComponentsInChildren<PopupDoiHaoQuang>(true)[0];
        }
        return null;
    }

    [HideMono]
    public void ShowPopupDoiHQ(int itemsubId)
    {
        int n = (int)(AGame.Instance.mainCharacter.HaoQuang);
        long diff = AGame.Instance.characterManager.GetTimeSeverValue(ServerConstManager.SERVER_VALUE.DOI_HAO_QUANG);
        PopupDoiHaoQuang popup = GetPopupDoiHQ();
        if (popup)
        {
            popup.Show(itemsubId, diff, n, false);
            return;
        }

        AssetManager.Instance.LoadAssetAbles<PopupDoiHaoQuang>(AssetManager.path_resource_nho_nhen + AssetManager.DOI_HAO_QUANG, (npc) =>
        {
            npc.transform.SetParent(transform, false);
            npc.Show(itemsubId, diff, n, false);
        });
    }

    [HideMono]
    public void AddHandleUpdateTimeCooldownUpgradeNhanTHuat(UnityAction action)
    {
    }

    [HideMono]
    public void RemoveHandleUpdateTimeCooldownUpgradeNhanTHuat(UnityAction action)
    {
    }
    [HideMono]
    public void UpdateTimePhoBan(float time)
    {
    }

    [HideMono]
    public void SetActiveBtnThoatSpecialMap(bool active)
    {

    }

    [HideMono]
    public void updateAvatar(int id)
    {

    }
    [HideMono]
    public int GetIdEnemyAuto()
    {

        return 0;
    }

    [HideMono]
    public void AddHandleOffAutoAtack(UnityAction<bool> action)
    {
    }

    [HideMono]
    public void AddHandleUpdateListFriend(UnityAction<MyFriendPB> action)
    {
        AGame.Instance.uiManager.AddHandleUpdateListFriend(action);
    }

    [HideMono]
    public void RemoveHandleUpdateListFriend(UnityAction<MyFriendPB> action)
    {
        AGame.Instance.uiManager.RemoveHandleUpdateListFriend(action);
    }

    [HideMono]
    public void AddHandleUpdateListFriendReq(UnityAction<ListCharacterPB> action)
    {
        AGame.Instance.uiManager.AddHandleUpdateListFriendReq(action);
    }

    [HideMono]
    public void RemoveHandleUpdateListFriendReq(UnityAction<ListCharacterPB> action)
    {
        AGame.Instance.uiManager.RemoveHandleUpdateListFriendReq(action);
    }

    [HideMono]
    public void AddHandleUpdateListKethu(UnityAction<ListCharacterPB> action)
    {
        AGame.Instance.uiManager.AddHandleUpdateListKethu(action);
    }

    [HideMono]
    public void RemoveHandleUpdateListKethu(UnityAction<ListCharacterPB> action)
    {
        AGame.Instance.uiManager.RemoveHandleUpdateListKethu(action);
    }

    [HideMono]
    public void AddHandleAddFriendToList(UnityAction<InfoCharacterPB> action)
    {
        AGame.Instance.uiManager.AddHandleAddFriendToList(action);
    }

    [HideMono]
    public void RemoveHandleAddFriendToList(UnityAction<InfoCharacterPB> action)
    {
        AGame.Instance.uiManager.RemoveHandleAddFriendToList(action);
    }

    [HideMono]
    public void AddHandleRemoveFriendFromList(UnityAction<long> action)
    {
        AGame.Instance.uiManager.AddHandleRemoveFriendFromList(action);
    }

    [HideMono]
    public void RemoveHandleRemoveFriendFromList(UnityAction<long> action)
    {
        AGame.Instance.uiManager.RemoveHandleRemoveFriendFromList(action);
    }

    [HideMono]
    public void AddHandleItemBiThuat(UnityAction<Dictionary<int, SkillProperties>> action)
    {
        AGame.Instance.uiManager.AddHandleItemBiThuat(action);
    }

    [HideMono]
    public void RemoveHandleItemBiThuat(UnityAction<Dictionary<int, SkillProperties>> action)
    {
        AGame.Instance.uiManager.RemoveHandleItemBiThuat(action);
    }

    [HideMono]
    public void AddHandleUpgradeBiThuat(UnityAction<SkillProperties, SkillProperties, SkillProperties, TypeCharacter> action)
    {
        AGame.Instance.uiManager.AddHandleUpgradeBiThuat(action);
    }

    [HideMono]
    public void RemoveHandleUpgradeBiThuat(UnityAction<SkillProperties, SkillProperties, SkillProperties, TypeCharacter> action)
    {
        AGame.Instance.uiManager.RemoveHandleUpgradeBiThuat(action);
    }

    [HideMono]
    public void AddHandleUpgradeSkill(UnityAction<List<long>, SkillProperties, SkillProperties, SkillProperties> action)
    {
        AGame.Instance.uiManager.AddHandleUpgradeSkill(action);
    }

    [HideMono]
    public void RemoveHandleUpgradeSkill(UnityAction<List<long>, SkillProperties, SkillProperties, SkillProperties> action)
    {
        AGame.Instance.uiManager.RemoveHandleUpgradeSkill(action);
    }

    [HideMono]
    public void AddHandleLoadMiniMapInfo(UnityAction<string, int> action)
    {
        AGame.Instance.uiManager.AddHandleLoadMiniMapInfo(action);
    }

    [HideMono]
    public void RemoveHandleLoadMiniMapInfo(UnityAction<string, int> action)
    {
        AGame.Instance.uiManager.RemoveHandleLoadMiniMapInfo(action);
    }

    [HideMono]
    public void AddHandleUpdatePlayerPropertyPoint(UnityAction<PlayerAttributes> action)
    {
        AGame.Instance.uiManager.AddHandleUpdatePlayerPropertyPoint(action);
    }

    [HideMono]
    public void RemoveHandleUpdatePlayerPropertyPoint(UnityAction<PlayerAttributes> action)
    {
        AGame.Instance.uiManager.RemoveHandleUpdatePlayerPropertyPoint(action);
    }

    [HideMono]
    public void AddHandleUpdateMyPlayerProperties(UnityAction<MyPlayerProperties> action)
    {
        AGame.Instance.uiManager.AddHandleUpdateMyPlayerProperties(action);
    }

    [HideMono]
    public void RemoveHandleUpdateMyPlayerProperties(UnityAction<MyPlayerProperties> action)
    {
        AGame.Instance.uiManager.RemoveHandleUpdateMyPlayerProperties(action);
    }
}
