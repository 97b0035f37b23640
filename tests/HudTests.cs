using System.Linq;
using DataResponsePB;
using GameStart;
using TMPro;
using UnityEngine;
using Xunit;

// Issue 15: the HUD, bag, character, chat, settings, account and notices, run from the map reached
// through the start and the server stand-in.
public class HudTests
{
    private static T Scene<T>() where T : MonoBehaviour => GameScenes.CurrentGameplay.Get<T>();

    private static string Text(Component panel, string child) => panel.transform.Find(child).GetComponent<TextMeshProUGUI>().text;

    [Fact]
    public void Hud_ShowsThePlayerAndTheMapAndFollowsTheServer()
    {
        using var s = GameSession.InMap("hudhero", "HudHero");
        var info = Scene<PanelInfoCharacter>();
        Assert.True(info.gameObject.activeInHierarchy);
        Assert.Equal("HudHero", Text(info, "_txtName"));
        Assert.Equal("1", Text(info, "_txtLevel"));
        var money = Scene<PanelMoney>();
        Assert.True(money.gameObject.activeSelf, "money hidden");
        Assert.True(money.gameObject.activeInHierarchy);
        Assert.Equal("0", Text(money, "txtDiamond"));
        var miniMap = s.Ui.GetComponentInChildren<PanelMiniMap>(true) ?? Object.FindObjectOfType<PanelMiniMap>(true);
        Assert.NotNull(miniMap);

        // The server moves the player to area 3 of the map.
        s.Deliver(CMDClient.INFOR_ROOM, new InfoMapToPlayerJoinPB { mapId = 0, idArea = 3 });
        GameSession.Frames(3);
        Assert.EndsWith("Kênh: 3", Text(miniMap, "txtMapName"));
        Assert.Empty(s.Exceptions);
    }
}
