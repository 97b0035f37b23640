/*
 * Checks the HUD and the screens reached from the menu in a logged-in GameSession, each test under
 * its own account and character name. A test opens a screen the way the player does
 * (ShowPopupMenu, then a menu button), delivers server messages, and reads the shown text through
 * the Text helper by child name. Requests are cleared before each step whose request is read or
 * whose absence is checked, and Request returns the newest match. Each test ends by requiring that
 * no exception was logged.
 */
using System.Linq;
using DataResponsePB;
using GameStart;
using TMPro;
using UnityEngine;
using Xunit;

// The HUD, bag, character, chat, settings, account and notices, run from the map reached
// through the start and the server stand-in.
public class HudTests
{
    /// <summary>
    /// Looks the component up in the Gameplay scene that GameScenes currently holds, rather than
    /// searching all loaded objects.
    /// </summary>
    private static T Scene<T>() where T : MonoBehaviour => GameScenes.CurrentGameplay.Get<T>();

    /// <summary>
    /// transform.Find with a plain name takes a direct child. A missing child, or one without
    /// TextMeshProUGUI, throws here and fails the test at that call.
    /// </summary>
    private static string Text(Component panel, string child) => panel.transform.Find(child).GetComponent<TextMeshProUGUI>().text;

    [Fact]
    public void Hud_ShowsThePlayerAndTheMapAndFollowsTheServer()
    {
        using var s = GameSession.InMap("hudhero", "HudHero");
        var info = Scene<PanelInfoCharacter>();
        Assert.True(info.gameObject.activeInHierarchy);
        // The name is the character name passed to InMap. A fresh character must read level "1"
        // and no diamonds.
        Assert.Equal("HudHero", Text(info, "_txtName"));
        Assert.Equal("1", Text(info, "_txtLevel"));
        var money = Scene<PanelMoney>();
        Assert.True(money.gameObject.activeInHierarchy);
        Assert.Equal("0", Text(money, "txtDiamond"));
        var miniMap = Object.FindObjectOfType<PanelMiniMap>();
        Assert.NotNull(miniMap);

        // The server moves the player to area 3 of the map.
        s.Deliver(CMDClient.INFOR_ROOM, new InfoMapToPlayerJoinPB { mapId = 0, idArea = 3 });
        // Three frames run on top of Deliver's one before the mini map's label is read.
        GameSession.Frames(3);
        // The test fixes only the end of the label, the area number.
        Assert.EndsWith("Kênh: 3", Text(miniMap, "txtMapName"));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Chat_SendsTheLineAndShowsTheServersChat()
    {
        using var s = GameSession.InMap("chathero", "ChatHero");
        var chat = Object.FindObjectOfType<PanelMiniChat>();
        Assert.NotNull(chat);
        var input = chat.transform.Find("inputField").GetComponent<TMP_InputField>();
        var send = chat.transform.Find("btnSendChat").GetComponent<UnityEngine.UI.Button>();

        // An empty line is not sent.
        s.ClearRequests();
        // With an empty line, the send press gets three frames and the server must have seen no
        // CHAT request.
        input.text = "";
        send.onClick.Invoke();
        GameSession.Frames(3);
        Assert.Empty(s.Requests(CMDClient.CHAT));

        input.text = "Xin chao";
        send.onClick.Invoke();
        // The outgoing ChatPB carries the typed content and the character's name as nameChat.
        var sent = s.Request<ChatPB>(CMDClient.CHAT);
        Assert.Equal("Xin chao", sent.Content);
        Assert.Equal("ChatHero", sent.nameChat);

        // The server's system chat and another player's line show in the mini chat's list.
        var system = new ListChatHeThongPB();
        system.listChats.Add("Bao tri luc 5h");
        s.Deliver(CMDClient.CHAT_HE_THONG, system);
        // Type is the chat kind cast to int; playerId 99 is in no room list.
        s.Deliver(CMDClient.CHAT, new ChatPB { playerId = 99, nameChat = "Other", Content = "Hello", Type = (int)TypeChatSend.World });
        Assert.Empty(s.Exceptions);
        var rows = chat._scroller.ActiveCellViews.Select(c => c.transform.Find("txtNote").GetComponent<TextMeshProUGUI>().text).ToList();
        // Each row reads "name : content". The system line has no name, so it shows as " : Bao tri
        // luc 5h", and the rows keep arrival order.
        Assert.Equal(new[] { " : Bao tri luc 5h", "Other : Hello" }, rows);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Notices_ShowThroughCanvasNotice()
    {
        using var s = GameSession.InMap("notehero", "NoteHero");
        var notice = CanvasNotice.Instance;
        // The notice text is expected to be the message id, "1205", not its one sub-message "x".
        var message = new MessagePB { messId = 1205 };
        message.subMesses.Add("x");
        s.Deliver(CMDClient.SERVER_NOTICE, message);
        Assert.True(notice.textNoticeObj.activeSelf);
        Assert.Equal("1205", notice.textNoticeTxt.text);

        s.Deliver(CMDClient.SERVER_NOTICE_RUNTEXT, new PBString { Value = "Su kien bat dau" });
        // The running text shows through a different object, thongBaoNoticeObj.
        Assert.True(notice.thongBaoNoticeObj.activeSelf);

        // For this message only the absence of logged exceptions is checked.
        s.Deliver(CMDClient.SERVER_NOTICE_BOSS_AREA, new PBBool { Value = true });
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Bag_OpensFromTheMenuAndShowsTheServersItems()
    {
        using var s = GameSession.InMap("baghero", "BagHero");
        // The player opens the menu, then the character screen: its bag tab shows.
        s.Ui.ShowPopupMenu();
        // The menu's btnNhanVat opens the character popup; two frames pass before its bag tab is
        // looked up.
        s.Ui.GetComponentInChildren<PopupMenu>().btnNhanVat.onClick.Invoke();
        GameSession.Frames(2);
        var bag = s.Ui.GetComponentInChildren<PopupCharacter>().GetComponentInChildren<UiHanhTrang>();
        Assert.True(bag.gameObject.activeInHierarchy);

        // The server's update: two swords of one kind and a shield of the item table.
        var items = new UpdateEquipPB();
        items.Equips.Add(new EquipPB { Id = 7, infoId = 1, Type = (int)TypeEquip.VU_KHI, State = (int)ItemState.TUI_DO });
        items.Equips.Add(new EquipPB { Id = 8, infoId = 1, Type = (int)TypeEquip.VU_KHI, State = (int)ItemState.TUI_DO });
        items.Equips.Add(new EquipPB { Id = 9, infoId = 2, Type = (int)TypeEquip.VU_KHI, State = (int)ItemState.TUI_DO });
        s.Deliver(CMDClient.UPDATE_EQUIP, items);
        // Slots in use are the active ones with a non-zero IdItem; the slot list can also hold
        // hidden or empty slots.
        var shown = bag.ListItemSlot.Where(slot => slot.gameObject.activeSelf && slot.IdItem != 0).ToList();
        // Sorting the names descending fixes the order: "Kiem" sorts after "Khien" ('i' follows
        // 'h'). So the result is Kiem, Kiem, Khien whatever order the bag uses.
        Assert.Equal(new[] { "Kiem", "Kiem", "Khien" }, shown.Select(slot => slot._struct_InfoItemSlot.ItemInfo.name).OrderByDescending(n => n));

        // A tapped slot shows its own item.
        shown.Single(slot => slot.IdItem == 9).thisBtn.onClick.Invoke();
        var popup = s.Ui.GetComponentInChildren<PopupShowInfoItem>(true);
        Assert.True(popup.gameObject.activeSelf);
        // The info popup's name for item type 2 is expected as "Khien go", longer than the "Khien"
        // the slot's ItemInfo gives.
        Assert.Equal("Khien go", popup.transform.Find("nameItem").GetComponent<TextMeshProUGUI>().text);

        // A new item joins the bag's own, which the bag still holds.
        var added = new UpdateEquipPB();
        added.Equips.Add(new EquipPB { Id = 10, infoId = 2, Type = (int)TypeEquip.VU_KHI, State = (int)ItemState.TUI_DO });
        // NEW_LIST_EQUIP carries only the new item 10.
        s.Deliver(CMDClient.NEW_LIST_EQUIP, added);
        // Four is the three earlier items plus 10, so the new list must add to the bag rather than
        // replace it. The inventory must also hold all four ids.
        Assert.Equal(4, bag.ListItemSlot.Count(slot => slot.gameObject.activeSelf && slot.IdItem != 0));
        Assert.All(new long[] { 7, 8, 9, 10 }, id => Assert.NotNull(GameManager.Instance.MyInventoryRef.GetEquipData(id)));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Character_ShowsTheStatsTheServerSends()
    {
        using var s = GameSession.InMap("stathero", "StatHero");
        s.Ui.ShowPopupMenu();
        s.Ui.GetComponentInChildren<PopupMenu>().btnNhanVat.onClick.Invoke();
        var character = s.Ui.GetComponentInChildren<PopupCharacter>();
        var tab = character.GetTabNhanVat();
        Assert.True(tab.gameObject.activeInHierarchy);

        s.Deliver(CMDClient.INFO_MAIN_CHARACTER, new MainCharacterPB { Name = "StatHero", Level = 12, Exp = 40 });
        // Level 12 shows with a "Lv." prefix on the tab, while the HUD below shows the bare "12".
        Assert.Equal("Lv.12", Text(tab, "txtLevel"));
        s.Deliver(CMDClient.INFO_CHARACTER_DATA, new CharacterDataPB { Hp = 500, Mana = 200, Damage = 30, Defend = 9 });
        tab.ShowUiXemThongTin();
        var stats = tab.GetUiXemThongTin();
        Assert.True(stats.gameObject.activeSelf);
        // The stats panel wraps each value in a size tag: Defend 9 in the armor label and Level 12
        // in the level label.
        Assert.Equal("<size=24>9</size>", Text(stats, "txtValueGiap"));
        Assert.Equal("<size=24>12</size>", Text(stats, "txtCapDo"));
        // The HUD follows the same updates.
        Assert.Equal("0/500", Text(Scene<PanelInfoCharacter>(), "_txtHp"));
        Assert.Equal("12", Text(Scene<PanelInfoCharacter>(), "_txtLevel"));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Settings_ApplyAndKeepTheSoundMusicAndGraphics()
    {
        using var s = GameSession.InMap("sethero", "SetHero");
        s.Ui.ShowPopupMenu();
        s.Ui.GetComponentInChildren<PopupMenu>().btnCaiDat.onClick.Invoke();
        var settings = s.Ui.GetComponentInChildren<UiCaiDat>();
        Assert.True(settings.gameObject.activeInHierarchy);

        // Child names, including "sliderdSound", must match exactly or Find returns nothing.
        settings.transform.Find("sliderdSound").GetComponent<UnityEngine.UI.Slider>().value = 0.3f;
        settings.transform.Find("sliderMusic").GetComponent<UnityEngine.UI.Slider>().value = 0.6f;
        // _btnThap picks a graphics setting, whose on-image is checked next.
        settings.transform.Find("_btnThap").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();

        // Moving the sliders alone is expected to set the effect and music volumes.
        Assert.Equal(0.3f, AudioManager.Instance.Efx.volume);
        Assert.Equal(0.6f, AudioManager.Instance.BgMusic.volume);
        Assert.True(settings.transform.Find("_imgThap_on").gameObject.activeSelf);

        // The program starts again (logging in by itself): the audio plays at the kept volumes and the screen shows them.
        SocketManager.Instance.Close();
        Object.DestroyImmediate(NetworkManager.Instance.gameObject);
        Object.DestroyImmediate(AudioManager.Instance.gameObject);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Empty");
        GameScenes.Install();
        GameScenes.OpenLogin();
        // The new start logs in by itself; the test waits up to 30 seconds for ReadyToPlay.
        Assert.True(GameSession.RunUntil(() => GameManager.Instance != null && GameManager.Instance.ReadyToPlay));
        Assert.Equal((0.3f, 0.6f), (AudioManager.Instance.Efx.volume, AudioManager.Instance.BgMusic.volume));
        // s.Ui is UiManager.Instance, which after the reload is the new scene's manager.
        s.Ui.ShowPopupMenu();
        s.Ui.GetComponentInChildren<PopupMenu>().btnCaiDat.onClick.Invoke();
        settings = s.Ui.GetComponentInChildren<UiCaiDat>();
        // The reopened screen's sliders and the graphics image must show the kept values.
        Assert.Equal(0.3f, settings.transform.Find("sliderdSound").GetComponent<UnityEngine.UI.Slider>().value);
        Assert.Equal(0.6f, settings.transform.Find("sliderMusic").GetComponent<UnityEngine.UI.Slider>().value);
        Assert.True(settings.transform.Find("_imgThap_on").gameObject.activeSelf);
        Assert.Empty(s.Exceptions);
    }

    /// <summary>
    /// Sets the text of the TMP_InputField on the named child of the popup.
    /// </summary>
    private static void Type(Component popup, string field, string text) => popup.transform.Find(field).GetComponent<TMP_InputField>().text = text;

    [Fact]
    public void Account_ChangesThePasswordAndRefusesAMismatch()
    {
        using var s = GameSession.InMap("passhero", "PassHero");
        s.Ui.ShowPopupMenu();
        s.Ui.GetComponentInChildren<PopupMenu>().btnTaiKhoan.onClick.Invoke();
        var account = s.Ui.GetComponentInChildren<PopupTaiKhoan>();
        Assert.True(account.gameObject.activeSelf);
        // The account popup shows the character's name inside a colour tag.
        Assert.Equal("Tên nhân vật: <color=#FFFFFF>PassHero</color>", account.TaiKhoan2.text);
        account.btnDoiMK.onClick.Invoke();
        var change = s.Ui.GetComponentInChildren<PopupDoiMk>(true);
        Assert.True(change.gameObject.activeSelf);

        // A confirmation that does not match is refused and nothing is sent.
        s.ClearRequests();
        Type(change, "inputField_MkLv2", "level22");
        Type(change, "inputField_MK", "secret1");
        Type(change, "inputField_NewMk", "secret2");
        // The confirmation differs from the new password, secret2, so the change must be refused.
        Type(change, "inputField_AcecpNewMk", "secret3");
        change.transform.Find("btnDoiMk").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        GameSession.Frames(3);
        // The refusal shows in ThongBaoNoticeTxt, and no DOI_MAT_KHAU request goes out.
        Assert.Equal("Xác nhận mật khẩu sai", CanvasNotice.Instance.ThongBaoNoticeTxt.text);
        Assert.Empty(s.Requests(CMDClient.DOI_MAT_KHAU));

        Type(change, "inputField_AcecpNewMk", "secret2");
        change.transform.Find("btnDoiMk").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        // Value1 carries the current password and Value2 the new one.
        var sent = s.Request<PBStringString>(CMDClient.DOI_MAT_KHAU);
        Assert.Equal("secret1", sent.Value1);
        Assert.Equal("secret2", sent.Value2);
        // Closing it brings back the account popup.
        Assert.False(change.gameObject.activeSelf);
        Assert.True(account.gameObject.activeSelf);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Captcha_ChecksTheAnswerAndSendsIt()
    {
        using var s = GameSession.InMap("capthero", "CaptHero");
        // Value is the code shown to the player; Key is not checked.
        s.Deliver(CMDClient.JOIN_MAP_NEED_CAPTCHA, new PBIntString { Key = 1, Value = "AB12" });
        var code = Object.FindObjectOfType<CaptchaSimpleCode>();
        Assert.NotNull(code);
        Assert.Equal("AB12", code.codeText.text);

        // An empty answer is refused and nothing is sent.
        s.ClearRequests();
        // A confirm press with an empty field must show an error and send no CHECK_CAPTCHA.
        code.btnConfirm.onClick.Invoke();
        GameSession.Frames(2);
        Assert.Contains("Bạn cần nhập mã xác thực", code.txtError.text);
        Assert.Empty(s.Requests(CMDClient.CHECK_CAPTCHA));

        code.inputField.text = "AB12";
        code.btnConfirm.onClick.Invoke();
        // The answer goes out as typed, and the popup hides.
        Assert.Equal("AB12", s.Request<PBString>(CMDClient.CHECK_CAPTCHA).Value);
        Assert.False(code.gameObject.activeInHierarchy);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Titles_AuraAndNamePlate_FollowTheServer()
    {
        using var s = GameSession.InMap("titlehero", "TitleHero");
        long me = GameManager.Instance.GetMyId();
        var unlocked = new System.Collections.Generic.List<int>();
        // The callback collects every id list that GameManager hands to ReceiveDanhHieuList
        // subscribers.
        GameManager.Instance.AddSub_ReceiveDanhHieuList(unlocked.AddRange);

        // Ids 5 and 6 are unlocked, with 6 current; the subscriber must receive exactly {5, 6}.
        var titles = new UpdateDanhHieu { listDanhHieuIds = new[] { 5, 6 }, currentDanhHieuId = 6 };
        s.Deliver(CMDClient.UPDATE_DANH_HIEU, titles);
        Assert.Equal(new[] { 5, 6 }, unlocked);
        // For each of these messages, Key is the title, aura or name plate id and Value the
        // player. Each lands in the own properties.
        s.Deliver(CMDClient.USE_DANH_HIEU, new PBIntLong { Key = 5, Value = me });
        s.Deliver(CMDClient.USE_HAO_QUANG, new PBIntLong { Key = 3, Value = me });
        s.Deliver(CMDClient.USE_BANG_TEN, new PBIntLong { Key = 2, Value = me });
        var properties = GameManager.Instance.MyPlayerRef.GetProperties();
        Assert.Equal(5, properties.DanhHieu);
        Assert.Equal(3, properties.idAura);
        Assert.Equal(2, properties.idBangTen);
        // Another player not in the map: nothing to change.
        s.Deliver(CMDClient.USE_DANH_HIEU, new PBIntLong { Key = 7, Value = me + 1000 });
        // DanhHieu stays 5.
        Assert.Equal(5, properties.DanhHieu);
        Assert.Empty(s.Exceptions);
    }
    [Fact]
    public void Bag_TappedItemShowsUsesDropsAndLeavesOnTheServersAnswers()
    {
        using var s = GameSession.InMap("usehero", "UseHero");
        s.Ui.ShowPopupMenu();
        s.Ui.GetComponentInChildren<PopupMenu>().btnNhanVat.onClick.Invoke();
        GameSession.Frames(2);
        var bag = s.Ui.GetComponentInChildren<PopupCharacter>().GetComponentInChildren<UiHanhTrang>();
        // The first slot is watched throughout; it shows whatever item the bag puts first.
        var slot = bag.ListItemSlot[0];
        var popup = s.Ui.GetComponentInChildren<PopupShowInfoItem>(true);

        // An empty slot tapped shows nothing.
        slot.thisBtn.onClick.Invoke();
        Assert.False(popup.gameObject.activeSelf);

        var update = new UpdateEquipPB();
        // The item table's sword and shield.
        update.Equips.Add(new EquipPB { Id = 7, infoId = 1, Type = (int)TypeEquip.VU_KHI, State = (int)ItemState.TUI_DO });
        update.Equips.Add(new EquipPB { Id = 8, infoId = 2, Type = (int)TypeEquip.VU_KHI, State = (int)ItemState.TUI_DO });
        s.Deliver(CMDClient.UPDATE_EQUIP, update);
        // After the update the first slot holds the sword, id 7.
        Assert.Equal(7, slot.IdItem);
        slot.thisBtn.onClick.Invoke();
        Assert.True(popup.gameObject.activeSelf);
        Assert.Equal("Kiem sat", popup.transform.Find("nameItem").GetComponent<TextMeshProUGUI>().text);

        s.ClearRequests();
        popup.transform.Find("btnUse").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        // USE_ITEM's Key is the item type, 1, not the item id 7.
        Assert.Equal(1, s.Request<PBIntLong>(CMDClient.USE_ITEM).Key);

        // Each select shows the drop's confirm button. Dropping with nothing picked sends nothing;
        // with the sword picked, it goes out, on each round of the session.
        bag.btnSelectMultiDrop.onClick.Invoke();
        Assert.True(bag.btnConfirmMultiDrop.gameObject.activeInHierarchy);
        bag.btnConfirmMultiDrop.onClick.Invoke();
        GameSession.Frames(2);
        Assert.Empty(s.Requests(CMDClient.DROP_ITEM_BAG));
        // Requests are not cleared inside the loop. So round n waits for the n-th DROP_ITEM_BAG,
        // and Request reads the newest, which must name only item 7.
        for (int round = 1; round <= 2; round++)
        {
            bag.btnSelectMultiDrop.onClick.Invoke();
            Assert.True(bag.btnConfirmMultiDrop.gameObject.activeInHierarchy);
            // In select mode the slot tap picks the sword instead of opening its info.
            slot.thisBtn.onClick.Invoke();
            bag.btnConfirmMultiDrop.onClick.Invoke();
            // The confirm hides its own button, so the next round must select again.
            Assert.False(bag.btnConfirmMultiDrop.gameObject.activeInHierarchy);
            Assert.True(GameSession.RunUntil(() => s.Requests(CMDClient.DROP_ITEM_BAG).Length == round));
            Assert.Equal(new long[] { 7 }, s.Request<ListLongPB>(CMDClient.DROP_ITEM_BAG).Lists);
        }

        // The server takes the sword out of the bag, then the shield's count falls to none.
        s.Deliver(CMDClient.REMOVE_EQUIP, new ListLongPB { Lists = new long[] { 7 } });
        // With 7 gone, the shield, 8, moves into the first slot.
        Assert.Equal(8, slot.IdItem);
        Assert.Null(GameManager.Instance.MyInventoryRef.GetEquipData(7));
        var resources = new UpdateResourcePB();
        // Resources is keyed by item type. A count of 0 for type 2 is expected to remove the
        // shield, 8, and leave the first slot hidden.
        resources.Resources[2] = 0;
        s.Deliver(CMDClient.RESOURCE_PLAYER, resources);
        Assert.Null(GameManager.Instance.MyInventoryRef.GetEquipData(8));
        Assert.False(slot.gameObject.activeSelf);

        // Sword 81, then the server's counts: potion 3 x2 and gem 4 x1. "All" shows the sword and
        // the potion (the gem's kind stays hidden); the items filter shows the potion alone.
        (long, long, string)[] Shown() => bag.ListItemSlot.Where(x => x.gameObject.activeSelf).Select(x => (x.IdItem, x.idInfoItem, x.Number.text)).ToArray();
        // The gem's key is set only for a positive count, so Counts(5) and Counts(0) send the
        // potion alone.
        void Counts(int potion, int gem = 0)
        {
            var counts = new UpdateResourcePB();
            counts.Resources[3] = potion;
            if (gem > 0) counts.Resources[4] = gem;
            s.Deliver(CMDClient.RESOURCE_PLAYER, counts);
        }
        update = new UpdateEquipPB();
        update.Equips.Add(new EquipPB { Id = 81, infoId = 1, Type = (int)TypeEquip.VU_KHI, State = (int)ItemState.TUI_DO });
        s.Deliver(CMDClient.UPDATE_EQUIP, update);
        Counts(2, 1);
        // The potion has item id 0 and count "2" and comes first, and the sword's count text is
        // empty. Gem type 4 gets no slot.
        Assert.Equal(new[] { (0L, 3L, "2"), (81L, 1L, "") }, Shown());
        // btnSort[2] keeps only the potion; btnSort[0] restores the full view before the tap
        // below.
        bag.btnSort[2].onClick.Invoke();
        Assert.Equal(new[] { (0L, 3L, "2") }, Shown());
        bag.btnSort[0].onClick.Invoke();

        // The potion tapped shows its info; its use goes out with its id and count.
        bag.ListItemSlot.First(x => x.idInfoItem == 3).thisBtn.onClick.Invoke();
        Assert.Equal("Hoi mau", popup.transform.Find("nameItem").GetComponent<TextMeshProUGUI>().text);
        s.ClearRequests();
        popup.transform.Find("btnUse").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        var use = s.Request<PBIntLong>(CMDClient.USE_ITEM);
        // Key is the potion's type, 3, and Value its held count, 2.
        Assert.Equal((3, 2L), (use.Key, use.Value));

        // A later count replaces the potion's; none leaves no potion.
        Counts(5);
        // 2 followed by 5 shows "5", not 7.
        Assert.Equal((0L, 3L, "5"), Shown()[0]);
        Counts(0);
        Assert.Equal(new[] { (81L, 1L, "") }, Shown());

        // A whole bag from the server while the bag is open: the open bag shows it and follows it.
        var newBag = new BagPB();
        newBag.Equips.Add(new EquipPB { Id = 91, infoId = 1, Type = (int)TypeEquip.VU_KHI, State = (int)ItemState.TUI_DO });
        newBag.Resources[3] = 4;
        // BAG carries both equips and counts. The open bag must show sword 91 and potion count 4
        // without reopening, and the later count of 1 replaces the 4.
        s.Deliver(CMDClient.BAG, newBag);
        Assert.Equal(new[] { (0L, 3L, "4"), (91L, 1L, "") }, Shown());
        Counts(1);
        Assert.Equal(new[] { (0L, 3L, "1"), (91L, 1L, "") }, Shown());
        Assert.Empty(s.Exceptions);
    }
    [Fact]
    public void Hud_HpAndMpFollowTheServersUpdates()
    {
        using var s = GameSession.InMap("hphero", "HpHero");
        long me = GameManager.Instance.GetMyId();
        var info = Scene<PanelInfoCharacter>();
        // Hp and Mana here set the HUD's maxima, 500 and 200.
        s.Deliver(CMDClient.INFO_CHARACTER_DATA, new CharacterDataPB { Hp = 500, Mana = 200 });
        s.Deliver(CMDClient.UPDATE_HP, new UpdateValuePB { Id = me, currentValue = 320 });
        s.Deliver(CMDClient.UPDATE_MANA, new UpdateValuePB { Id = me, currentValue = 150 });
        // Current values come from UPDATE_HP and UPDATE_MANA, giving "320/500" and "150/200".
        Assert.Equal("320/500", Text(info, "_txtHp"));
        Assert.Equal("150/200", Text(info, "_txtMp"));
        // Another player's HP, of one not in the map: the HUD keeps the own.
        s.Deliver(CMDClient.UPDATE_HP, new UpdateValuePB { Id = me + 1000, currentValue = 1 });
        // me + 1000 matches no player, and the HUD keeps 320.
        Assert.Equal("320/500", Text(info, "_txtHp"));
        Assert.Empty(s.Exceptions);
    }
    [Fact]
    public void PotentialPoints_ShowAndFollowTheServer()
    {
        using var s = GameSession.InMap("pointhero", "PointHero");
        s.Ui.ShowPopupMenu();
        s.Ui.GetComponentInChildren<PopupMenu>().btnNhanVat.onClick.Invoke();
        var tab = s.Ui.GetComponentInChildren<PopupCharacter>().GetTabNhanVat();
        // ShowUiTiemNang switches the tab to its points panel; a new character must read 0 points.
        tab.ShowUiTiemNang();
        var points = tab.GetUiTiemNang();
        Assert.True(points.gameObject.activeSelf);
        Assert.Equal("0", Text(points, "txtPoint"));
        // With no points to spend, the spend popup does not stay open.
        s.Ui.ShowPopUpUpgradeTiemNang(0, 1);
        // With 0 points, the popup that ShowPopUpUpgradeTiemNang opens is expected to be inactive.
        Assert.False(s.Ui.GetPopup<PopupUpgradeTiemNang>().gameObject.activeSelf);

        // A level up gives points to spend; strength and armor already hold some.
        s.Deliver(CMDClient.UPDATE_POINT_UP, new DiemTiemNangDataPB { pointTotal = 12, pointDamage = 3, pointGiap = 2 });
        Assert.Equal("12", Text(points, "txtPoint"));
        Assert.Equal("3", Text(points, "txtPointSucManh"));
        Assert.Equal("2", Text(points, "txtPointChongChiu"));
        Assert.Equal(12, PlayerManager.Instance.MyAttributes.AttributesRemain);
        s.Ui.ShowPopUpUpgradeTiemNang(0, 1);
        // With points held, the same call leaves the popup open.
        Assert.True(s.Ui.GetPopup<PopupUpgradeTiemNang>().gameObject.activeSelf);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Skills_ShowTheServersSkillsAndSendTheUpgrade()
    {
        using var s = GameSession.InMap("skillhero", "SkillHero");
        // The server's skill table and the player's one unlocked skill.
        var table = new ListSkillDataPB();
        // Two table rows share the name: 41 at level 2 and 42 at level 3.
        table.listSkills.Add(new SkillInfoPB { idSkill = 41, Name = "Hoa Cau", Level = 2, Mana = 15 });
        table.listSkills.Add(new SkillInfoPB { idSkill = 42, Name = "Hoa Cau", Level = 3, Mana = 18 });
        s.Deliver(CMDClient.DATA_SKILL_INFO, table);
        s.Deliver(CMDClient.SKILL_DATA, new SkillDataPB { listSkillUnlocks = new[] { 41 } });
        s.Ui.ShowPopupMenu();
        s.Ui.GetComponentInChildren<PopupMenu>().btnNhanVat.onClick.Invoke();
        var tab = s.Ui.GetComponentInChildren<PopupCharacter>().GetTabNhanVat();
        // Its skill header (the fourth).
        tab.transform.Find("Header3").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        Assert.True(tab.GetUiNhanThuat().gameObject.activeInHierarchy);
        var rows = tab.GetUiNhanThuat().GetComponentsInChildren<ItemIconNhanThuatUI>();
        Assert.Equal("Hoa Cau", Text(rows[0], "nameSkill"));
        Assert.Equal("2", Text(rows[0], "level"));
        // The second row's button is expected to be off.
        Assert.False(rows[1].BtnClick.interactable);

        // The player taps the skill: its detail shows; the upgrade goes out with the skill's id.
        rows[0].BtnClick.onClick.Invoke();
        GameSession.Frames(2);
        var popup = Object.FindObjectOfType<PopupUpgradeSkill>();
        Assert.Equal("Hoa Cau", Text(popup, "txtSkillName"));
        s.ClearRequests();
        popup.transform.Find("btnUpgrade").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        // UPDATE_SKILL carries the tapped skill's id, 41.
        Assert.Equal(41, s.Request<PBInt>(CMDClient.UPDATE_SKILL).Value);

        // The server's answer: the skill's next level (its own id) is on the detail and in the tab.
        s.Deliver(CMDClient.UPDATE_SKILL, new UpgradeSkillSuccessPB { idSkillOld = 41, idSkillNew = 42 });
        Assert.Equal("3", Text(popup, "txtLevel"));
        Assert.Equal("3", Text(rows[0], "level"));

        // A locked slot has no skill: its detail sends no upgrade.
        s.Ui.ShowPopUpUpgradeSkill(1);
        s.ClearRequests();
        popup.OnClick_UpgradeSkill();
        GameSession.Frames(2);
        Assert.Empty(s.Requests(CMDClient.UPDATE_SKILL));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void SecretSkills_ShowTheServersLevels()
    {
        using var s = GameSession.InMap("secrethero", "SecretHero");
        s.Ui.ShowPopupMenu();
        s.Ui.GetComponentInChildren<PopupMenu>().btnNhanVat.onClick.Invoke();
        var tab = s.Ui.GetComponentInChildren<PopupCharacter>().GetTabNhanVat();
        // Header2 opens the secret skill panel.
        tab.transform.Find("Header2").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        var secret = tab.GetUiBiThuat();
        Assert.True(secret.gameObject.activeInHierarchy);

        // The server's secret skills: the one the table has (its first row) shows its level; one it lacks shows nothing.
        var list = new ListSkillDataPB();
        // Id 1 is in the client's table and id 9 is not; Type is left at 0.
        list.listSkills.Add(new SkillInfoPB { idSkill = 1, Level = 2 });
        list.listSkills.Add(new SkillInfoPB { idSkill = 9, Level = 1 });
        s.Deliver(CMDClient.DATA_BI_THUAT_INFO, list);
        // itemChuDongs is keyed by skill id. Row 1 takes its name from the table and its level, 2,
        // from the server.
        Assert.Equal(("Phong Than", "2"), (Text(secret.itemChuDongs[1], "nameSkill"), Text(secret.itemChuDongs[1], "level")));
        Assert.False(secret.itemChuDongs.ContainsKey(9));

        // The player taps it: its detail shows the held level and description.
        secret.itemChuDongs[1].BtnClick.onClick.Invoke();
        GameSession.Frames(2);
        var popup = Object.FindObjectOfType<PopupUpgradeSkill>();
        // The popup must show the table's name, the held level and the description text.
        Assert.Equal(("Phong Than", "2", "Tang toc 0"), (Text(popup, "txtSkillName"), Text(popup, "txtLevel"), Text(popup, "txtMota")));

        // Its assign button opens the slots and sends the chosen secret skill (its type).
        s.ClearRequests();
        popup.transform.Find("btnGan").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        GameSession.Frames(2);
        Assert.True(Object.FindObjectOfType<PopupGanBiThuat>().gameObject.activeInHierarchy);
        // The assign request sends the skill's Type, left at 0 above, rather than its id 1.
        Assert.Equal(new long[] { 0 }, s.Request<ListLongPB>(CMDClient.SET_BI_THUAT).Lists);

        // The upgrade goes out with its id, and the answer's level shows.
        s.ClearRequests();
        popup.transform.Find("btnUpgrade").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        // UNLOCK_SKILL carries the skill id, 1.
        Assert.Equal(1, s.Request<PBInt>(CMDClient.UNLOCK_SKILL).Value);
        // The answer's level, 3, must show on the popup and on row 1.
        s.Deliver(CMDClient.UNLOCK_SKILL, new SkillInfoPB { idSkill = 1, Level = 3, Type = 2 });
        Assert.Equal("3", Text(popup, "txtLevel"));
        Assert.Equal("3", Text(secret.itemChuDongs[1], "level"));
        Assert.Empty(s.Exceptions);
    }
}
