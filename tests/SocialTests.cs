/*
 * Drives the game's social screens inside a live session and checks what the client sends and
 * shows. Each test starts a session with `GameSession.InMap()` and opens a screen through `s.Ui`
 * or by clicking its buttons. It reads what the client sent with `s.Requests` and `s.Request<T>`,
 * and plays the server's side by passing replies to `s.Deliver`. `ClearRequests` empties the
 * captured sends, so each later check sees only what the step under test sent.
 * `PlayerAtScreen.Field` reaches a component's fields by name. Every test ends by asserting that
 * the session logged no exceptions.
 */
using System.Linq;
using DataResponsePB;
using GameStart;
using UnityEngine;
using Xunit;

// Guild, party, friends, rankings, arenas, bosses and events, each run from the map the
// start reaches, the server's part sent by the test on the client's connection.
public class SocialTests
{
    /// <summary>Whether the client sent a request of that type (one with no payload).</summary>
    private static bool Sent(GameSession s, int type, double seconds = 5) => GameSession.RunUntil(() => s.Requests(type).Length > 0, seconds);

    /// <summary>The player's gold, as the server's bag holds it.</summary>
    private static void HoldGold(long gold)
    {
        // `GetUninitializedObject` builds the bag without running any constructor or field
        // initialiser. Every field other than gold therefore stays at its default (null or zero)
        // for whatever code reads it.
        var bag = (MyInventory)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(MyInventory));
        bag.MoneyGold = gold;
        // This replaces the session's bag outright, so every test calls it right after `InMap`,
        // once the manager exists.
        GameManager.Instance._myInventory = bag;
    }

    [Fact]
    public void Guild_CreateRefusesAnEmptyName_ThenFoundsOne_AndTheGuildTabShowsTheServersInfo()
    {
        using var s = GameSession.InMap();
        // Gold enough for the flag table's first flag.
        HoldGold(1000);
        s.Ui.ShowPopupCreateGiaToc();
        var create = GameSession.Shown<CreateGiaToc>(s.Ui);
        // Clearing here lets the `Assert.Single` further down prove that the empty-name click sent
        // no `CREATE_GUILD`.
        s.ClearRequests();

        // With no name typed, the click only raises the notice.
        create.btnCreate.onClick.Invoke();
        Assert.Equal("alert_empty_guild_name", CanvasNotice.Instance.textNoticeTxt.text);
        Assert.True(CanvasNotice.Instance.textNoticeObj.activeSelf);

        create.nameInput.text = "Red Ribbon";
        // The typed "Red Ribbon" goes out as "RedRibbon": the space is removed before the request
        // is built.
        create.btnCreate.onClick.Invoke();
        var sent = s.Request<EditGuildPB>(CMDClient.CREATE_GUILD);
        Assert.Equal("RedRibbon", sent.Name);
        Assert.Equal(1, sent.flagId);
        Assert.Single(s.Requests(CMDClient.CREATE_GUILD));

        // Clearing here means `Sent` below can only match the `GUILD_INFO` that opening the tab
        // sends.
        s.ClearRequests();
        s.Ui.ShowTabGiaToc();
        Assert.True(Sent(s, CMDClient.GUILD_INFO));
        // The tab opens with its scale-in, then selects its header (hiding the pages) before the reply lands.
        var tab = GameSession.Shown<TabGiaToc>(s.Ui);
        Assert.True(GameSession.RunUntil(() => tab.transform.localScale == Vector3.one));
        // One more frame lets the header selection run, so the reply delivered next fills a page
        // that stays shown.
        GameSession.Frames();
        s.Deliver(CMDClient.GUILD_INFO, new GuildInfoPBResponse { Id = 7, Name = "RedRibbon", currentMember = 3, maxMember = 20, typeMember = 2, timeCreate = "20240315" });
        // The guild tab's info page, shown by the tab.
        var info = Object.FindObjectOfType<GiaTocThongTin>();
        Assert.NotNull(info);
        Assert.Equal("RedRibbon", info.txtNameGiaToc.text);
        // The member count is built as `currentMember`/`maxMember`, here 3 and 20.
        Assert.Equal("3/20", info.txtNumberMember.text);

        // The guild joined shows on the player; the members' list is kept.
        s.Deliver(CMDClient.UPDATE_GUILD_ID, new UpdateGuildIdPB { playerId = GameManager.Instance.GetMyId(), guildId = 7, nameGuild = "RedRibbon" });
        Assert.Equal("RedRibbon", GameManager.Instance.MyPlayerRef.GetMyProperties().GuildName);
        var members = new ListCharacterPB();
        members.Friends.Add(new InfoCharacterPB { playerId = GameManager.Instance.GetMyId(), Name = "Hero" });
        s.Deliver(CMDClient.GUILD_MEMBER, members);
        // The member reply becomes the manager's `GuildMembers` list, which holds one entry here.
        Assert.Equal("Hero", Assert.Single(GameManager.Instance.GuildMembers).Name);

        // The requests to join come from the server; accepting one lets the player in.
        var waiting = new ListCharacterPB();
        waiting.Friends.Add(new InfoCharacterPB { playerId = 55, Name = "Tien", Level = 30 });
        // The waiting list is stored on delivery; opening the request popup afterwards builds one
        // row per waiting player.
        s.Deliver(CMDClient.GUILD_MEMBER_WAIT, waiting);
        s.Ui.ShowUiGiaTocReq();
        var requests = GameSession.Shown<PopupBanbeReq>(s.Ui);
        var asking = Assert.Single(requests._scroller.ActiveCellViews.Cast<FriendUiReqItem>());
        Assert.Equal("Tien", PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(asking, "txtName").text);
        GameSession.Frames();
        PlayerAtScreen.Field<UnityEngine.UI.Button>(asking, "btnAccecp").onClick.Invoke();
        // Accepting sends the asking player's id, 55, as a `PBLong`.
        Assert.Equal(55, s.Request<PBLong>(CMDClient.MASTER_INVITE_JOIN_GUILD).Value);

        // The info page's level-up and disband buttons ask first, then send.
        s.ClearRequests();
        info.Onclick_NangCap();
        // The yes button confirms the question that `Onclick_NangCap` raised. Only then is
        // `GUILD_UP_LEVEL` sent.
        CanvasNotice.Instance.yesBtn.onClick.Invoke();
        Assert.True(Sent(s, CMDClient.GUILD_UP_LEVEL));
        s.Deliver(CMDClient.GUILD_UP_LEVEL, new PBInt());
        // The server's level-up answer makes the client ask for the guild info again, which
        // reloads the page.
        Assert.True(Sent(s, CMDClient.GUILD_INFO));
        info.Onclick_GiaiTan();
        // Disbanding asks first: the yes/no dialog is open and nothing has gone out yet.
        Assert.True(CanvasNotice.Instance.yesNoObj.activeSelf);
        CanvasNotice.Instance.yesBtn.onClick.Invoke();
        Assert.True(Sent(s, CMDClient.GUILD_DISBAND));

        // Disbanded by the server: the guild screen closes and its info page tells the player.
        s.Deliver(CMDClient.GUILD_DISBAND, new PBInt());
        Assert.False(tab.gameObject.activeSelf);
        Assert.Equal("Rời giáo tộc thành công", CanvasNotice.Instance.textNoticeTxt.text);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Guild_TheNoticeJoinPowerAndGiftAreTypedIntoTheDialog_ATooShortNoticeIsRefused()
    {
        using var s = GameSession.InMap();
        HoldGold(1000);
        s.Ui.ShowTabGiaToc();
        Assert.True(Sent(s, CMDClient.GUILD_INFO));
        var tab = GameSession.Shown<TabGiaToc>(s.Ui);
        Assert.True(GameSession.RunUntil(() => tab.transform.localScale == Vector3.one));
        GameSession.Frames();
        // Unlike the first guild test, `typeMember` here is `ChucVuGiaToc.BANG_CHU`. The notice,
        // join-power and gift buttons are driven with this rank.
        s.Deliver(CMDClient.GUILD_INFO, new GuildInfoPBResponse { Id = 7, Name = "RedRibbon", currentMember = 3, maxMember = 20, typeMember = (int)ChucVuGiaToc.BANG_CHU, timeCreate = "20240315" });
        var info = Object.FindObjectOfType<GiaTocThongTin>();
        var dialog = CanvasNotice.Instance;
        s.ClearRequests();

        // The leader's notice: fewer than three letters is refused and nothing goes out.
        info.btnThongBao.onClick.Invoke();
        // The notice button opens the dialog's text-input variant, not the plain yes/no one.
        Assert.True(dialog.yesNoInputFieldObj.activeSelf);
        dialog.inputFieldYesNo.text = "hi";
        dialog.InputFieldyesBtn.onClick.Invoke();
        // "hi" has two letters, one short of the three needed. The dialog closes and the notice
        // text takes its place.
        Assert.False(dialog.yesNoInputFieldObj.activeSelf);
        Assert.Equal("Bạn chưa nhập thông báo nào", dialog.textNoticeTxt.text);
        info.btnThongBao.onClick.Invoke();
        dialog.inputFieldYesNo.text = "Gather at dawn";
        dialog.InputFieldyesBtn.onClick.Invoke();
        // A long enough notice goes out exactly as typed, as a `PBString`.
        Assert.Equal("Gather at dawn", s.Request<PBString>(CMDClient.SEND_MESSAGE_GUILD).Value);
        s.Deliver(CMDClient.SEND_MESSAGE_GUILD, new PBInt());
        // The confirmation text appears only after the server's `PBInt` answer is delivered.
        Assert.Equal("Đã gửi thông báo tộc thành công", dialog.textNoticeTxt.text);

        // The power a player needs to ask to join; the server's answer reloads the page.
        info.btnReqJoinAmount.onClick.Invoke();
        dialog.inputFieldYesNo.text = "1500";
        dialog.InputFieldyesBtn.onClick.Invoke();
        var config = s.Request<PBIntLong>(CMDClient.UPDATE_GUILD_CONFIG);
        // The typed "1500" is parsed into the long value of a key/value request, keyed by
        // `PropertiesConst.GUILD_JOIN_POWER`.
        Assert.Equal((PropertiesConst.GUILD_JOIN_POWER, 1500L), (config.Key, config.Value));
        // The config answer is a whole guild info message, and the page redraws from it. Its
        // `Level` of 2 reaches `txtLevel`.
        s.Deliver(CMDClient.UPDATE_GUILD_CONFIG, new GuildInfoPBResponse { Id = 7, Name = "RedRibbon", Level = 2, currentMember = 3, maxMember = 20, typeMember = (int)ChucVuGiaToc.BANG_CHU, timeCreate = "20240315" });
        Assert.Equal("2", info.txtLevel.text);

        // A gift of 5 costs 500 gold, asked once more before it goes out.
        info.btnDongGop.onClick.Invoke();
        dialog.inputFieldYesNo.text = "5";
        dialog.InputFieldyesBtn.onClick.Invoke();
        // The gift needs two confirmations: the input dialog's yes, then the plain yes/no dialog's
        // yes.
        dialog.yesBtn.onClick.Invoke();
        // A typed 5 goes out as 500, which is 100 gold per unit. The 1000 gold held covers it.
        Assert.Equal(500, s.Request<PBLong>(CMDClient.UPGRADE_GUILD_GOLD).Value);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Rankings_EachTabAsksForItsBoard_AndShowsTheServersList()
    {
        using var s = GameSession.InMap();
        s.ClearRequests();
        s.Ui.ShowPopupRanking();
        var ranking = GameSession.Shown<PopupRanking>(s.Ui);
        // It opens on the guild board.
        Assert.Equal((int)RankingState.GiaToc, s.Request<PBInt>(CMDClient.RABK_INFO).Value);
        Assert.Single(s.Requests(CMDClient.RABK_INFO));

        // `typeRank` tags the board with the tab it belongs to.
        var board = new LeaderBoardPB { typeRank = (int)RankingState.GiaToc };
        board.listRanks.Add(new RankPB { Rank = 1, Name = "RedRibbon", Value = 1200 });
        board.listRanks.Add(new RankPB { Rank = 2, Name = "Saiyans", Value = 900 });
        s.Deliver(CMDClient.RABK_INFO, board);
        var rows = ranking._scroller.ActiveCellViews.Cast<RankingItem>().ToList();
        Assert.Equal(new[] { "RedRibbon", "Saiyans" }, rows.Select(r => r.txtName.text));
        // The rank number is shown as text in `txtIconRank`, "1" for the first row.
        Assert.Equal("1", rows[0].txtIconRank.text);
        // Every built row must be active in the hierarchy, not just created.
        Assert.All(rows, r => Assert.True(r.gameObject.activeInHierarchy));

        // The level and element tabs ask for their own boards; back on the guild tab, the board kept shows again.
        s.ClearRequests();
        // The tab methods take an index. The asserts show that index 0 of the level tabs asks for
        // `AllCapDo` and index 1 of the element tabs asks for `LEVEL_THUY`.
        ranking.Onclick_ShowTabCapDo(0);
        Assert.Equal((int)RankingState.AllCapDo, s.Request<PBInt>(CMDClient.RABK_INFO).Value);
        // Clearing between the two tabs lets `Request` read only the element tab's send.
        s.ClearRequests();
        ranking.Onclick_ShowTabHe(1);
        Assert.Equal((int)RankingState.LEVEL_THUY, s.Request<PBInt>(CMDClient.RABK_INFO).Value);
        ranking.OnClick_ShowTabTopGiaToc();
        // The guild board delivered earlier is shown again from what the popup kept.
        Assert.Equal("RedRibbon", ranking._scroller.ActiveCellViews.Cast<RankingItem>().First().txtName.text);
        // Since the clear, the only `RABK_INFO` is the element tab's: returning to the guild tab
        // sent nothing.
        Assert.Single(s.Requests(CMDClient.RABK_INFO));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Friends_TheRequestListComesFromTheServer_AcceptAddsAndRefuseRemoves()
    {
        using var s = GameSession.InMap();
        s.ClearRequests();
        s.Ui.ShowUiBanBeReq();
        var requests = GameSession.Shown<PopupBanbeReq>(s.Ui);
        // Opening the request popup asks the server for `FRIEND_LIST`. The invitations themselves
        // arrive on `LIST_INVITE_FRIEND`.
        Assert.True(Sent(s, CMDClient.FRIEND_LIST));

        var invites = new ListCharacterPB();
        invites.Friends.Add(new InfoCharacterPB { playerId = 41, Name = "Bulma", Level = 12 });
        invites.Friends.Add(new InfoCharacterPB { playerId = 42, Name = "Yamcha", Level = 9 });
        s.Deliver(CMDClient.LIST_INVITE_FRIEND, invites);
        var rows = requests._scroller.ActiveCellViews.Cast<FriendUiReqItem>().ToList();
        // Rows follow the order of the invitations in the reply.
        Assert.Equal(new[] { "Bulma", "Yamcha" }, rows.Select(r => PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(r, "txtName").text));

        PlayerAtScreen.Field<UnityEngine.UI.Button>(rows[0], "btnAccecp").onClick.Invoke();
        // Accepting sends `ADD_FRIEND` with that row's player id, 41.
        Assert.Equal(41, s.Request<PBLong>(CMDClient.ADD_FRIEND).Value);
        var left = requests._scroller.ActiveCellViews.Cast<FriendUiReqItem>().ToList();
        // The accepted row leaves the list at once, without waiting for any server answer.
        Assert.Equal(new[] { "Yamcha" }, left.Select(r => PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(r, "txtName").text));

        PlayerAtScreen.Field<UnityEngine.UI.Button>(left[0], "btnCanel").onClick.Invoke();
        // The refuse button sends `REMOVE_FRIEND` with id 42 and clears the last row.
        Assert.Equal(42, s.Request<PBLong>(CMDClient.REMOVE_FRIEND).Value);
        Assert.Empty(requests._scroller.ActiveCellViews);
        // Only one `ADD_FRIEND` went out, so refusing did not also accept.
        Assert.Single(s.Requests(CMDClient.ADD_FRIEND));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void GiftCode_TheTypedCodeGoesOut_AndTheServersAnswersAreListed_AnEmptyOneRefusedByIt()
    {
        using var s = GameSession.InMap();
        s.ClearRequests();
        s.Ui.ShowPopupGiftCode();
        GameSession.Shown<PopupGiftCode>(s.Ui);
        // The code tab is found in the scene, because the popup shown is a container for it.
        var tab = Object.FindObjectOfType<TabGifcode>();
        Assert.NotNull(tab);
        var input = PlayerAtScreen.Field<TMPro.TMP_InputField>(tab, "tmp_InputField");
        var send = PlayerAtScreen.Field<UnityEngine.UI.Button>(tab, "btnSend");

        // The client sends what was typed, an empty code too; the server refuses it.
        send.onClick.Invoke();
        // The `?? ""` lets the check pass whether an empty input is sent as null or as an empty
        // string.
        Assert.Equal("", s.Request<PBString>(CMDClient.SEND_GIFT_CODE).Value ?? "");
        var answers = new ListPBLongString();
        answers.Lists.Add(new PBLongString { Key = 0, Value = "empty code refused" });
        // The rows come only from the server's `LIST_GIFT_CODE` list, one row per entry.
        s.Deliver(CMDClient.LIST_GIFT_CODE, answers);
        Assert.Equal(new[] { "empty code refused" }, tab._scroller.ActiveCellViews.Cast<ItemGiftCode>().Select(c => c.code.text));

        s.ClearRequests();
        input.text = "NEWBIE2024";
        send.onClick.Invoke();
        Assert.Equal("NEWBIE2024", s.Request<PBString>(CMDClient.SEND_GIFT_CODE).Value);
        // The same list object gets a second entry and is delivered again, so the scroller
        // rebuilds with both rows.
        answers.Lists.Add(new PBLongString { Key = 1, Value = "NEWBIE2024 received at{0}" });
        s.Deliver(CMDClient.LIST_GIFT_CODE, answers);
        var lines = tab._scroller.ActiveCellViews.Cast<ItemGiftCode>().Select(c => c.code.text).ToList();
        Assert.Equal(2, lines.Count);
        // Only the start of the text is checked. The `{0}` in the template is replaced, and the
        // value that fills it begins with a space.
        Assert.StartsWith("NEWBIE2024 received at ", lines[1]);
        Assert.All(tab._scroller.ActiveCellViews, c => Assert.True(c.gameObject.activeInHierarchy));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Party_AnInviteIsAccepted_AndTheMastersRequestListTakesAPlayerIn()
    {
        using var s = GameSession.InMap();
        s.ClearRequests();
        // An invitation from the server carries the inviter's id as `Key` and a name as `Value`,
        // and raises the yes/no dialog.
        s.Deliver(CMDClient.INVITE_TO_DOI, new PBLongString { Key = 77, Value = "Goku" });
        var notice = CanvasNotice.Instance;
        Assert.True(notice.yesNoObj.activeSelf);
        Assert.StartsWith("Goku", notice.textYesNo.text);
        notice.yesBtn.onClick.Invoke();
        // Saying yes sends the inviter's id, 77, on `PLAYER_JOIN_TO_DOI`.
        Assert.Equal(77, s.Request<PBLong>(CMDClient.PLAYER_JOIN_TO_DOI).Value);

        // As a master: the list of requests to join comes from the server and opens.
        s.ClearRequests();
        var asking = new ListCharacterPB();
        asking.Friends.Add(new InfoCharacterPB { playerId = 88, Name = "Krillin", Level = 20 });
        // Delivering the request list opens the request popup by itself, with no UI call from the
        // test.
        s.Deliver(CMDClient.PLAYER_GET_DON_XIN_TO_DOI, asking);
        var requests = GameSession.Shown<PopupBanbeReq>(s.Ui);
        var row = Assert.Single(requests._scroller.ActiveCellViews.Cast<FriendUiReqItem>());
        Assert.Equal("Krillin", PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(row, "txtName").text);
        GameSession.Frames();
        PlayerAtScreen.Field<UnityEngine.UI.Button>(row, "btnAccecp").onClick.Invoke();
        // Accepting uses the same `PLAYER_JOIN_TO_DOI` command as accepting an invitation, now
        // with the asking player's id, 88.
        Assert.Equal(88, s.Request<PBLong>(CMDClient.PLAYER_JOIN_TO_DOI).Value);
        // The accepted row is removed from the popup right away.
        Assert.Empty(requests._scroller.ActiveCellViews);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Friends_TheMenusFriendButtonListsTheServersFriends_AddedAndRemovedByIt()
    {
        using var s = GameSession.InMap();
        s.Ui.ShowPopupMenu();
        GameSession.Shown<PopupMenu>(s.Ui).btnBanBe.onClick.Invoke();
        var friends = GameSession.Shown<UiBanBe>(s.Ui);

        var list = new MyFriendPB();
        list.Friends.Add(new InfoCharacterPB { playerId = 41, Name = "Bulma", Level = 12, guildName = "Capsule" });
        list.Friends.Add(new InfoCharacterPB { playerId = 42, Name = "Yamcha", Level = 9 });
        s.Deliver(CMDClient.FRIEND_LIST, list);
        // `Names` reads the rows live each time it is called. `txtName` is an array on these rows,
        // and only its first element is read.
        string[] Names() => friends._scroller.ActiveCellViews.Select(c => PlayerAtScreen.Field<TMPro.TextMeshProUGUI[]>(c, "txtName")[0].text).ToArray();
        Assert.Equal(new[] { "Bulma", "Yamcha" }, Names());
        // A friend's `guildName` fills the first `txtGiaToc` text of that row.
        Assert.Equal("Capsule", PlayerAtScreen.Field<TMPro.TextMeshProUGUI[]>(friends._scroller.ActiveCellViews.First(), "txtGiaToc")[0].text);

        // The server adds one and removes one; an id it does not list changes nothing.
        s.Deliver(CMDClient.ADD_FRIEND, new AddFriendPB { Friend = new InfoCharacterPB { playerId = 43, Name = "Tien" } });
        Assert.Equal(3, Names().Length);
        // A friend added by the server is appended after the existing rows, at index 2.
        Assert.Equal("Tien", Names()[2]);
        s.Deliver(CMDClient.REMOVE_FRIEND, new PBLong { Value = 41 });
        Assert.Equal(2, Names().Length);
        s.Deliver(CMDClient.REMOVE_FRIEND, new PBLong { Value = 999 });
        // Removing an id that is not listed, 999, leaves the count at 2.
        Assert.Equal(2, Names().Length);

        // Its request button opens the request list, which asks the server for the lists.
        s.ClearRequests();
        // The request button opens the request popup. That popup, like the one in the earlier
        // friends test, asks for `FRIEND_LIST`.
        PlayerAtScreen.Field<UnityEngine.UI.Button>(friends, "BtnFriendReq").onClick.Invoke();
        GameSession.Shown<PopupBanbeReq>(s.Ui);
        Assert.True(Sent(s, CMDClient.FRIEND_LIST));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Party_TheTabShowsTheServersParty_AndLeavingSendsThePlayersId()
    {
        using var s = GameSession.InMap();
        s.Ui.ShowPopupMenu();
        GameSession.Shown<PopupMenu>(s.Ui).btnToDoi.onClick.Invoke();
        var tab = GameSession.Shown<TabTinhNang>(s.Ui);
        tab.ShowUiToDoi();
        var party = GameSession.Shown<UiToDoi>(s.Ui);
        long me = GameManager.Instance.GetMyId();

        var info = new ToDoiInfoPB { masterId = 77 };
        info.Friends.Add(new InfoCharacterPB { playerId = 77, Name = "Goku", Level = 40 });
        info.Friends.Add(new InfoCharacterPB { playerId = me, Name = "Hero" });
        // The reply lists the master first. The asserts below show the slots still put the
        // player's own entry first.
        s.Deliver(CMDClient.INFO_TO_DOI, info);
        var slots = PlayerAtScreen.Field<System.Collections.Generic.List<ItemToDoi>>(party, "itemToDois");
        // The player's own slot first, then the master's; the three left stay empty.
        Assert.Equal(new[] { "Hero", "Goku" }, slots.Take(2).Select(r => PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(r, "txtName").text));
        // A slot's `frameInfo` is off while the slot holds a member and on while it is empty.
        Assert.All(slots.Take(2), r => Assert.False(r.frameInfo.activeSelf));
        Assert.All(slots.Skip(2), r => Assert.True(r.frameInfo.activeSelf));
        // The count reads 2 members out of 5 slots.
        Assert.Equal("Thành viên Tổ đội (2/5)", PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(party, "txtToDoiCount").text);
        // The member cards show the same players, the others blank.
        var cards = PlayerAtScreen.Field<ItemUIInfoSmall[]>(party, "itemUIInfoSmalls");
        // The three unused member cards show empty names.
        Assert.Equal(new[] { "Hero", "Goku", "", "", "" }, cards.Select(c => c.txtName.text));
        Assert.Equal("40", cards[1].txtLevel.text);
        // Not the master: the leave button shows, the disband one does not.
        var leave = PlayerAtScreen.Field<UnityEngine.UI.Button>(party, "btnRoiToDoi");
        // The player's id differs from `masterId` 77, so the leave button shows and the disband
        // button stays hidden.
        Assert.True(leave.gameObject.activeSelf);
        Assert.False(PlayerAtScreen.Field<UnityEngine.UI.Button>(party, "btnGiaiTan").gameObject.activeSelf);

        s.ClearRequests();
        leave.onClick.Invoke();
        // Leaving sends the player's own id, not the master's.
        Assert.Equal(me, s.Request<PBLong>(CMDClient.REMOVE_PLAYER_TO_DOI).Value);
        // Another member leaving keeps the player's party; the player leaving empties the slots.
        s.Deliver(CMDClient.REMOVE_PLAYER_TO_DOI, new PBLong { Value = 77 });
        // With the master removed, slot 0 still holds the player.
        Assert.False(slots[0].frameInfo.activeSelf);
        s.Deliver(CMDClient.REMOVE_PLAYER_TO_DOI, new PBLong { Value = me });
        // Removing the player's own id empties all five slots.
        Assert.All(slots, r => Assert.True(r.frameInfo.activeSelf));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Welfare_TheOnlineTabShowsTheServersTimePlayed_AndAMilestoneIsCollected()
    {
        using var s = GameSession.InMap();
        s.ClearRequests();
        s.Ui.ShowPhucLoi();
        var welfare = GameSession.Shown<PhucLoi>(s.Ui);
        // Opening the popup asks for `PHUC_LOI_DATA` before any tab is chosen.
        Assert.True(Sent(s, CMDClient.PHUC_LOI_DATA));
        // Tab button 0 shows the online page.
        PlayerAtScreen.Field<System.Collections.Generic.List<UnityEngine.UI.Button>>(welfare, "btnTab")[0].onClick.Invoke();
        var online = PlayerAtScreen.Field<PhucLoiOnl>(welfare, "phucLoiOnl");
        Assert.True(online.gameObject.activeInHierarchy);
        // The milestone table's two rows, at one and ten minutes played.
        s.ClearRequests();
        s.Deliver(CMDClient.PHUC_LOI_DATA, new PhucLoiDataPB { timeOnline = 3_600_000 });
        // Two frames pass so the rows are filled from the delivered data before they are read.
        GameSession.Frames(2);
        var rows = PlayerAtScreen.Field<ItemPhucLoiOnl[]>(online, "itemPhucLoiOnls");
        // Read as milliseconds, 3,600,000 is 60 minutes. The expected texts are 60 minus each
        // milestone: 60−1=59 and 60−10=50 minutes.
        Assert.Equal(new[] { "00:59:00", "00:50:00" }, rows.Select(r => PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(r, "txtTime").text));

        // Collecting the second milestone sends its time (the table's ten minutes) and marks it collected.
        PlayerAtScreen.Field<UnityEngine.UI.Button>(rows[1], "btnNhanQua").onClick.Invoke();
        // Collecting sends the milestone's time in seconds: ten minutes is 10×60 = 600.
        Assert.Equal(600, s.Request<PBInt>(CMDClient.RECEIVE_GIFT_PHUC_LOI).Value);
        // After collecting, the row swaps its collect button object for its collected object.
        Assert.True(PlayerAtScreen.Field<GameObject>(rows[1], "ObjDaNhanQua").activeSelf);
        Assert.False(PlayerAtScreen.Field<GameObject>(rows[1], "ObjNhanQua").activeSelf);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void GuildWar_ThePhoBanTabShowsIt_AndItsInfoShowsTheServersRegistrationCount()
    {
        using var s = GameSession.InMap();
        s.Ui.showPopupPhoBan();
        var phoBan = GameSession.Shown<PopupPhoBan>(s.Ui);
        // The war panel stays hidden until its header is clicked.
        Assert.False(phoBan.GetGiaTocChien().gameObject.activeSelf);
        // Header button 1 of the popup opens `GiaTocChien`.
        PlayerAtScreen.Field<System.Collections.Generic.List<UnityEngine.UI.Button>>(phoBan, "listBtnHeader")[1].onClick.Invoke();
        var war = GameSession.Shown<GiaTocChien>(s.Ui);
        // The war panel's own header 0 brings up its info page.
        PlayerAtScreen.Field<System.Collections.Generic.List<UnityEngine.UI.Button>>(war, "listBtnHeader")[0].onClick.Invoke();
        var info = PlayerAtScreen.Field<GiaTocChienThongTin>(war, "GiaTocChienThongTin");
        Assert.True(info.gameObject.activeInHierarchy);

        s.Deliver(CMDClient.NUMBER_DANG_KI_BHC, new PBInt { Value = 12 });
        // The count is wrapped in a TextMeshPro colour tag inside the fixed label.
        Assert.Equal("Số người tham gia: <#FFEB00>12</color>", PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(info, "txtBaoDanh").text);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void CheckIn_TheWelfareTabListsTheDays_ADayIsCheckedIn_AndTheServersAnswerShowsItsReward()
    {
        using var s = GameSession.InMap();
        s.Ui.ShowPhucLoi();
        var welfare = GameSession.Shown<PhucLoi>(s.Ui);
        // Tab button 3 of the welfare popup is the check-in page.
        PlayerAtScreen.Field<System.Collections.Generic.List<UnityEngine.UI.Button>>(welfare, "btnTab")[3].onClick.Invoke();
        var checkIn = PlayerAtScreen.Field<DiemDanh>(welfare, "diemDanh");
        Assert.True(checkIn.gameObject.activeInHierarchy);
        // Two frames let the scroller build its day rows before they are read.
        GameSession.Frames(2);
        var days = checkIn.scroller.ActiveCellViews.Cast<ItemDiemDanh>().ToList();
        // The check-in table's three days.
        Assert.Equal(new[] { "Ngày 1", "Ngày 2", "Ngày 3" }, days.Select(d => PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(d, "title").text));

        s.ClearRequests();
        PlayerAtScreen.Field<UnityEngine.UI.Button>(days[1], "btnCollect").onClick.Invoke();
        // The second day's button, at index 1, sends 1. `Assert.Single` shows one click sends one
        // request.
        Assert.Equal(1, s.Request<PBInt>(CMDClient.INFO_DIEM_DANH).Value);
        Assert.Single(s.Requests(CMDClient.INFO_DIEM_DANH));
        // The reward popup shows what the answer names (the server's day value, one of it).
        s.Deliver(CMDClient.INFO_DIEM_DANH, new PBIntBool { Value1 = 2, Value2 = true });
        var reward = GameSession.Shown<PopupReward>(s.Ui);
        // The reward shows the answer's `Value1`, 2, as the item id, with a count of "1".
        Assert.Equal((2L, "1"), (reward.itemSlotUIs[0].idInfoItem, reward.itemSlotUIs[0].Number.text));
        // Its close button works once the gift has shown, and closes it.
        var close = PlayerAtScreen.Field<UnityEngine.UI.Button>(reward, "btnClose");
        // The close button turns on only after the gift has shown, so the test polls up to 3
        // seconds before clicking.
        Assert.True(GameSession.RunUntil(() => close.enabled, 3));
        close.onClick.Invoke();
        Assert.False(reward.gameObject.activeSelf);

        // A second reward of the session, the dungeon's two gifts, shows both and closes; then three gifts show three.
        var gifts = new ListGiftItemPB();
        gifts.listGifts.Add(new GeneralItemPB { infoId = 3, Number = 3, Quality = 11 });
        gifts.listGifts.Add(new GeneralItemPB { infoId = 4, Number = 2, Quality = 12 });
        s.Deliver(CMDClient.LIST_GIFT_ITEM, gifts);
        // The same popup instance is reused for this second reward. Only active slots are
        // compared, since unused slots are hidden; `Quality` is not checked.
        Assert.Equal(new[] { (3L, "3"), (4L, "2") }, reward.itemSlotUIs.Where(slot => slot.gameObject.activeSelf).Select(slot => (slot.idInfoItem, slot.Number.text)));
        Assert.True(GameSession.RunUntil(() => close.enabled, 3));
        close.onClick.Invoke();
        Assert.False(reward.gameObject.activeSelf);
        // The list already holds two gifts, so adding a third and delivering again fills three
        // active slots.
        gifts.listGifts.Add(new GeneralItemPB { infoId = 5, Number = 1, Quality = 13 });
        s.Deliver(CMDClient.LIST_GIFT_ITEM, gifts);
        Assert.Equal(new long[] { 3, 4, 5 }, reward.itemSlotUIs.Where(slot => slot.gameObject.activeSelf).Select(slot => slot.idInfoItem));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Tournament_ThePhoBanTabOpensOnItsInfo_WhichShowsTheServersRegistrationCount()
    {
        using var s = GameSession.InMap();
        s.Ui.showPopupPhoBan();
        var phoBan = GameSession.Shown<PopupPhoBan>(s.Ui);
        Assert.False(phoBan.GetDhvtNhiDong().gameObject.activeSelf);
        // Header button 5 opens `DhvtNhiDong`. It shows its info page and keeps its guide object
        // hidden.
        PlayerAtScreen.Field<System.Collections.Generic.List<UnityEngine.UI.Button>>(phoBan, "listBtnHeader")[5].onClick.Invoke();
        var cup = GameSession.Shown<DhvtNhiDong>(s.Ui);
        var info = PlayerAtScreen.Field<DhvtNhiDongThongTin>(cup, "dauTruongThongTin");
        Assert.True(info.gameObject.activeInHierarchy);
        Assert.False(PlayerAtScreen.Field<GameObject>(cup, "dauTruongHuongDan").activeSelf);

        s.Deliver(CMDClient.NUMBER_DK_VO_DAI, new PBInt { Value = 30 });
        // With the count 30, this label is built like the guild war's one.
        Assert.Equal("Số người tham gia: <#FFEB00>30</color>", PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(info, "txtBaoDanh").text);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Party_TheOtherPartiesComeFromTheServer_AndAJoinRequestGoesOutWithTheChosenOnesId()
    {
        using var s = GameSession.InMap();
        s.Ui.ShowTabTinhNang();
        GameSession.Shown<TabTinhNang>(s.Ui).ShowUiToDoi();
        var party = GameSession.Shown<UiToDoi>(s.Ui);
        s.ClearRequests();
        PlayerAtScreen.Field<UnityEngine.UI.Button>(party, "btnXemToDoi").onClick.Invoke();
        // Viewing other parties sends the player's own id on `INFO_OTHER_TO_DOI`.
        Assert.Equal(GameManager.Instance.GetMyId(), s.Request<PBLong>(CMDClient.INFO_OTHER_TO_DOI).Value);

        var others = new ListToDoiShortPB();
        others.listDatas.Add(new ToDoiShortPB { Id = 9, nameMaster = "Vegeta", numberPlayer = 3 });
        others.listDatas.Add(new ToDoiShortPB { Id = 12, nameMaster = "Piccolo", numberPlayer = 1 });
        s.Deliver(CMDClient.INFO_OTHER_TO_DOI, others);
        var list = PlayerAtScreen.Field<GameObject>(party, "_timToDoiScoll");
        Assert.True(list.activeInHierarchy);
        // These rows are read with `GetComponentsInChildren` on the scroll object, not from a
        // scroller's active cells, and come back in the reply's order.
        var rows = list.GetComponentsInChildren<ItemToDoi>();
        Assert.Equal(new[] { "Vegeta", "Piccolo" }, rows.Select(r => PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(r, "txtName").text));

        GameSession.Frames();
        PlayerAtScreen.Field<UnityEngine.UI.Button>(rows[1], "btnReqJoin").onClick.Invoke();
        // The join request carries the chosen party's `Id`, 12 for the second row.
        Assert.Equal(12, s.Request<PBLong>(CMDClient.PLAYER_XIN_JOIN_TO_DOI).Value);
        Assert.Single(s.Requests(CMDClient.PLAYER_XIN_JOIN_TO_DOI));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Arena_ThePhoBanTabOpensOnItsInfo_TheLateRegistrationGoesOut_AndTheServersCountShows()
    {
        using var s = GameSession.InMap();
        s.Ui.showPopupPhoBan();
        var phoBan = GameSession.Shown<PopupPhoBan>(s.Ui);
        Assert.False(phoBan.GetDauTruong().gameObject.activeSelf);
        // Header button 2 opens the arena, which starts on its info page.
        PlayerAtScreen.Field<System.Collections.Generic.List<UnityEngine.UI.Button>>(phoBan, "listBtnHeader")[2].onClick.Invoke();
        var arena = GameSession.Shown<Dautruong>(s.Ui);
        var info = PlayerAtScreen.Field<DauTruongThongTin>(arena, "dauTruongThongTin");
        Assert.True(info.gameObject.activeInHierarchy);

        // No registration time is set, so the panel asks once whether to join the ordinary arena: no
        // sends nothing and the panel asks no more; its info tab shown again asks again, and yes sends it.
        s.ClearRequests();
        // The prompt comes up some time after the panel shows, so the test waits up to 5 seconds
        // for it.
        Assert.True(GameSession.RunUntil(() => CanvasNotice.Instance.yesNoObj.activeSelf, 5));
        Assert.Equal("Thời gian đăng ký đã hết! Bạn sẽ tham gia Đấu Trường thường!", CanvasNotice.Instance.textYesNo.text);
        CanvasNotice.Instance.noBtn.onClick.Invoke();
        // `RunUntil` returning false means the prompt did not come back during a whole second
        // after "no".
        Assert.False(GameSession.RunUntil(() => CanvasNotice.Instance.yesNoObj.activeSelf, 1));
        // A 0.1 second wait is enough here, since a send would already have been captured.
        Assert.False(Sent(s, CMDClient.DANG_KI_SYVAZA_CONG_VO_DAI, 0.1));
        // Clicking the info header again brings the prompt back, and this time it is confirmed.
        PlayerAtScreen.Field<System.Collections.Generic.List<UnityEngine.UI.Button>>(arena, "listBtnHeader")[0].onClick.Invoke();
        Assert.True(GameSession.RunUntil(() => CanvasNotice.Instance.yesNoObj.activeSelf, 5));
        CanvasNotice.Instance.yesBtn.onClick.Invoke();
        Assert.True(Sent(s, CMDClient.DANG_KI_SYVAZA_CONG_VO_DAI));

        s.Deliver(CMDClient.NUMBER_DK_VO_DAI, new PBInt { Value = 42 });
        // This uses the same count command as the tournament, but here the label ends with the
        // count out of 100.
        Assert.EndsWith(" (42/100) lượt đăng ký dự thi", PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(info, "txtBaoDanh").text);
        // The condition never holds, so this only lets half a second run; the arena must still be
        // open afterwards.
        GameSession.RunUntil(() => false, 0.5);
        Assert.True(arena.gameObject.activeInHierarchy);

        // Closed with the dungeon popup, the arena asks nothing more.
        phoBan.Close();
        // Closing the dungeon popup hides the arena within 2 seconds.
        Assert.True(GameSession.RunUntil(() => !arena.gameObject.activeInHierarchy, 2));
        // Pressing "no" dismisses any prompt left up, so the next check only sees a new prompt.
        CanvasNotice.Instance.noBtn.onClick.Invoke();
        Assert.False(GameSession.RunUntil(() => CanvasNotice.Instance.yesNoObj.activeSelf, 1));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Boss_ThePhoBanTabOpensOnItsInfo_AndJoiningSendsTheTabsBoss()
    {
        using var s = GameSession.InMap();
        s.Ui.showPopupPhoBan();
        var phoBan = GameSession.Shown<PopupPhoBan>(s.Ui);
        Assert.False(phoBan.GetBossTg().gameObject.activeSelf);
        // Header button 15 opens the boss panel.
        PlayerAtScreen.Field<System.Collections.Generic.List<UnityEngine.UI.Button>>(phoBan, "listBtnHeader")[15].onClick.Invoke();
        var boss = GameSession.Shown<BossTg>(s.Ui);
        var info = PlayerAtScreen.Field<BossTgThongTin>(boss, "bossTgThongTin");
        Assert.True(info.gameObject.activeInHierarchy);
        // Only the shown tab's header is highlighted.
        Assert.Equal(new[] { Vector3.one, Vector3.zero, Vector3.zero }, new[] { "Info", "Rank", "Guide" }.Select(tab => boss.transform.Find(tab + "_tab_btn/Highlight").localScale));

        s.ClearRequests();
        PlayerAtScreen.Field<UnityEngine.UI.Button>(info, "btnJoin").onClick.Invoke();
        // Joining sends `TypeBattle.Rebel` as a `PBInt`, once.
        Assert.Equal((int)TypeBattle.Rebel, s.Request<PBInt>(CMDClient.JOIN_BATTLE).Value);
        Assert.Single(s.Requests(CMDClient.JOIN_BATTLE));
        // The info page hides itself after the join is sent.
        Assert.False(info.gameObject.activeSelf);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Enemies_TheServersEnemyListShowsInTheFriendList_WithoutTheRequestButton()
    {
        using var s = GameSession.InMap();
        s.Ui.ShowPopupMenu();
        GameSession.Shown<PopupMenu>(s.Ui).btnBanBe.onClick.Invoke();
        var list = GameSession.Shown<UiBanBe>(s.Ui);
        // The request button shows on the friend list before any enemy list arrives.
        Assert.True(PlayerAtScreen.Field<UnityEngine.UI.Button>(list, "BtnFriendReq").gameObject.activeSelf);
        // The friend list has shown first.
        var friends = new MyFriendPB();
        friends.Friends.Add(new InfoCharacterPB { playerId = 41, Name = "Bulma", Level = 12 });
        s.Deliver(CMDClient.FRIEND_LIST, friends);

        var enemies = new ListCharacterPB();
        enemies.Friends.Add(new InfoCharacterPB { playerId = 61, Name = "Frieza", Level = 50 });
        enemies.Friends.Add(new InfoCharacterPB { playerId = 62, Name = "Cell", Level = 45 });
        // The enemy list replaces the rows: the friend delivered above is gone, and exactly the
        // two enemies remain.
        s.Deliver(CMDClient.LIST_KE_THU, enemies);
        var rows = list._scroller.ActiveCellViews.ToList();
        Assert.Equal(new[] { "Frieza", "Cell" }, rows.Select(c => PlayerAtScreen.Field<TMPro.TextMeshProUGUI[]>(c, "txtName")[0].text));
        // The rows sit in the scroller's content; the first row's friend mark is hidden, and the request button too.
        Assert.Same(list._scroller.transform.GetChild(0).GetChild(0), rows[0].transform.parent);
        // This path goes by child indexes, so it depends on the row prefab's child order.
        Assert.False(rows[0].transform.GetChild(0).GetChild(0).GetChild(11).gameObject.activeSelf);
        // Showing enemies also hides the request button that was visible above.
        Assert.False(PlayerAtScreen.Field<UnityEngine.UI.Button>(list, "BtnFriendReq").gameObject.activeSelf);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Rankings_ARowShowsThePlayersCard_AndItsCopyButtonCopiesTheShownId()
    {
        using var s = GameSession.InMap();
        s.Ui.ShowPopupRanking();
        var ranking = GameSession.Shown<PopupRanking>(s.Ui);
        var board = new LeaderBoardPB { typeRank = (int)RankingState.GiaToc };
        // `playerId` and `idShow` differ here, so the copy check can tell which one is used.
        board.listRanks.Add(new RankPB { Rank = 1, Name = "Vegeta", playerId = 5, idShow = 100005 });
        s.Deliver(CMDClient.RABK_INFO, board);
        var row = ranking._scroller.ActiveCellViews.Cast<RankingItem>().Single();
        GameSession.Frames();

        PlayerAtScreen.Field<UnityEngine.UI.Button>(row, "btnShow").onClick.Invoke();
        // The row's show button opens the player card with that row's name.
        var card = GameSession.Shown<PopupCommunicate>(s.Ui);
        Assert.Equal("Vegeta", PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(card, "txtName").text);

        PlayerAtScreen.Field<UnityEngine.UI.Button>(row, "btnCopyID").onClick.Invoke();
        // The copy goes to Unity's `GUIUtility.systemCopyBuffer` and uses `idShow`, 100005, not
        // `playerId`.
        Assert.Equal("100005", GUIUtility.systemCopyBuffer);
        Assert.Equal("Đã sao chép ID: 100005", CanvasNotice.Instance.ThongBaoNoticeTxt.text);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Event_TheMaterialExchangeShowsTheChosenRecipe_AndMergingSendsItWithTheCount()
    {
        using var s = GameSession.InMap();
        s.Ui.ShowPopupDoiNguyenLieu();
        var exchange = GameSession.Shown<PopupSuKien_DoiNguyenLieu>(s.Ui);
        PlayerAtScreen.Field<UnityEngine.UI.Button>(exchange, "_btnRecipeBuaPhuHo").onClick.Invoke();
        // Choosing the recipe fills the first material slot's amount with "2".
        Assert.Equal("2", PlayerAtScreen.Field<TMPro.TextMeshProUGUI[]>(exchange, "_slotNguyenLieuAmounts")[0].text);

        s.ClearRequests();
        PlayerAtScreen.Field<UnityEngine.UI.Button>(exchange, "_btnGhepX100").onClick.Invoke();
        var merge = s.Request<PBIntInt>(CMDClient.DOI_NGUYEN_LIEU);
        // The ×100 button sends a key/value pair: 3 with the chosen recipe, and 100 as the count.
        Assert.Equal((3, 100), (merge.Key, merge.Value));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Referral_TheTabAsksForItsCommissions_AndListsTheServersRows()
    {
        using var s = GameSession.InMap();
        s.ClearRequests();
        s.Ui.ShowPopupGioiThieu();
        var referral = GameSession.Shown<TabGioiThieu>(s.Ui);
        // Opening the referral tab asks for `DATA_HOA_HONG` by itself.
        Assert.True(Sent(s, CMDClient.DATA_HOA_HONG));

        var data = new HoaHongDataPB { currentValue = 15000 };
        data.listDatas.Add(new HoaHongChildPB { Id = 1, nameMain = "Chichi", Value = 2500 });
        data.listDatas.Add(new HoaHongChildPB { Id = 2, nameMain = "Videl", Value = 1200 });
        s.Deliver(CMDClient.DATA_HOA_HONG, data);
        // 15000 is shown with a dot as the thousands separator, "15.000".
        Assert.Equal("15.000", PlayerAtScreen.Field<TMPro.TMP_Text>(referral, "tongHoaHong").text);
        var rows = referral._scroller.ActiveCellViews.Cast<ItemHoaHongGioiThieu>().ToList();
        // Each row shows its `Id`, name and value, the value grouped the same way: 2500 shows as
        // "2.500".
        Assert.Equal(new[] { "1 Chichi 2.500", "2 Videl 1.200" }, rows.Select(r => $"{r.txtSTT.text} {r.txtName.text} {r.txtValueKC.text}"));
        Assert.Empty(s.Exceptions);
    }
}
