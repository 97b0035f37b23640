/*
 * Feeds single server messages to an open map session and checks that each handler updates the
 * right screen, model or subscriber. Every test starts with GameSession.InMap, opens any screen
 * the message needs, delivers the message with s.Deliver under its command, and reads the result
 * from the shown UI, the player's properties or GameManager. Private members are read by name
 * through PlayerAtScreen.Field. Each test ends by asserting that the session recorded no
 * exceptions.
 */
using System.Linq;
using DataResponsePB;
using GameStart;
using UnityEngine;
using Xunit;

// The handlers the server's messages reach, each from the map the start reaches.
public class HandlerTests
{
    [Fact]
    public void Party_AJoiningPlayerIsAddedToTheOpenPartyTab()
    {
        using var s = GameSession.InMap();
        s.Ui.ShowTabTinhNang();
        // The party panel must be open before the join arrives, since the new member is looked for
        // in that panel's data list.
        GameSession.Shown<TabTinhNang>(s.Ui).ShowUiToDoi();
        var party = GameSession.Shown<UiToDoi>(s.Ui);

        s.Deliver(CMDClient.PLAYER_JOIN_TO_DOI, new InfoCharacterPB { playerId = 77, Name = "Goku", Level = 40 });
        // Exactly one member must be added; its name and level are copied from the delivered
        // InfoCharacterPB.
        var member = Assert.Single(PlayerAtScreen.Field<System.Collections.Generic.List<PartyInfoCharacter>>(party, "data"));
        Assert.Equal(("Goku", 40), (member.PlayerName, member.PlayerLevel));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Guild_TheHistoryPageAsksForTheLog_AndShowsTheServersEntries()
    {
        using var s = GameSession.InMap();
        s.Ui.ShowTabGiaToc();
        var tab = GameSession.Shown<TabGiaToc>(s.Ui);
        // Waits until the tab has grown to full scale before pressing headers, then one more
        // frame.
        Assert.True(GameSession.RunUntil(() => tab.transform.localScale == Vector3.one));
        GameSession.Frames();
        // Cleared here so that the log request checked below can only come from the header press.
        s.ClearRequests();
        // The fifth header button opens the history page.
        PlayerAtScreen.Field<System.Collections.Generic.List<UnityEngine.UI.Button>>(tab, "listBtnHeader")[4].onClick.Invoke();
        var history = tab.GetGiaTocLichSu();
        Assert.True(history.gameObject.activeInHierarchy);
        // The page asks for the log on a later frame, so the request is waited for, with a limit
        // of 5.
        Assert.True(GameSession.RunUntil(() => s.Requests(CMDClient.GUILD_LOG_INFO).Length > 0, 5));

        var log = new ListGuildLogInfoPB();
        log.listGuildLogs.Add(new GuildLogInfoPB { Type = 1 });
        s.Deliver(CMDClient.GUILD_LOG_INFO, log);
        GameSession.Frames();
        // One log entry yields exactly one active cell in the history scroller.
        var row = Assert.Single(history._scroller.ActiveCellViews.Cast<ItemLichSuGiaToc>());
        // The entry's name and time are not carried by this version's messages.
        Assert.Equal("00:00 01/01/1970  đã tham gia gia tộc.", PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(row, "txtNote").text);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Player_TheServersNameFlagSetAndGalleryReachThePlayer()
    {
        using var s = GameSession.InMap();
        long me = GameManager.Instance.GetMyId();
        var props = GameManager.Instance.MyPlayerRef.GetProperties();
        string seen = null;
        UnityEngine.Events.UnityAction<MyPlayerProperties> follow = p => seen = p.PlayerName;
        // Subscribed before the rename so the callback can show that the update reaches listeners
        // too.
        s.Ui.AddHandleUpdateMyPlayerProperties(follow);

        s.Deliver(CMDClient.PLAYER_DOI_TEN, new PBLongString { Key = me, Value = "Kakarot" });
        Assert.Equal("Kakarot", props.PlayerName);
        Assert.Equal("Kakarot", seen);
        // Removed before the next delivery, so the callback keeps the first name.
        s.Ui.RemoveHandleUpdateMyPlayerProperties(follow);
        // A player the map does not hold is passed over.
        s.Deliver(CMDClient.PLAYER_DOI_TEN, new PBLongString { Key = me + 1, Value = "Other" });
        Assert.Equal("Kakarot", props.PlayerName);

        // Here the flag id travels in Key and the player id in Value, the reverse of the rename
        // message.
        s.Deliver(CMDClient.UPDATE_FLAG_GUILD, new PBIntLong { Key = 3, Value = me });
        Assert.Equal(3, props.FlagIdGuild);
        s.Deliver(CMDClient.UPDATE_KICK_BO, new PBInt { Value = 1 });
        // The kick-bo value lands on the inventory, not on the player properties.
        Assert.Equal(1, GameManager.Instance.MyInventoryRef.kickBoType);
        GalleryPB shown = null;
        UnityEngine.Events.UnityAction<GalleryPB> gallery = pb => shown = pb;
        GameManager.Instance.AddSub_UpdateInfoBSTSuPhu(gallery);
        s.Deliver(CMDClient.GALLERY_SKIN, new GalleryPB { Level = 4 });
        // The gallery handler is removed before the asserts, so it leaves no subscription behind;
        // GameManager also keeps the last gallery in _BSTSP.
        GameManager.Instance.RemoveSub_UpdateInfoBSTSuPhu(gallery);
        Assert.Equal(4, shown.Level);
        Assert.Equal(4, GameManager.Instance._BSTSP.Level);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void Disciple_AnotherPlayersDiscipleShowsInTheDisciplePopup()
    {
        using var s = GameSession.InMap();
        s.Deliver(CMDClient.INFO_DETU_OTHER, new DeTuOtherInfoPB { deTuPb = new DeTuPB { Id = 31, playerId = 88 } });
        // The message alone opens PopupInfoDeTu; its current disciple data carries the delivered
        // ids as longs.
        var shown = PlayerAtScreen.Field<DeTuData>(GameSession.Shown<PopupInfoDeTu>(s.Ui), "currentDetuData");
        Assert.Equal((31L, 88L), (shown.id, shown.playerId));
        Assert.Empty(s.Exceptions);
    }
}
