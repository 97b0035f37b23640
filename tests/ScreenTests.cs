using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The screens: from the map reached through the start, UiManager's openers show their screens from
// the start's blank prefabs, and their closers close them.
public class ScreenTests
{
    /// <summary>Parameterless openers that bring up no screen of their own (the HUD, the wait overlay).</summary>
    private static readonly string[] NotScreens = { "OpenMainGame", "showBlur" };

    /// <summary>
    /// Openers and closers whose screen does not open or close, for a reason in its own code or
    /// data that each line names.
    /// </summary>
    private static readonly Dictionary<string, string> CannotOpen = new Dictionary<string, string>
    {
        ["ShowTabAuto"] = "TabAuto.Show reads its pick-up options from a hidden (XOR) text asset that does not ship, and picks the auto-login map from the map table that does not ship",
        ["ShowPopupDungeonChienDich"] = "ChienDich shows the campaign maps of GameManager.ListMapLevel, which no message of this version fills, and its info panel casts them to ListMapPhoBan (the dungeon popup's campaign tab)",
    };

    /// <summary>
    /// Screens that show what the server sent before the player can open them: the server sends it
    /// first (the bean tree's info, the guild's and the party's join requests).
    /// </summary>
    private static readonly Dictionary<string, System.Action<GameSession>> ServerSendsFirst = new Dictionary<string, System.Action<GameSession>>
    {
        ["ShowPopupDauThan"] = s => s.Deliver(CMDClient.INFO_DAU_THAN, new DataResponsePB.DauThanPB { Lv = 1 }),
        ["ShowPopupNangCapDauThan"] = s => s.Deliver(CMDClient.INFO_DAU_THAN, new DataResponsePB.DauThanPB { Lv = 1 }),
        ["ShowUiGiaTocReq"] = s => s.Deliver(CMDClient.GUILD_MEMBER_WAIT, new DataResponsePB.ListCharacterPB()),
        ["ShowUiPartyReq"] = s => s.Deliver(CMDClient.PLAYER_GET_DON_XIN_TO_DOI, new DataResponsePB.ListCharacterPB()),
    };

    /// <summary>UiManager's public openers that take no argument, as the HUD's buttons call them.</summary>
    private static MethodInfo[] Openers() => typeof(UiManager).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
        .Where(m => m.GetParameters().Length == 0 && !m.IsGenericMethod && m.ReturnType == typeof(void) && !NotScreens.Contains(m.Name)
            && (m.Name.StartsWith("Show") || m.Name.StartsWith("show") || m.Name.StartsWith("Open")))
        .OrderBy(m => m.Name).ToArray();

    /// <summary>Its closer: Close for Show (close for show), taking no argument.</summary>
    private static MethodInfo Closer(MethodInfo opener) => typeof(UiManager).GetMethod(
        (opener.Name.StartsWith("show") ? "close" : "Close") + opener.Name.Substring(4), System.Type.EmptyTypes);

    /// <summary>The screens shown under UiManager: its active children holding one of the game's behaviours.</summary>
    private static MonoBehaviour[] Screens(UiManager ui) => ui.transform.Cast<Transform>()
        .Where(t => t.gameObject.activeSelf)
        .SelectMany(t => t.GetComponents<MonoBehaviour>())
        .Where(b => b.GetType().Assembly == typeof(UiManager).Assembly).ToArray();

    /// <summary>Calls the UiManager method as a button's click does: an exception is logged and the frame goes on.</summary>
    private static void Click(GameSession s, MethodInfo method)
    {
        try
        {
            method.Invoke(s.Ui, null);
        }
        catch (TargetInvocationException e)
        {
            Debug.LogException(e.InnerException);
        }
    }

    [Fact]
    public void EveryOpenerWithoutArgumentsShowsItsScreenAndItsCloserClosesIt()
    {
        using var s = GameSession.InMap();
        var faults = new List<string>();
        foreach (var opener in Openers().Where(m => !CannotOpen.ContainsKey(m.Name)))
        {
            if (ServerSendsFirst.TryGetValue(opener.Name, out var send)) send(s);
            // Opened, closed, then opened again: the screen shows both times.
            foreach (var time in new[] { "", " again after it was closed" })
            {
                s.Ui.HideAllPopupNontPopup(null);
                GameSession.Frames();
                var before = Screens(s.Ui);

                Click(s, opener);
                GameSession.Frames();

                var screen = Screens(s.Ui).FirstOrDefault(b => !before.Contains(b));
                if (screen == null) faults.Add(opener.Name + " showed no screen" + time);
                var closer = Closer(opener);
                if (screen != null && closer != null && !CannotOpen.ContainsKey(closer.Name))
                {
                    Click(s, closer);
                    if (!GameSession.RunUntil(() => !screen.gameObject.activeSelf, 2)) faults.Add(closer.Name + " left " + screen.GetType().Name + " open");
                }
            }
            faults.AddRange(s.Exceptions.Select(e => opener.Name + ": " + e));
            s.Exceptions.Clear();
        }
        Assert.True(faults.Count == 0, string.Join("\n", faults));
    }

    /// <summary>
    /// UiManager's openers that take arguments, each with plain valid ones (an item the test puts in
    /// the item table, a player, a gift): the screens other screens and the server's messages open.
    /// </summary>
    private static readonly (string Name, System.Action<UiManager> Open)[] OpenersWithArguments =
    {
        ("ShowCommunicateGiaToc", ui => ui.ShowCommunicateGiaToc(Player(), ChucVuGiaToc.BANG_CHU, ChucVuGiaToc.MEMBER)),
        ("ShowPanelMoney", ui => ui.ShowPanelMoney(null)),
        ("ShowPopupChangeAtm", ui => ui.ShowPopupChangeAtm(100, 10, default, 1)),
        ("ShowPopupCommunicateChat", ui => ui.ShowPopupCommunicateChat(new DataResponsePB.ChatPB { playerId = 7, nameChat = "Friend" })),
        ("ShowPopupCommunicateParty", ui => ui.ShowPopupCommunicateParty(new PartyInfoCharacter(Player()))),
        ("ShowPopupCommunicateParty_Master", ui => ui.ShowPopupCommunicateParty_Master(new PartyInfoCharacter(Player()))),
        ("ShowPopupCommunicateRank", ui => ui.ShowPopupCommunicateRank(new DataResponsePB.RankPB { playerId = 7, Name = "Friend" })),
        ("ShowPopupDoiChuc", ui => ui.ShowPopupDoiChuc(7)),
        ("ShowPopupDoiHQ", ui => ui.ShowPopupDoiHQ(Item)),
        ("ShowPopupDoiVp", ui => ui.ShowPopupDoiVp(Item)),
        ("ShowPopUpGanNhanThuat", ui => ui.ShowPopUpGanNhanThuat(1)),
        ("ShowPopupInfoDetu", ui => ui.ShowPopupInfoDetu(new DeTuData(new DataResponsePB.DeTuPB()))),
        ("ShowPopupNapLevel", ui => ui.ShowPopupNapLevel(1)),
        ("ShowPopupNapTien", ui => ui.ShowPopupNapTien(1)),
        ("ShowPopupOtherCharacter", ui => ui.ShowPopupOtherCharacter(new DataResponsePB.InfoOtherPlayerPB { Character = new DataResponsePB.MainCharacterPB() })),
        ("ShowPopupOtherDeTu", ui => ui.ShowPopupOtherDeTu(new DataResponsePB.DeTuOtherInfoPB())),
        ("ShowPopupQuaTanThu", ui => ui.ShowPopupQuaTanThu(new DataResponsePB.VipDataPB())),
        ("ShowPopupReward", ui => ui.ShowPopupReward(Item, 2)),
        ("ShowPopupRongThan", ui => ui.ShowPopupRongThan(1)),
        ("ShowPopupSearching", ui => ui.ShowPopupSearching(Item)),
        ("ShowPopupSendKc", ui => ui.ShowPopupSendKc(1)),
        ("ShowPopupShop", ui => ui.ShowPopupShop(TypeShop.VATPHAMMOI)),
        ("ShowPopupShowInfoEquip", ui => ui.ShowPopupShowInfoEquip(new DataResponsePB.EquipPB { Id = 9, infoId = Item, State = (int)ItemState.TUI_DO }, ItemState.TUI_DO)),
        ("ShowPopupShowInfoItem", ui => ui.ShowPopupShowInfoItem(Item, 2, ItemState.TUI_DO)),
        ("ShowPopupThucTinhEquip", ui => ui.ShowPopupThucTinhEquip(new EquipData(new DataResponsePB.EquipPB { Id = 9, infoId = Item, State = (int)ItemState.TUI_DO }))),
        ("ShowPopupTrade", ui => ui.ShowPopupTrade(new[] { new PlayerProperties(), new PlayerProperties() })),
        ("ShowPopUpUpgradeBiThuat", ui => ui.ShowPopUpUpgradeBiThuat(1, default)),
        ("ShowPopUpUpgradeSkill", ui => ui.ShowPopUpUpgradeSkill(0)),
        ("ShowPopUpUpgradeTiemNang", ui => ui.ShowPopUpUpgradeTiemNang(0, 1)),
        ("ShowPopUpGanBiThuat", ui => ui.ShowPopUpGanBiThuat(7)),
        ("ShowChatNpcEvent", ui => ui.ShowChatNpcEvent(new DataResponsePB.QuestionNpcPb { Notice = "Hello" })),
        ("ShowNpcChat1", ui => ui.ShowNpcChat1(0, 0, null)),
    };

    /// <summary>The item the argument-taking openers show: a row of the shipped item table.</summary>
    private const int Item = 4;

    /// <summary>The screens shown under UiManager and the HUD's money bar, which the scene holds beside it.</summary>
    private static MonoBehaviour[] Shown(UiManager ui) => Screens(ui).Concat(Object.FindObjectsOfType<PanelMoney>()).ToArray();

    private static DataResponsePB.InfoCharacterPB Player() => new DataResponsePB.InfoCharacterPB { playerId = 7, Name = "Friend", guildName = "Guild", Level = 12 };

    [Fact]
    public void EveryOpenerWithArgumentsShowsItsScreenAndItsCloserClosesIt()
    {
        using var s = GameSession.InMap();
        var faults = new List<string>();
        // Points to spend, which the potential popup needs to stay open.
        s.Deliver(CMDClient.UPDATE_POINT_UP, new DataResponsePB.DiemTiemNangDataPB { pointTotal = 5 });
        foreach (var (name, open) in OpenersWithArguments)
        {
            // Opened, closed, then opened again: the screen shows both times.
            foreach (var time in new[] { "", " again after it was closed" })
            {
                s.Ui.HideAllPopupNontPopup(null);
                foreach (var money in Object.FindObjectsOfType<PanelMoney>()) money.gameObject.SetActive(false);
                GameSession.Frames();
                var before = Shown(s.Ui);

                try
                {
                    open(s.Ui);
                }
                catch (System.Exception e)
                {
                    Debug.LogException(e);
                }
                GameSession.Frames();

                var screen = Shown(s.Ui).FirstOrDefault(b => !before.Contains(b));
                if (screen == null) faults.Add(name + " showed no screen" + time);
                var closer = typeof(UiManager).GetMethod("Close" + name.Substring(4), System.Type.EmptyTypes);
                if (screen != null && closer != null && !CannotOpen.ContainsKey(closer.Name))
                {
                    Click(s, closer);
                    if (!GameSession.RunUntil(() => !screen.gameObject.activeSelf, 2)) faults.Add(closer.Name + " left " + screen.GetType().Name + " open");
                }
            }
            faults.AddRange(s.Exceptions.Select(e => name + ": " + e));
            s.Exceptions.Clear();
        }
        Assert.True(faults.Count == 0, string.Join("\n", faults));
    }

    [Fact]
    public void AFriendsCardShowsTheFriendAndItsDetailsButtonAsksTheServer()
    {
        using var s = GameSession.InMap();
        s.Ui.ShowPopupCommunicateFriend(new DataResponsePB.InfoCharacterPB { playerId = 7, Name = "Friend", guildName = "Other", Level = 12 });
        GameSession.Frames();

        var card = s.Ui.GetPopup<PopupCommunicate>();
        Assert.True(card.gameObject.activeSelf);
        Assert.Equal("Friend", GameStart.PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(card, "txtName").text);
        Assert.Equal("Other", GameStart.PlayerAtScreen.Field<TMPro.TextMeshProUGUI>(card, "txtGiaToc").text);
        // A player of another guild: the actions 1 and 3 of the card's buttons.
        var actions = GameStart.PlayerAtScreen.Field<UnityEngine.UI.Button[]>(card, "listActionBtn");
        Assert.Equal(new[] { 1, 3 }, Enumerable.Range(0, actions.Length).Where(i => actions[i].gameObject.activeSelf));

        s.ClearRequests();
        actions[0].onClick.Invoke();
        // The request goes out (this version's InfoOtherPlayerPB does not carry the id on the wire).
        s.Request<DataResponsePB.InfoOtherPlayerPB>(CMDClient.OTHER_PLAYER_INFO);
        Assert.Empty(s.Exceptions);
    }
}
