using System.Linq;
using System.Reflection;
using DataResponsePB;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Issue 17: shop, consignment, trade, upgrades, pets and disciples, top-up, from the map.
public class ShopTests
{
    private static T Field<T>(object owner, string name)
    {
        for (var t = owner.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (f != null) return (T)f.GetValue(owner);
        }
        throw new System.MissingFieldException(owner.GetType().Name, name);
    }

    /// <summary>The player in the map with the bag the server sends after the login (BAG).</summary>
    private static GameSession InMapWithBag()
    {
        var s = GameSession.InMap();
        s.Deliver(CMDClient.BAG, new BagPB { gold = 1000, diamond = 900 });
        return s;
    }

    [Fact]
    public void TheShopListsItsItemsAndABuyGoesOutAndItsAnswerFillsTheBagAndTheMoney()
    {
        Resources.Register("Json/Shop/VATPHAMMOI", new TextAsset("[{\"id\":5,\"infoId\":7,\"price\":100,\"priceType\":2},{\"id\":6,\"infoId\":8,\"price\":250,\"priceType\":2}]"));
        using var s = InMapWithBag();
        s.Ui.ShowPopupShop();
        GameSession.Frames();
        Assert.True(GameSession.RunUntil(() => s.Requests(CMDClient.INFO_SHOP_PLAYER).Length > 0));
        var cards = s.Ui.GetComponentsInChildren<ItemShop>().ToArray();
        Assert.Equal(new[] { "100", "250" }, cards.Select(c => Field<TMPro.TextMeshProUGUI>(c, "txtPrice").text));

        Field<Button>(cards[1], "btnBuy").onClick.Invoke();
        GameSession.Frames();
        var buy = Object.FindObjectOfType<PopupBuyInShop>();
        Field<Button>(buy, "btnUpValue").onClick.Invoke();
        Field<Button>(buy, "btnXacNhan").onClick.Invoke();
        var request = s.Request<BuyItemShopRequestPB>(CMDClient.BUY_ITEM_SHOP);
        Assert.Equal((6, 2, (int)TypeShop.VATPHAMMOI), (request.Id, request.Number, request.shopType));

        s.Deliver(CMDClient.BUY_ITEM_SHOP, new BuyItemShopReponsePB { typeCoin = (int)ProtoBuf.ItemType.KIM_CUONG, valueCoin = 500, Item = new GeneralItemPB { infoId = 8, Number = 2 } });
        Assert.Equal(500, GameManager.Instance.MyInventoryRef.MoneyDiamond);
        Assert.Equal(2, Field<System.Collections.Generic.Dictionary<ItemState, System.Collections.Generic.Dictionary<int, long>>>(GameManager.Instance.MyInventoryRef, "_listResource")[ItemState.TUI_DO][8]);
        Assert.Empty(s.Exceptions);
    }
}
