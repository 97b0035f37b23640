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
        // The areas of the current map, of the type the list shows (PLAYER_GET_INFO_AREA); the answer fills the list.
        NetworkManager.Instance.SendOut(new PBIntInt { Key = GameManager.Instance.IdMapCurrent, Value = (int)PopupKhuVuc.TypeRoom }, NetworkManager.GameServerTarget, CMDClient.PLAYER_GET_INFO_AREA);
        LoadPopup<PopupKhuVuc>(StringConfig.Popup_KhuVuc, (npc) => npc.Show());
    }
    [HideMono]
    public void ClosePopUpKhuVuc()
    {
        PopupKhuVuc popup = GetPopupKhuVuc();
        if (popup)
        {
            popup.Close();
        }
    }
    [HideMono]
    public void ShowPopupDoiNguyenLieu()
    {
        InitPopupDoiNguyenLieu(StringConfig.Popup_DoiNguyenLieu);
    }
    [HideMono]
    private void InitPopupDoiNguyenLieu(string url)
    {
        PopupSuKien_DoiNguyenLieu npCClearn = GetPopupDoiNguyenLieu();
        if (npCClearn)
        {
            npCClearn.Close();
        }

        if (string.IsNullOrEmpty(url))
        {
            return;
        }
        LoadPopup<PopupSuKien_DoiNguyenLieu>(url, (npC) =>
        {
            npC.Show();
        });
    }
    [HideMono]
    public void ShowPhucLoi()
    {
        NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.PHUC_LOI_DATA);
        InitPopupPhucLoi(StringConfig.Popup_PhucLoi);
    }
    [HideMono]
    public void ShowSieuKhuyenMai()
    {
        InitPopupSieuKhuyenMai(StringConfig.Popup_SieuKhuyenMai);
    }
    [HideMono]
    public void ShowPopupNapTien(int tabId = 0)
    {
        string path = StringConfig.Popup_NapTien;
#if IS_IOS || IS_ANDROID || UNITY_IPHONE
        path = StringConfig.Popup_NapTienObject;
#endif
        InitPopupNapTien(path, tabId);
    }
    [HideMono]
    public void ShowPopupGiftCode()
    {
        InitPopupGiftCode(StringConfig.Popup_GiftCode);
    }
    [HideMono]
    public PopupSuKien GetPopupSuKien()
    {
        return gameObject.GetComponentInChildren<PopupSuKien>();
    }
    [HideMono]
    public void ShowPopupSuKien()
    {
        InitPopupSuKien(StringConfig.Popup_SuKien);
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
        PopupNapTien homeShop = gameObject.GetComponentInChildren<PopupNapTien>();
        if (homeShop)
        {
            homeShop.Close();
        }
    }
    [HideMono]
    PopupSuKien_DoiNguyenLieu GetPopupDoiNguyenLieu()
    {
        return gameObject.GetComponentInChildren<PopupSuKien_DoiNguyenLieu>(true);
    }

    /// <summary>
    /// Closes a welfare popup that is open and shows the one at path.
    /// </summary>
    [HideMono]
    private void InitPopupPhucLoi(string url)
    {
        PhucLoi npCClearn = gameObject.GetComponentInChildren<PhucLoi>();
        if (npCClearn)
        {
            npCClearn.Close();
        }
        LoadPopup<PhucLoi>(url, (npC) => npC.Show());
    }

    /// <summary>
    /// Closes a special-offer popup that is open and shows the one at path.
    /// </summary>
    [HideMono]
    private void InitPopupSieuKhuyenMai(string url)
    {
        SieuKhuyenMai npCClearn = gameObject.GetComponentInChildren<SieuKhuyenMai>();
        if (npCClearn)
        {
            npCClearn.Close();
        }
        LoadPopup<SieuKhuyenMai>(url, (npC) => npC.Show());
    }
    [HideMono]
    private void InitPopupSuKien(string url)
    {
        PopupSuKien npCClearn = GetPopupSuKien();
        if (npCClearn)
        {
            npCClearn.Close();
        }

        if (string.IsNullOrEmpty(url))
        {
            return;
        }
        LoadPopup<PopupSuKien>(url, (npC) =>
        {
            npC.Show();
        });
    }
    [HideMono]
    private void InitPopupNapTien(string url, int tabId = 0)
    {
        PopupNapTien npCClearn = gameObject.GetComponentInChildren<PopupNapTien>();
        if (npCClearn)
        {
            npCClearn.Close();
        }

        if (string.IsNullOrEmpty(url))
        {
            return;
        }
        LoadPopup<PopupNapTien>(url, (npC) =>
        {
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

        if (string.IsNullOrEmpty(url))
        {
            return;
        }
        LoadPopup<PopupGiftCode>(url, (npC) =>
        {
            npC.Show();
        });
    }
    [HideMono]
    public CaptchaManager GetCaptChaManager()
    {
        return captchaManager;
    }
    [HideMono]
    public void ShowPopupMoney()
    {
        LoadPopup<PopupMoney>(StringConfig.Popup_Money, (npc) => npc.Show());
    }
    [HideMono]
    public void ShowPopupShop()
    {
        LoadPopup<PopupShop>(StringConfig.Popup_Shop, (npc) => npc.Show());
        NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.INFO_SHOP_PLAYER);
    }

    [HideMono]
    public void ShowTabNhiemVu()
    {
        LoadPopup<TabNhiemVu>(StringConfig.Popup_TabNhiemVu, (npc) => npc.Show());
        NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.MISSION_DATA);
    }

    [HideMono]
    public void ShowCapCha(int index, string value)
    {
        CaptchaManager captcha = GetCaptChaManager();
        captcha?.ShowRandomCaptcha(index, value);
    }
    [HideMono]
    private void fakeCapchaAction()
    {
    }
    [HideMono]
    public void ClosePopupShop()
    {
        PopupShop popupShop = gameObject.GetComponentInChildren<PopupShop>();
        if (popupShop)
        {
            popupShop.Close();
        }
    }
    [HideMono]
    public void ShowPopupShop(TypeShop typeShop)
    {
        LoadPopup<PopupShop>(StringConfig.Popup_Shop, (npc) => npc.Show(typeShop));
    }

    /// <summary>
    /// True while an NPC chat popup is shown (an active PopupNpcChat under the UI root).
    /// </summary>
    public bool IsOpenPopupNpcChat()
    {
        return gameObject.GetComponentInChildren<PopupNpcChat>() != null;
    }

    [HideMono]
    public void ClosePopupNpcChat()
    {
        PopupNpcChat npC = gameObject.GetComponentInChildren<PopupNpcChat>();
        if (npC)
        {
            npC.Close();
        }
    }
    [HideMono]
    public void ShowNpcChat1WithText(int chatId, string talkText)
    {
        ClosePopupNpcChat();

        if (string.IsNullOrEmpty(talkText))
        {
            return;
        }

        // The table's chat (its NPC and actions) with the server's line.
        GameManager.Instance.NpcChats.TryGetValue(chatId, out NpcChatDataJson chat);
        LoadPopup<PopupNpcChat>(StringConfig.Popup_NpcChat, (npc) =>
         {
             npc.Show(new NpcChatDataJson { chatId = chatId, npcId = chat?.npcId ?? 0, npcName = chat?.npcName, action = chat?.action ?? new int[0], chats = new[] { talkText, talkText } });
         });
    }
    [HideMono]
    public void ShowNpcChat1(int a, int acceptedMission, MissionInfo missionInfo)
    {
        ClosePopupNpcChat();

        LoadPopup<PopupNpcChat>(StringConfig.Popup_NpcChat, (npc) =>
        {
            npc.Show();
            if (missionInfo != null)
            {
                npc.SetShowMisson(acceptedMission, false);
            }
        });
    }
    [HideMono]
    public void ShowChatNpcEvent(QuestionNpcPb pb)
    {
        ClosePopupNpcChat();

        // The question is the NPC's line; its two answers are the actions of the popup's first two buttons.
        LoadPopup<PopupNpcChat>(StringConfig.Popup_NpcChat, (npc) =>
        {
            npc.Show(new NpcChatDataJson { npcId = pb.npcId, action = new[] { pb.actionTrue, pb.Actionfalse }, chats = new[] { pb.Notice, pb.Notice } });
        });
    }
    [HideMono]
    public void SenChatRieng(PlayerProperties id)
    {
        LoadPopup<PopupCharacter>(StringConfig.Popup_Character, (npc) => npc.ShowChatRieng(id));
    }
    [HideMono]
    public void SenChatRieng(RankPB id)
    {
        LoadPopup<PopupCharacter>(StringConfig.Popup_Character, (npc) => npc.ShowChatRiengRank(id));
    }
    [HideMono]
    public void ShowPopupDie()
    {
        LoadPopup<DiePopup>(StringConfig.Popup_Die, (npc) =>
         {
             npc.Show();
         });
    }
    [HideMono]
    public void ClosePopupDie()
    {
        DiePopup die = gameObject.GetComponentInChildren<DiePopup>();

        if (die)
        {
            die.Close();
        }
    }
    [HideMono]
    public void ShowPopupCommunicate()
    {
        PopupCommunicate communicate = gameObject.GetComponentInChildren<PopupCommunicate>();
        if (communicate)
        {
            communicate.Close();
        }

        LoadPopup<PopupCommunicate>(StringConfig.Popup_Communicate, (npc) =>
         {
             npc.Show();
         });
    }
    [HideMono]
    public void ShowPopupCommunicateRank(RankPB pb)
    {
        ShowPopupCommunicate();

        LoadPopup<PopupCommunicate>(StringConfig.Popup_Communicate, (npc) => npc.ShowInfoRank(pb));
    }
    [HideMono]
    public void ShowPopupCommunicateChat(ChatPB pb)
    {
        ShowPopupCommunicate();

        LoadPopup<PopupCommunicate>(StringConfig.Popup_Communicate, (npc) => npc.ShowFromChat(pb));
    }
    [HideMono]
    public void ShowPopupPk()
    {
        LoadPopup<PopupPk>(StringConfig.Popup_Pk, (npc) => npc.Show());
    }
    [HideMono]
    public void ShowPopupSearching(int infoid)
    {
        LoadPopup<PopupSearching>(StringConfig.Popup_Searching, (npc) => npc.Show());
    }

    [HideMono]
    public HuongDanJson GetHuongDanJson(int infoid)
    {
        return null;
    }
    [HideMono]
    public void ShowPopupHuongDan()
    {
        LoadPopup<PopupHuongDan>(StringConfig.Popup_HuongDan, (npc) => npc.Show());
    }

    [HideMono]
    public void ShowPopupKyGui()
    {
        LoadPopup<PopupKyGui>(StringConfig.Popup_KyGui, (npc) => npc.Show());
    }

    [HideMono]
    public void ShowPopupChangeAtm(long valueMoney, long valueNgoc, PAY_MENT_TYPE _pAY_MENT_TYPE, int _id)
    {
        LoadPopup<popupChangeAtm>(StringConfig.Popup_ChangeAtm, (npc) => npc.Show(valueMoney, valueNgoc, _pAY_MENT_TYPE, _id));
    }
    [HideMono]
    public void ShowPopupRegister()
    {
        Rigister popup = GetPopupRegister();
        if (popup)
        {
            popup.gameObject.SetActive(true);
        }
    }
    [HideMono]
    public void ClosePopupRegister()
    {
        Rigister popup = GetPopupRegister();
        if (popup)
        {
            popup.gameObject.SetActive(false);
        }
    }
    [HideMono]
    public void ShowPopupSendKc(int type)
    {
        LoadPopup<popupSendKc>(StringConfig.Popup_SendKc, (npc) => npc.Show(type));
    }
    [HideMono]
    public void SetNameChecked(string name)
    {
        fakeCapchaAction();
    }
    [HideMono]
    public void ShowPopupQuaTanThu()
    {
        ShowPopupQuaTanThu(GameManager.Instance.VipMain);
    }
    [HideMono]
    public void ShowPopupQuaTanThu(VipDataPB vipDataPB)
    {
        LoadPopup<PopupQuaTanThu>(StringConfig.Popup_QuaTanThu, (npc) => npc.Show(vipDataPB));
    }
    [HideMono]
    public void ShowPopupDoiChuc(long id)
    {
        LoadPopup<DoiChucVuGiaToc>(StringConfig.Popup_DoiChucVuGiaToc, (npc) => npc.Show(id));
    }
    [HideMono]
    public void showPopupPhoBan()
    {
        LoadPopup<PopupPhoBan>(StringConfig.Popup_PhoBan, (npc) => npc.Show());
    }
    [HideMono]
    public void closePopupPhoBan()
    {
        PopupPhoBan popup = GetPopupPhoban();
        if (popup)
        {
            popup.Close();
        }
    }
    [HideMono]
    public void ShowPopupRanking()
    {
        LoadPopup<PopupRanking>(StringConfig.Popup_Ranking, (npc) => npc.Show());
    }
    [HideMono]
    public void ShowPopupReward(ListGiftItemPB listGiftItemPB)
    {
        LoadPopup<PopupReward>(StringConfig.Popup_Reward, (npc) =>
        {
            npc.Show();
            npc.Show(listGiftItemPB);
        });
    }
    [HideMono]
    public void ShowPopupReward(int id, int value)
    {
        LoadPopup<PopupReward>(StringConfig.Popup_Reward, (npc) =>
        {
            npc.Show();
            npc.Show(id, value);
        });
    }
    [HideMono]
    public void ShowPopupReward(GeneralItemPB[] listGiftItemPB)
    {
        LoadPopup<PopupReward>(StringConfig.Popup_Reward, (npc) =>
        {
            npc.Show();
            npc.Show(listGiftItemPB);
        });
    }
    [HideMono]
    public void ShowPopupReward(Enum_AddNewItems enum_AddNewItems, Dictionary<int, long> iteminfoList, List<DataResponsePB.EquipPB> equipPBs, List<DeTuPB> deTuPBs)
    {
        LoadPopup<PopupReward>(StringConfig.Popup_Reward, (npc) =>
        {
            npc.Show();
            npc.Show(enum_AddNewItems, iteminfoList, equipPBs, deTuPBs);
        });
    }
    [HideMono]
    public void ShowPopupReward(Enum_AddNewItems enum_AddNewItems, Dictionary<int, long> iteminfoList, List<DataResponsePB.EquipPB> equipPBs)
    {
        LoadPopup<PopupReward>(StringConfig.Popup_Reward, (npc) =>
        {
            npc.Show();
            npc.Show(enum_AddNewItems, iteminfoList, equipPBs);
        });
    }
    [HideMono]
    public void ShowPopupDoiMk()
    {
        GetPopupDoiMk()?.Show();
    }
    [HideMono]
    public void ShowPopupDoiMkLv2()
    {
        GetPopupDoiMkLv2()?.Show();
    }
    [HideMono]
    public void ShowPopupSetMkLv2()
    {
        GetPopupSetMkLv2()?.Show();
    }
    [HideMono]
    public void ShowPopupTaiKhoan()
    {
        GetPopupTaiKhoan()?.Show();
    }
    [HideMono]
    public void ActivePopupGiaToc()
    {
    }
    /// <summary>
    /// Ends the session: closes the connection to the game server and goes back to the first
    /// scene of the build, the login scene.
    /// </summary>
    [HideMono]
    public void Logout()
    {
        // Back at the login scene the login panel shows: the next start does not log in by itself.
        PlayerPrefs.DeleteKey("account_id");
        SocketManager.Instance.Close();
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }
    [HideMono]
    public void ShowPopupMenu()
    {
        LoadPopup<PopupMenu>(StringConfig.Popup_Menu, (npc) => npc.Show());
    }
    [HideMono]
    public void ShowPopupWorldMap()
    {
        LoadPopup<PopupWorldMap>(StringConfig.Popup_WorldMap, (npc) => npc.Show());
    }
    [HideMono]
    public void ShowPopupCommunicateFriend(InfoCharacterPB playerProperties)
    {
        LoadPopup<PopupCommunicate>(StringConfig.Popup_Communicate, (npc) => npc.ShowInFriend(playerProperties));
    }

    [HideMono]
    public void ShowPopupCommunicateParty(PartyInfoCharacter playerProperties)
    {
        LoadPopup<PopupCommunicate>(StringConfig.Popup_Communicate, (npc) => npc.ShowInPartyMember(playerProperties));
    }
    [HideMono]
    public void ShowPopupCommunicateParty_Master(PartyInfoCharacter playerProperties)
    {
        LoadPopup<PopupCommunicate>(StringConfig.Popup_Communicate, (npc) => npc.ShowPartyMember_Master(playerProperties));
    }
    [HideMono]
    public void ShowCommunicateGiaToc(InfoCharacterPB player, ChucVuGiaToc my, ChucVuGiaToc target)
    {
        LoadPopup<PopupCommunicate>(StringConfig.Popup_Communicate, (npc) => npc.ShowGuildMemberContact(player, my, target));
    }
    [HideMono]
    public void ShowPopupCuongHoa()
    {
        LoadPopup<PopupCuongHoa>(StringConfig.Popup_CuongHoa, (npc) => npc.Show());
    }
    [HideMono]
    public void ClosePopupCuongHoa()
    {
        PopupCuongHoa popup = GetPopupCuongHoa();
        if (popup)
        {
            popup.Close();
        }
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
                 LoadPopup<PopupThucTinhEquip>(StringConfig.Popup_ThucTinhEquip, (npc) =>
                 {
                     npc.Show(equipData);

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
        PopupCommunicate popup = GetPopupCommunicate();
        if (popup)
        {
            popup.Close();
        }
    }

    [HideMono]
    public void ShowUiBanBeReq()
    {
        LoadPopup<PopupBanbeReq>(StringConfig.Popup_BanBeReq, (npc) => npc.Show());
        NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.FRIEND_LIST);
    }

    [HideMono]
    public void CloseUiBanBeReq()
    {
        PopupBanbeReq popup = GetUiBanBeReq();
        if (popup)
        {
            popup.Close();
        }
    }
    [HideMono]
    public void ShowUiGiaTocReq()
    {
        // Accepting a request lets the player into the guild (MASTER_INVITE_JOIN_GUILD with its id).
        LoadPopup<PopupBanbeReq>(StringConfig.Popup_BanBeReq, (npc) => npc.ShowGiaTocMemberReq(
            id => NetworkManager.Instance.SendOut(new PBLong { Value = id }, NetworkManager.GameServerTarget, CMDClient.MASTER_INVITE_JOIN_GUILD), null));
    }
    [HideMono]
    public void ShowUiPartyReq()
    {
        // Accepting a request takes the player into the party (PLAYER_JOIN_TO_DOI with its id).
        LoadPopup<PopupBanbeReq>(StringConfig.Popup_BanBeReq, (npc) => npc.ShowPartyMemberReq(
            id => NetworkManager.Instance.SendOut(new PBLong { Value = id }, NetworkManager.GameServerTarget, CMDClient.PLAYER_JOIN_TO_DOI), null));
    }

    [HideMono]
    public void CloseUiGiaTocReq()
    {
        PopupBanbeReq popup = GetUiBanBeReq();
        if (popup)
        {
            popup.Close();
        }
    }

    [HideMono]
    public void ShowTabGiaToc()
    {
        LoadPopup<TabGiaToc>(StringConfig.Popup_TabGiaToc, (npc) => npc.Show());
        NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.GUILD_INFO);
    }

    [HideMono]
    public void ShowPopupCreateGiaToc()
    {
        LoadPopup<CreateGiaToc>(StringConfig.Popup_CreateGiaToc, (npc) => npc.Show());
    }
    [HideMono]
    public void ClosePopupCreateGiaToc()
    {
        CreateGiaToc popup = GetPopupCreateGiaToc();
        if (popup)
        {
            popup.Close();
        }
    }
    /// <summary>
    /// The campaign menu (ChienDich), opened from the guild-war screen.
    /// </summary>
    [HideMono]
    public void ShowPopupDungeonChienDich()
    {
        LoadPopup<ChienDich>(StringConfig.Popup_ChienDich, (npc) => npc.Show());
    }
    [HideMono]
    public TabGiaToc CheckGiaTocPopup()
    {
        return GetPopupGiaToc();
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
        PopupDoiVp popup = GetPopupDoiVP();
        if (popup)
        {
            popup.Show();
            popup.ShowTrade(itemsubId);
            return;
        }

        LoadPopup<PopupDoiVp>(StringConfig.Popup_DoiVp, (npc) =>
        {
            npc.Show();
            npc.ShowTrade(itemsubId);
        });
    }
    [HideMono]
    public void ShowPopupTaoCode()
    {
        PopupTaoCode popup = GetPopupTaoCode();
        if (popup)
        {
            popup.Show();
            return;
        }

        LoadPopup<PopupTaoCode>(StringConfig.Popup_TaoCode, (npc) =>
        {
            npc.Show();
        });
    }
    [HideMono]
    public void ClosePopupTaoCode()
    {
        PopupTaoCode popup = GetPopupTaoCode();
        if (popup)
        {
            popup.Close();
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
        PopupDoiHaoQuang popup = GetPopupDoiHQ();
        if (popup)
        {
            popup.Show();
            popup.ShowTrade(itemsubId);
            return;
        }

        LoadPopup<PopupDoiHaoQuang>(StringConfig.Popup_DoiHaoQuang, (npc) =>
        {
            npc.Show();
            npc.ShowTrade(itemsubId);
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
        GameManager.Instance._subUpdateListFriends += action;
    }

    [HideMono]
    public void RemoveHandleUpdateListFriend(UnityAction<MyFriendPB> action)
    {
        GameManager.Instance._subUpdateListFriends -= action;
    }

    [HideMono]
    public void AddHandleUpdateListFriendReq(UnityAction<ListCharacterPB> action)
    {
        GameManager.Instance._subUpdateListFriendsRequest += action;
    }

    [HideMono]
    public void RemoveHandleUpdateListFriendReq(UnityAction<ListCharacterPB> action)
    {
        GameManager.Instance._subUpdateListFriendsRequest -= action;
    }

    [HideMono]
    public void AddHandleUpdateListKethu(UnityAction<ListCharacterPB> action)
    {
        GameManager.Instance._subUpdateListPker += action;
    }

    [HideMono]
    public void RemoveHandleUpdateListKethu(UnityAction<ListCharacterPB> action)
    {
        GameManager.Instance._subUpdateListPker -= action;
    }

    [HideMono]
    public void AddHandleAddFriendToList(UnityAction<InfoCharacterPB> action)
    {
        GameManager.Instance._subUpdateAddFriend += action;
    }

    [HideMono]
    public void RemoveHandleAddFriendToList(UnityAction<InfoCharacterPB> action)
    {
        GameManager.Instance._subUpdateAddFriend -= action;
    }

    [HideMono]
    public void AddHandleRemoveFriendFromList(UnityAction<long> action)
    {
        GameManager.Instance._subUpdateRemoveFriend += action;
    }

    [HideMono]
    public void RemoveHandleRemoveFriendFromList(UnityAction<long> action)
    {
        GameManager.Instance._subUpdateRemoveFriend -= action;
    }

    [HideMono]
    public void AddHandleItemBiThuat(UnityAction<Dictionary<int, SkillProperties>> action)
    {
        GameManager.Instance._subChangeEquipBiThuat += action;
    }

    [HideMono]
    public void RemoveHandleItemBiThuat(UnityAction<Dictionary<int, SkillProperties>> action)
    {
        GameManager.Instance._subChangeEquipBiThuat -= action;
    }

    [HideMono]
    public void AddHandleUpgradeBiThuat(UnityAction<SkillProperties, SkillProperties, SkillProperties, TypeCharacter> action)
    {
        GameManager.Instance._subUpdateMyBiThuat += action;
    }

    [HideMono]
    public void RemoveHandleUpgradeBiThuat(UnityAction<SkillProperties, SkillProperties, SkillProperties, TypeCharacter> action)
    {
        GameManager.Instance._subUpdateMyBiThuat -= action;
    }

    [HideMono]
    public void AddHandleUpgradeSkill(UnityAction<List<long>, SkillProperties, SkillProperties, SkillProperties> action)
    {
        GameManager.Instance._subUpdateMySkill += action;
    }

    [HideMono]
    public void RemoveHandleUpgradeSkill(UnityAction<List<long>, SkillProperties, SkillProperties, SkillProperties> action)
    {
        GameManager.Instance._subUpdateMySkill -= action;
    }

    [HideMono]
    public void AddHandleLoadMiniMapInfo(UnityAction<string, int> action)
    {
        GameManager.Instance._subUpdateInfoMiniMap += action;
    }

    [HideMono]
    public void RemoveHandleLoadMiniMapInfo(UnityAction<string, int> action)
    {
        GameManager.Instance._subUpdateInfoMiniMap -= action;
    }

    [HideMono]
    public void AddHandleUpdatePlayerPropertyPoint(UnityAction<PlayerAttributes> action)
    {
        GameManager.Instance._subUpdateAttributes += action;
    }

    [HideMono]
    public void RemoveHandleUpdatePlayerPropertyPoint(UnityAction<PlayerAttributes> action)
    {
        GameManager.Instance._subUpdateAttributes -= action;
    }

    [HideMono]
    public void AddHandleUpdateMyPlayerProperties(UnityAction<MyPlayerProperties> action)
    {
        GameManager.Instance._subUpdateMyProperties += action;
    }

    [HideMono]
    public void RemoveHandleUpdateMyPlayerProperties(UnityAction<MyPlayerProperties> action)
    {
        GameManager.Instance._subUpdateMyProperties -= action;
    }

    /// <summary>
    /// Names of the UI objects that screens look up by name.
    /// </summary>
    public enum UiName
    {
        popupCharacter,
        popupNoticeFight,
        popupGanbithuat,
        popupDetailSkill
    }

    UnityAction<int> _subPopupCharacterShowSuccess;

    /// <summary>
    /// The popups open under this manager now.
    /// </summary>
    public List<PopupBase> PopupActive => new List<PopupBase>(GetComponentsInChildren<PopupBase>(false));

    [HideMono]
    public void AddHandlePopupCharacterShowSuccess(UnityAction<int> action)
    {
        _subPopupCharacterShowSuccess += action;
    }

    [HideMono]
    public void RemoveHandlePopupCharacterShowSuccess(UnityAction<int> action)
    {
        _subPopupCharacterShowSuccess -= action;
    }

    /// <summary>
    /// Tells the character popup which tab to open once it is shown.
    /// </summary>
    [HideMono]
    public void CallPopupCharacterShowSuccess(int tabId)
    {
        _subPopupCharacterShowSuccess?.Invoke(tabId);
    }

    /// <summary>
    /// Brings back the in-game HUD once no popup is left open.
    /// </summary>
    [HideMono]
    public void OpenMainGame()
    {
        canvasInfo?.gameObject.SetActive(true);
        panelCanvasInfoFreze?.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the popups under this manager whose object carries the given name.
    /// </summary>
    [HideMono]
    public void HideUiByName(UiName uiName)
    {
        foreach (PopupBase popup in GetComponentsInChildren<PopupBase>(true))
        {
            if (IsNamed(popup, uiName))
            {
                popup.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Whether the popup's object carries the name: an instance of its prefab carries the prefab's
    /// name (the popup's class, e.g. PopupCharacter for popupCharacter) and "(Clone)".
    /// </summary>
    static bool IsNamed(PopupBase popup, UiName uiName)
    {
        return string.Equals(popup.name.Replace("(Clone)", ""), uiName.ToString(), System.StringComparison.OrdinalIgnoreCase);
    }
}
