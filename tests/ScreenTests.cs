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
    /// Openers and closers whose screen does not open or close yet for a reason in its own area's
    /// code or data (the area's issue mends it; then its line goes).
    /// </summary>
    private static readonly Dictionary<string, string> NotYet = new Dictionary<string, string>
    {
        ["ShowPopUpCharacter"] = "PopupCharacter.Show reads its TabNhanVat, which nothing assigns (HUD, issue 15)",
        ["ShowTabAuto"] = "TabAuto.Show reads its pick-up options from a text asset that does not ship (world, issue 13)",
        ["ShowTabGiaToc"] = "TabGiaToc's tabs are fields that nothing assigns (guild, issue 16)",
        ["ShowPopupDungeonChienDich"] = "ChienDich shows the dungeon maps the server sends (GameManager.ListMapLevel, issue 16)",
        ["ShowUiGiaTocReq"] = "the guild's join requests the server sends (GameManager.DataPlayerRequestGiaTocJson, issue 16)",
        ["ShowUiPartyReq"] = "the party's join requests the server sends (GameManager.DataPlayerRequestPartyJson, issue 16)",
        ["ShowPopupNangCapDauThan"] = "the bean data the server sends (GameManager.dataDauThan, issue 17)",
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
        foreach (var opener in Openers().Where(m => !NotYet.ContainsKey(m.Name)))
        {
            s.Ui.HideAllPopupNontPopup(null);
            GameSession.Frames();
            var before = Screens(s.Ui);

            Click(s, opener);
            GameSession.Frames();

            var screen = Screens(s.Ui).FirstOrDefault(b => !before.Contains(b));
            if (screen == null) faults.Add(opener.Name + " showed no screen");
            var closer = Closer(opener);
            if (screen != null && closer != null && !NotYet.ContainsKey(closer.Name))
            {
                Click(s, closer);
                if (!GameSession.RunUntil(() => !screen.gameObject.activeSelf, 2)) faults.Add(closer.Name + " left " + screen.GetType().Name + " open");
            }
            faults.AddRange(s.Exceptions.Select(e => opener.Name + ": " + e));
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
