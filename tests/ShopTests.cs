/*
 * Drives the game's screens and message handlers from inside a map: each test builds a GameSession
 * that it disposes with using, hands it server messages through Deliver, presses buttons by
 * invoking their onClick, and then checks two things. These are the requests the client sent,
 * through Request and Requests, and the state left in GameManager's inventory, the player and the
 * popups UiManager holds. Field reaches the private fields that hold the screens' buttons and
 * texts. RunUntil with a small limit, expected to return false, is how a test shows that a request
 * never went out. Most tests end by requiring that the session logged no exception.
 */
using System.Linq;
using System.Reflection;
using DataResponsePB;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Shop, consignment, trade, upgrades, pets and disciples, top-up, from the map.
public class ShopTests
{
    /// <summary>
    /// Reads an instance field by name, public or not. It starts at the object's runtime type and
    /// walks up through each base type, because GetField with DeclaredOnly sees only the fields
    /// that one type declares, so a private field of a base class is found only at its own level.
    /// </summary>
    private static T Field<T>(object owner, string name)
    {
        for (var t = owner.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            // The first level that declares the name wins, so a field in a derived type hides a
            // base field of the same name. The cast throws if the field's value is not a T.
            if (f != null) return (T)f.GetValue(owner);
        }
        // Reached only after the walk passes object, when no level declares the name; the message
        // names the runtime type.
        throw new System.MissingFieldException(owner.GetType().Name, name);
    }

    /// <summary>The player in the map with the bag the server sends after the login (BAG).</summary>
    private static GameSession InMapWithBag()
    {
        // The session is returned undisposed, so the caller owns it. The empty bag gives the tests
        // a BAG message that has arrived with nothing in it.
        var s = GameSession.InMap();
        s.Deliver(CMDClient.BAG, new BagPB());
        return s;
    }

    [Fact]
    public void TheShopListsItsItemsAndABuyGoesOutAndItsAnswerFillsTheBagAndTheMoney()
    {
        using var s = InMapWithBag();
        s.Ui.ShowPopupShop();
        GameSession.Frames();
        // The shop's cards are checked only once the shop has sent INFO_SHOP_PLAYER, waiting
        // through frames until the request shows up.
        Assert.True(GameSession.RunUntil(() => s.Requests(CMDClient.INFO_SHOP_PLAYER).Length > 0));
        var cards = s.Ui.GetComponentsInChildren<ItemShop>().ToArray();
        // The two cards are taken in GetComponentsInChildren order, and that order must match the
        // prices 100 then 250.
        Assert.Equal(new[] { "100", "250" }, cards.Select(c => Field<TMPro.TextMeshProUGUI>(c, "txtPrice").text));

        // The second card's buy. One press of btnUpValue before the confirm is what the request's
        // Number of 2 below expects.
        Field<Button>(cards[1], "btnBuy").onClick.Invoke();
        GameSession.Frames();
        var buy = Object.FindObjectOfType<PopupBuyInShop>();
        Field<Button>(buy, "btnUpValue").onClick.Invoke();
        Field<Button>(buy, "btnXacNhan").onClick.Invoke();
        var request = s.Request<BuyItemShopRequestPB>(CMDClient.BUY_ITEM_SHOP);
        // The request is compared as a tuple: item Id 2, Number 2 and the shop type the popup
        // opened with, VATPHAMMOI.
        Assert.Equal((2, 2, (int)TypeShop.VATPHAMMOI), (request.Id, request.Number, request.shopType));

        // The answer names the coin by its ItemType and carries the balance and the bought item.
        // The checks below require KIM_CUONG to land in MoneyDiamond and the item to land in the
        // bag's counts.
        s.Deliver(CMDClient.BUY_ITEM_SHOP, new BuyItemShopReponsePB { typeCoin = (int)ProtoBuf.ItemType.KIM_CUONG, valueCoin = 500, Item = new GeneralItemPB { infoId = 4, Number = 2 } });
        Assert.Equal(500, GameManager.Instance.MyInventoryRef.MoneyDiamond);
        // _listResource maps an ItemState, then an item info id, to a count. Here the bag (TUI_DO)
        // must hold 2 of item 4, as the answer's Item said.
        Assert.Equal(2, Field<System.Collections.Generic.Dictionary<ItemState, System.Collections.Generic.Dictionary<int, long>>>(GameManager.Instance.MyInventoryRef, "_listResource")[ItemState.TUI_DO][4]);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void ATradeIsAskedAcceptedFilledLockedAndItsSuccessFillsTheBag()
    {
        using var s = GameSession.InMap();
        // A sword and a shield in the bag.
        var bag = new BagPB();
        bag.Equips.Add(new EquipPB { Id = 500, infoId = 1, Type = (int)TypeEquip.VU_KHI, State = (int)ItemState.TUI_DO });
        bag.Equips.Add(new EquipPB { Id = 501, infoId = 2, Type = (int)TypeEquip.VU_KHI, State = (int)ItemState.TUI_DO });
        s.Deliver(CMDClient.BAG, bag);
        // GetMyId is read after the BAG message so the trade messages below can name this player.
        long me = GameManager.Instance.GetMyId();
        // The other player, 77, asks, so this player sits in Player2. The ACCEPT_TRADE request
        // must echo 77 back in Player1.
        var ask = new TradeDataPB { Player1 = 77, Player2 = me };
        s.Deliver(CMDClient.ASK_TRADE, ask);
        // ASK_TRADE must raise CanvasNotice's yes/no dialog; its yes button is what sends the
        // acceptance.
        Assert.True(CanvasNotice.Instance.yesNoObj.activeSelf);
        CanvasNotice.Instance.yesBtn.onClick.Invoke();
        Assert.Equal(77, s.Request<TradeDataPB>(CMDClient.ACCEPT_TRADE).Player1);

        // The server's own ACCEPT_TRADE, carrying the same data, is what opens the trade popup.
        s.Deliver(CMDClient.ACCEPT_TRADE, ask);
        var trade = s.Ui.GetPopupTrade();
        Assert.True(trade.gameObject.activeInHierarchy);

        // This player puts a potion and gold in; the server sends both sides back, the other side a gem.
        trade.ActionItemInTrade(false, 3, 1);
        // The request's mapVatPham1s is keyed by item info id, here potion 3.
        Assert.True(s.Request<TradeDataPB>(CMDClient.ACTION_TRADE).mapVatPham1s.ContainsKey(3));
        // Cleared so the next Request can only find the gold action and not the potion action just
        // sent.
        s.ClearRequests();
        Field<TMPro.TMP_InputField>(trade, "inputVang").text = "300";
        Field<Button>(trade, "btnsendVang").onClick.Invoke();
        // The gold goes into the same map as the items, under the key ItemType.VANG, with the
        // typed amount 300.
        Assert.Equal(300, s.Request<TradeDataPB>(CMDClient.ACTION_TRADE).mapVatPham1s[(int)ProtoBuf.ItemType.VANG]);
        // In TRADE_DATA, Player1 is this player, so mapVatPham1s is this side and mapVatPham2s is
        // the other side, which offers 4 of gem 4.
        var data = new TradeDataPB { Player1 = me, Player2 = 77 };
        data.mapVatPham1s[3] = 1;
        data.mapVatPham1s[(int)ProtoBuf.ItemType.VANG] = 300;
        data.mapVatPham2s[4] = 4;
        s.Deliver(CMDClient.TRADE_DATA, data);
        var vangs = Field<System.Collections.Generic.List<TMPro.TextMeshProUGUI>>(trade, "Vangs");
        // Vangs[0] is this side's gold text, written through Utils.FormatNumber, so it is compared
        // against that same formatting.
        Assert.Equal(Utils.FormatNumber(300), vangs[0].text);
        // targetInv lists the other side's slots; its first slot must show gem 4.
        Assert.Equal(4, Field<System.Collections.Generic.List<ItemSlotUI>>(trade, "targetInv")[0]._struct_InfoItemSlot.IdInfo);
        // The potion taken out again: its slot shows nothing, then it is put back in.
        var withoutPotion = new TradeDataPB { Player1 = me, Player2 = 77 };
        withoutPotion.mapVatPham2s[4] = 4;
        // A TRADE_DATA whose first map is empty must clear this side's first slot, which leaves
        // its Number text as the empty string.
        s.Deliver(CMDClient.TRADE_DATA, withoutPotion);
        Assert.Equal("", Field<System.Collections.Generic.List<ItemSlotUI>>(trade, "myInv")[0].Number.text);
        // The full data is sent again so that the lock below carries the potion.
        s.Deliver(CMDClient.TRADE_DATA, data);


        // Both lock, this player accepts, the server completes the trade.
        Field<Button>(trade, "btnLockTrade").onClick.Invoke();
        // The lock's CONFIRM_TRADE request carries the items this side last showed: potion 3,
        // count 1.
        Assert.Equal(1, s.Request<LockTradeDataPB>(CMDClient.CONFIRM_TRADE).mapVatPhams[3]);
        var locks = Field<System.Collections.Generic.List<GameObject>>(trade, "lockIcons");
        // An empty PBInt as the server's CONFIRM_TRADE must light both lock icons.
        s.Deliver(CMDClient.CONFIRM_TRADE, new PBInt());
        Assert.True(locks[0].activeSelf && locks[1].activeSelf);
        Field<Button>(trade, "btnAccecpTrade").onClick.Invoke();
        Assert.NotEmpty(s.Requests(CMDClient.ACTION_TRADE));
        // The trade gives the shield away and brings a sword and two kinds of gem.
        var done = new TradeDataCompletedPB { listEquipRemoves = new long[] { 501 } };
        done.listEquipAdds.Add(new EquipPB { Id = 600, infoId = 1, Type = (int)TypeEquip.VU_KHI, State = (int)ItemState.TUI_DO });
        done.mapVatPhamUpdates[4] = 4;
        done.mapVatPhamUpdates[6] = 2;
        s.Deliver(CMDClient.TRADE_SUCCESS, done);
        // TRADE_SUCCESS must close the trade popup.
        Assert.False(trade.gameObject.activeSelf);

        // The bag then holds the sword kept, the sword received and both gems, and not the shield.
        var held = GameManager.Instance.MyInventoryRef.ListSlot[ItemState.TUI_DO].Values.Select(slot => (slot.IdInfo, slot.Id, slot.Value));
        // Shield 501 is gone and sword 600 is added. The gems have counts 4 and 6→2. Potion 3 is
        // absent because the completion did not list it.
        Assert.Equal(new[] { (1L, 500L, 0L), (1L, 600L, 0L), (4L, 0L, 4L), (6L, 0L, 2L) }, held.OrderBy(slot => slot));
        // A later count of a potion keeps the gems the trade brought.
        var counts = new UpdateResourcePB();
        counts.Resources[3] = 1;
        // A RESOURCE_PLAYER that names only potion 3 must add the potion and leave gems 4 and 6 as
        // they are.
        s.Deliver(CMDClient.RESOURCE_PLAYER, counts);
        held = GameManager.Instance.MyInventoryRef.ListSlot[ItemState.TUI_DO].Values.Select(slot => (slot.IdInfo, slot.Id, slot.Value));
        Assert.Equal(new[] { (1L, 500L, 0L), (1L, 600L, 0L), (3L, 0L, 1L), (4L, 0L, 4L), (6L, 0L, 2L) }, held.OrderBy(slot => slot));
        // Counts past a stack's size fill full stacks, the potions' and the gems' alike.
        counts = new UpdateResourcePB();
        counts.Resources[3] = 200;
        counts.Resources[4] = 150;
        s.Deliver(CMDClient.RESOURCE_PLAYER, counts);
        held = GameManager.Instance.MyInventoryRef.ListSlot[ItemState.TUI_DO].Values.Select(slot => (slot.IdInfo, slot.Id, slot.Value));
        // Each stack holds at most 99. Potion 3 at 200 becomes 99 + 99 + 2 and gem 4 at 150
        // becomes 99 + 51, while gem 6, which the message does not name, stays at 2.
        Assert.Equal(new[] { (1L, 500L, 0L), (1L, 600L, 0L), (3L, 0L, 2L), (3L, 0L, 99L), (3L, 0L, 99L), (4L, 0L, 51L), (4L, 0L, 99L), (6L, 0L, 2L) }, held.OrderBy(slot => slot));
        // The player opens the bag: both swords show.
        s.Ui.ShowPopupMenu();
        s.Ui.GetComponentInChildren<PopupMenu>().btnNhanVat.onClick.Invoke();
        // Two frames let the character screen fill its bag slots before they are read.
        GameSession.Frames(2);
        // Only active slots with a nonzero IdItem count, that is, the equipment slots: 500 and
        // 600, with no trace of 501.
        var shown = s.Ui.GetComponentInChildren<PopupCharacter>().GetComponentInChildren<UiHanhTrang>().ListItemSlot.Where(slot => slot.gameObject.activeSelf && slot.IdItem != 0);
        Assert.Equal(new long[] { 500, 600 }, shown.Select(slot => slot.IdItem).OrderBy(id => id));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void TheConsignmentListsBuysSellsAndTakesBack()
    {
        using var s = InMapWithBag();
        s.Ui.ShowPopupKyGui();
        var kyGui = s.Ui.GetPopup<PopupKyGui>();
        Assert.True(kyGui.gameObject.activeInHierarchy);
        // Opening PopupKyGui must itself have sent SHOP_KI_GUI_SEVER.
        s.Request<PBInt>(CMDClient.SHOP_KI_GUI_SEVER);
        var page = new InfoShopKiGuiPB { pageNumber = 1 };
        // A listing of the item table's potion.
        page.itemKiGues.Add(new ItemKiGuiPB { Id = 41, itemType = 3, Number = 3, Price = 90 });
        s.Deliver(CMDClient.SHOP_KI_GUI_SEVER, page);
        // Single requires the page of one listing to build exactly one ItemKyGuiBuy row.
        var row = Object.FindObjectsOfType<ItemKyGuiBuy>().Single();
        Assert.Equal("90", Field<TMPro.TextMeshProUGUI>(row, "price").text);

        // Buying the listing.
        Field<Button>(row, "btnBuy").onClick.Invoke();
        // The buy names the listing by its Id, 41, not by its item type 3.
        Assert.Equal(41, s.Request<PBLong>(CMDClient.KY_GUI_BUY).Value);
        s.ClearRequests();
        // Requests were cleared first, so the SHOP_KI_GUI_SEVER found next can only come from the
        // handling of BUY_ITEM_KI_GUI_SUCCESS.
        s.Deliver(CMDClient.BUY_ITEM_KI_GUI_SUCCESS, new PBLong { Value = 41 });
        s.Request<PBInt>(CMDClient.SHOP_KI_GUI_SEVER);

        // Selling the bag's item at a price.
        kyGui.KyGuiItemSetup(3, 5, "Binh mau");
        GameSession.Frames();
        var sale = Object.FindObjectOfType<SaleItemSetup>();
        Field<Button>(sale, "btnMax").onClick.Invoke();
        Field<TMPro.TMP_InputField>(sale, "inputField_Price").text = "120";
        Field<Button>(sale, "btnXacNhan").onClick.Invoke();
        var sell = s.Request<PBIntLongLong>(CMDClient.KY_GUI_SELL);
        // Value1 is KyGuiItemSetup's second argument, 5, Value2 its first, 3, and Value3 the typed
        // price, 120.
        Assert.Equal((5, 3L, 120L), (sell.Value1, sell.Value2, sell.Value3));

        // The own listings, and taking one back.
        Field<System.Collections.Generic.List<Button>>(kyGui, "listBtnHeaderTop")[1].onClick.Invoke();
        // The header at index 1 asks SHOP_KI_GUI_PLAYER for page 0.
        Assert.Equal(0, s.Request<PBInt>(CMDClient.SHOP_KI_GUI_PLAYER).Value);
        var mine = new InfoShopKiGuiPB { pageNumber = 1 };
        mine.itemKiGues.Add(new ItemKiGuiPB { Id = 52, itemType = (int)ProtoBuf.ItemType.CUONG_HOA, Number = 5, Price = 120, Name = "scroll" });
        s.Deliver(CMDClient.SHOP_KI_GUI_PLAYER, mine);
        var own = Object.FindObjectsOfType<KyGuiSaleItem>().Single();
        // The own listing's count shows as "x" followed by its Number, 5.
        Assert.Equal("x5", Field<TMPro.TextMeshProUGUI>(own, "number").text);
        GameSession.Frames();
        Field<Button>(own, "btnUnSale").onClick.Invoke();
        // btnUnSale asks through CanvasNotice's yes/no dialog, and the request goes out only on
        // yes.
        CanvasNotice.Instance.yesBtn.onClick.Invoke();
        Assert.Equal(52, s.Request<PBLong>(CMDClient.KY_GUI_LAY_LAI_RESPONSE).Value);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void TheUpgradeTabSendsTheChosenEquipmentAndShowsTheResult()
    {
        using var s = GameSession.InMap();
        var bag = new BagPB();
        bag.Equips.Add(new EquipPB { Id = 500, infoId = 1, State = (int)ItemState.TUI_DO, Level = 5 });
        bag.Equips.Add(new EquipPB { Id = 501, infoId = 2, State = (int)ItemState.TUI_DO, Level = 1 });
        s.Deliver(CMDClient.BAG, bag);
        s.Ui.ShowPopupCuongHoa();
        var popup = s.Ui.GetPopup<PopupCuongHoa>();
        Assert.True(popup.gameObject.activeInHierarchy);
        // myBag's slots carry the equipment id in _struct_InfoItemSlot.Id, and exactly one slot
        // may hold sword 500.
        var swordSlot = popup.myBag.Single(slot => slot._struct_InfoItemSlot.Id == 500);
        // With two items in the bag, the third slot must stay hidden.
        Assert.False(popup.myBag[2].gameObject.activeSelf);

        // The bag's level-5 sword opens the upgrade tab; its equipment slot takes the sword; upgrade.
        swordSlot.onBtnClick();
        GameSession.Frames();
        var tab = popup.GetTabNangCap();
        Assert.True(tab.gameObject.activeInHierarchy);
        // The tab's equipment slot is pressed after the bag slot, and the request below must then
        // name sword 500.
        Field<ItemSlotUI>(tab, "equipSlot").onBtnClick();
        Field<Button>(tab, "btnUpgrade").onClick.Invoke();
        var request = s.Request<PBLongBoolInt>(CMDClient.EQUIP_UPGRADE);
        // Value1 is the equipment id and Value3 its current level, 5. Value2 is not checked.
        Assert.Equal((500L, 5), (request.Value1, request.Value3));

        s.Deliver(CMDClient.EQUIP_UPGRADE, new UpgradeEquipResponsePB { Success = true, Equip = new EquipPB { Id = 500, infoId = 1, State = (int)ItemState.TUI_DO, Level = 6 } });
        // A successful EQUIP_UPGRADE shows NangCapSyvazaCong in the notice and must also refresh
        // the popup's bag slot to level 6.
        Assert.Equal(StringConfig.NangCapSyvazaCong, CanvasNotice.Instance.textNoticeTxt.text);
        Assert.Equal(6, popup.myBag.Single(slot => slot._struct_InfoItemSlot.Id == 500).level);

        // The answers of the other upgrades: stars (with the money left) and set gems.
        s.Deliver(CMDClient.EQUIP_UPSTAR, new EquipUpstarResponsePB { Success = true, equipId = 500, Star = 2, Ryo = 70, Diamond = 8 });
        var sword = GameManager.Instance.MyInventoryRef.GetEquipData(500);
        Assert.Equal((2, 70L, 8L), (sword.star, GameManager.Instance.MyInventoryRef.MoneyGold, GameManager.Instance.MyInventoryRef.MoneyDiamond));
        s.Deliver(CMDClient.ATTACH_DA_QUY_TO_EQUIP, new KhamDaQuyToEquipResponsePB { equipId = 500, listNgocKhams = new long[] { 31, 32 } });
        // The two gem ids are padded with zeros to five sockets, so { 31, 32 } becomes { 31, 32,
        // 0, 0, 0 }.
        Assert.Equal(new long[] { 31, 32, 0, 0, 0 }, GameManager.Instance.MyInventoryRef.GetEquipData(500).ListNgocKham);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void TheTopUpShowsTheServersVipStateAndAPurchaseIsUnpaidAndGrantsNothing()
    {
        using var s = InMapWithBag();
        // The top-up screen opens on its first tab; the VIP tab's button shows the VIP tab.
        s.Ui.ShowPopupNapTien(0);
        var quaVip = s.Ui.GetPopup<QuaVip>();
        // QuaVip is checked before its tab is pressed so the test shows that the tab button, and
        // not the opening, makes it show.
        Assert.False(quaVip.gameObject.activeInHierarchy);
        Field<System.Collections.Generic.List<Button>>(s.Ui.GetPopup<PopupNapTien>(), "btnTab")[2].onClick.Invoke();
        Assert.True(quaVip.gameObject.activeInHierarchy);
        // Showing the VIP tab must send VIP_DATA. The check waits through frames because the
        // request may go out later than the click.
        Assert.True(GameSession.RunUntil(() => s.Requests(CMDClient.VIP_DATA).Length > 0));
        s.Deliver(CMDClient.VIP_DATA, new VipDataPB { Vip = 3, currentNap = 50000, thoiVangNap = 120 });
        Assert.Equal(3, GameManager.Instance.VipMain.Vip);
        // QuaVip's currentThoiVang must take the answer's thoiVangNap, 120.
        Assert.Equal(120, Field<long>(quaVip, "currentThoiVang"));

        // Buying a pack: the recharge stand-in answers unpaid; nothing goes to the game server and
        // nothing comes into the bag.
        s.ClearRequests();
        // The bag's slot count is taken before the purchase; the same count afterwards shows
        // nothing came in.
        var bagBefore = GameManager.Instance.MyInventoryRef.ListSlot[ItemState.TUI_DO].Count;
        // The player's gold (the server's money message is the bag developer's).
        GameManager.Instance.MyInventoryRef.MoneyGold = 1000;
        s.Ui.ShowPopupChangeAtm(100, 10, PAY_MENT_TYPE.GOI_NAP, 7);
        Field<Button>(s.Ui.GetPopup<popupChangeAtm>(), "btnBuy").onClick.Invoke();
        // The notice must read the string table's nap_chua_thanh_toan entry.
        Assert.Equal(StringConfig.GetString("nap_chua_thanh_toan"), CanvasNotice.Instance.textNoticeTxt.text);
        // Position messages are left out of the check, since the player's presence in the map can
        // send them at any time.
        var moves = new[] { CMDClient.UPDATE_POSTION, CMDClient.POSITION_IDLE, CMDClient.TELE_POS };
        // The lock guards the server's Received list while it is scanned. The check fails if any
        // request other than a movement reached NetworkManager.GameServerTarget within a RunUntil
        // limit of 1.
        Assert.False(GameSession.RunUntil(() => { lock (s.Server.Received) return s.Server.Received.Any(r => r.target == NetworkManager.GameServerTarget && !moves.Contains(r.type)); }, 1));
        Assert.Equal(bagBefore, GameManager.Instance.MyInventoryRef.ListSlot[ItemState.TUI_DO].Count);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void TheDiscipleFollowsInTheMapTheBeanTreeHarvestsAndAPetIsShown()
    {
        using var s = GameSession.InMap();
        long me = GameManager.Instance.GetMyId();
        // DE_TU_DATA comes first, and then PLAYER_ACITVE_DETU spawns the disciple at cell (3, 4).
        s.Deliver(CMDClient.DE_TU_DATA, new DeTuPB { Id = 900, playerId = me, infoId = 7, Level = 5 });
        s.Deliver(CMDClient.PLAYER_ACITVE_DETU, new DeTuDataSpawnPB { Id = 900, playerId = me, infoId = 7, Level = 5, Cx = 3, Cy = 4 });
        var ueTho = GameManager.Instance.GetUeTho(900);
        Assert.Equal(me, ueTho.MotherId);
        // GetMaxHighestScoreDetu must return the one disciple known, 900.
        Assert.Equal(900, GameManager.Instance.GetMaxHighestScoreDetu().id);
        Assert.True(ueTho.Character.activeInHierarchy);
        Assert.Equal(new Vector3(3, 4, 0), ueTho.Character.transform.position);

        // Its level, experience, stars and stats as the server sends them.
        s.Deliver(CMDClient.DE_TU_LEVEL_UP, new PBIntLong { Key = 6, Value = 900 });
        s.Deliver(CMDClient.UPDATE_EXP_DE_TU, new PBLongLong { Key = 900, Value = 4321 });
        s.Deliver(CMDClient.UPDATE_STAR_DE_TU, new PBIntLong { Key = 2, Value = 900 });
        var stats = new DeTuPB { Id = 900 };
        // listChiSoes is keyed by the PlayerStats value as an int, and GetChiSo must read POWER
        // back as 1234.
        stats.listChiSoes[(int)PlayerStats.POWER] = 1234;
        s.Deliver(CMDClient.UPDATE_CHI_SO_DE_TU, stats);
        var deTu = GameManager.Instance.GetMaxHighestScoreDetu();
        Assert.Equal((6, 4321L, 2, 1234L), (deTu.level, deTu.exp, deTu.star, deTu.GetChiSo(PlayerStats.POWER)));

        // The disciple follows its master where the server moves it.
        s.Deliver(CMDClient.DETU_MOVE_TO_TARGET, new UpdatePosPB { idPlayer = 900, Cx = 7, Cy = 2 });
        // The disciple walks over frames, so the test waits up to RunUntil's limit of 3 for it to
        // stand exactly at (7, 2, 0).
        Assert.True(GameSession.RunUntil(() => ueTho.Character.transform.position == new Vector3(7, 2, 0), 3));

        // The bean tree: its state, the quick harvest asked and confirmed.
        s.Deliver(CMDClient.INFO_DAU_THAN, new DauThanPB { Lv = 3, Number = 5 });
        s.Ui.ShowPopupDauThan();
        var tree = s.Ui.GetPopupDauThan();
        Assert.True(tree.gameObject.activeInHierarchy);
        Field<Button>(tree, "btnTH_Nhanh").onClick.Invoke();
        // btnTH_Nhanh asks for the harvest state with the value 1.
        Assert.Equal(1, s.Request<PBInt>(CMDClient.DAU_THAN_HARVEST_STATE).Value);
        s.Deliver(CMDClient.DAU_THAN_HARVEST_STATE, new PBIntIntIntInt { Value1 = 5, Value2 = 4, Value3 = 20 });
        var values = Field<System.Collections.Generic.List<TMPro.TMP_Text>>(tree, "valueTH");
        // The answer's Value2 and Value3, 4 and 20, must show in valueTH[1] and valueTH[2].
        // valueTH[0] is not checked.
        Assert.Equal(("4", "20"), (values[1].text, values[2].text));
        Field<Button>(tree, "btnDongY").onClick.Invoke();
        CanvasNotice.Instance.yesBtn.onClick.Invoke();
        // The harvest goes out only after btnDongY and then the yes of the confirm dialog.
        Assert.Equal(1, s.Request<PBInt>(CMDClient.DAU_THAN_HARVEST).Value);
        s.Deliver(CMDClient.DAU_THAN_HARVEST, new PBInt { Value = 1 });
        // The server's DAU_THAN_HARVEST answer must close the tree's popup.
        Assert.False(tree.gameObject.activeSelf);
        // Opened again, its confirm button can be pressed again.
        s.Ui.ShowPopupDauThan();
        // After the harvest closed the popup, the reopened popup must offer btnDongY as
        // interactable again.
        Assert.True(Field<Button>(s.Ui.GetPopupDauThan(), "btnDongY").interactable);
        s.Ui.GetPopupDauThan().Close();

        // The menu's disciple button opens the disciple hub, whose shop button leads to the shop.
        s.Ui.ShowPopupMenu();
        s.Ui.GetPopup<PopupMenu>().btnDeTu.onClick.Invoke();
        var hub = s.Ui.GetPopup<UeThoPopup>();
        Assert.True(hub.gameObject.activeInHierarchy);
        Field<Button>(hub, "btnCuaHang").onClick.Invoke();
        // GetPopup is checked for null because the shop popup may not exist until the hub's button
        // has led to it.
        Assert.True(GameSession.RunUntil(() => s.Ui.GetPopup<PopupShop>() != null && s.Ui.GetPopup<PopupShop>().gameObject.activeInHierarchy, 3));
        // Leading to the shop must also close the hub.
        Assert.False(hub.gameObject.activeSelf);

        // The player takes out a pet: it shows, following the player.
        s.Deliver(CMDClient.USE_PET, new PBIntLong { Key = (int)Enum_SkinPet.Pet_2, Value = me });
        Assert.Equal((int)Enum_SkinPet.Pet_2, GameManager.Instance.MyPlayerRef.GetMyProperties().PetId);
        var pet = Object.FindObjectOfType<PetVisual>();
        // The pet object is named "SparrowPet_" followed by the skin's enum name, and it must
        // follow the player's transform through its _master field.
        Assert.Equal("SparrowPet_" + Enum_SkinPet.Pet_2, pet.name);
        Assert.Same(GameManager.Instance.MyPlayerRef.GetTransform(), Field<Transform>(pet, "_master"));
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void AConsignmentWithAnEmptyPriceIsRefusedAndNothingIsSent()
    {
        using var s = InMapWithBag();
        s.Ui.ShowPopupKyGui();
        s.Ui.GetPopup<PopupKyGui>().KyGuiItemSetup(11, 5, "scroll");
        GameSession.Frames();
        var sale = Object.FindObjectOfType<SaleItemSetup>();
        // The confirm is pressed with no price typed.
        Field<Button>(sale, "btnXacNhan").onClick.Invoke();
        Assert.Equal(StringConfig.GetString("ky_gui_price_empty"), CanvasNotice.Instance.textNoticeTxt.text);
        // A refused sale leaves the setup popup open.
        Assert.True(sale.gameObject.activeSelf);
        // No Exceptions check follows here; the test only requires that no KY_GUI_SELL went out
        // within a limit of 1.
        Assert.False(GameSession.RunUntil(() => s.Requests(CMDClient.KY_GUI_SELL).Length > 0, 1));
    }

    [Fact]
    public void TheGemMergeTabSendsTheChosenGemsAndItsAnswerPutsTheMergedGemInTheBag()
    {
        using var s = GameSession.InMap();
        var bag = new BagPB();
        // The item table's two gems.
        bag.Equips.Add(new EquipPB { Id = 601, infoId = 4, State = (int)ItemState.TUI_DO });
        bag.Equips.Add(new EquipPB { Id = 602, infoId = 5, State = (int)ItemState.TUI_DO });
        s.Deliver(CMDClient.BAG, bag);
        s.Ui.ShowPopupCuongHoa();
        var popup = s.Ui.GetPopup<PopupCuongHoa>();
        // btnTab is indexed by the TypeCuongHoa value minus one, as in the other tab tests.
        Field<System.Collections.Generic.List<Button>>(popup, "btnTab")[(int)TypeCuongHoa.GHEP_NGOC - 1].onClick.Invoke();
        var tab = popup.GetTabGhepNgoc();
        Assert.True(tab.gameObject.activeInHierarchy);

        // The first gem tapped is the one merged; the second goes with it to the server.
        popup.myBag[0].onBtnClick();
        // The first bag slot tapped becomes the tab's equipment slot, 601.
        Assert.Equal(601, tab.GetEquipSlotId());
        popup.myBag[1].onBtnClick();
        // The second tap sends GHEP_NGOC at once, with both ids in tap order.
        Assert.Equal(new long[] { 601, 602 }, s.Request<ListLongPB>(CMDClient.GHEP_NGOC).Lists);

        // The merged gem is the table's third.
        s.Deliver(CMDClient.MERGE_WAPONE, new EquipPB { Id = 700, infoId = 6, State = (int)ItemState.TUI_DO });
        Assert.Equal(StringConfig.NangCapSyvazaCong, CanvasNotice.Instance.textNoticeTxt.text);
        Assert.Equal(6, GameManager.Instance.MyInventoryRef.GetEquipData(700).ItemInfo.id);
        // After the merge answer, the tab's slot id falls back to -1, where the recycle tab's
        // falls back to 0.
        Assert.Equal(-1, tab.GetEquipSlotId());

        // A gem taken out of an equipment: the gems left.
        s.Deliver(CMDClient.REMOVE_DA_QUY_FROM_EQUIP, new KhamDaQuyToEquipResponsePB { equipId = 700, listNgocKhams = new long[] { 0, 6 } });
        // The removal answer carries the sockets as they are now, padded to five: { 0, 6 } becomes
        // { 0, 6, 0, 0, 0 }.
        Assert.Equal(new long[] { 0, 6, 0, 0, 0 }, GameManager.Instance.MyInventoryRef.GetEquipData(700).ListNgocKham);

        // The answer of another tab's upgrade: the equipment as it is now, and the result shown.
        s.Deliver(CMDClient.OTHER_UPGRADE, new UpgradeEquipResponsePB { Success = false, Equip = new EquipPB { Id = 700, infoId = 6, State = (int)ItemState.TUI_DO, Level = 5 } });
        // A failed OTHER_UPGRADE still writes the answer's equipment, level 5, into the inventory,
        // and it shows NangCapThatBai.
        Assert.Equal(5, GameManager.Instance.MyInventoryRef.GetEquipData(700).level);
        Assert.Equal(StringConfig.NangCapThatBai, CanvasNotice.Instance.textNoticeTxt.text);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void TheStarTabRefusesAnUpgradeWithoutEquipmentThenSendsTheChosenOneAndShowsItsNewStars()
    {
        using var s = GameSession.InMap();
        var bag = new BagPB();
        bag.Equips.Add(new EquipPB { Id = 500, infoId = 1, State = (int)ItemState.TUI_DO, Star = 1 });
        s.Deliver(CMDClient.BAG, bag);
        s.Ui.ShowPopupCuongHoa();
        var popup = s.Ui.GetPopup<PopupCuongHoa>();
        Field<System.Collections.Generic.List<Button>>(popup, "btnTab")[(int)TypeCuongHoa.Duc_Lo - 1].onClick.Invoke();
        var tab = popup.GetTabDucLo();
        Assert.True(tab.gameObject.activeInHierarchy);
        var upgrade = Field<Button>(tab, "btnUpgrade");

        // Nothing chosen: refused, nothing sent.
        upgrade.onClick.Invoke();
        // The refusal's notice text is compared with the literal string as it appears.
        Assert.Equal("*Chưa chọn vật phẩm", CanvasNotice.Instance.textNoticeTxt.text);
        Assert.False(GameSession.RunUntil(() => s.Requests(CMDClient.EQUIP_UPSTAR).Length > 0, 1));

        // The bag's sword goes in with its stars and the star table's row for them; the upgrade goes out; the answer's stars show.
        popup.myBag[0].onBtnClick();
        var title = Field<TMPro.TextMeshProUGUI>(tab, "EquipLevelTitle");
        // The title shows the star count with a plus sign: Star 1 gives "+1".
        Assert.Equal("+1", title.text);
        // The star table's row for one star must give a rate of 60% and a ryo cost of 200.
        Assert.Equal(("60%", "200"), (Field<TMPro.TextMeshProUGUI>(tab, "rate").text, Field<TMPro.TextMeshProUGUI>(tab, "ryoReq").text));
        upgrade.onClick.Invoke();
        var request = s.Request<PBLongBool>(CMDClient.EQUIP_UPSTAR);
        // Value1 is the equipment id and Value2 is false as sent.
        Assert.Equal((500L, false), (request.Value1, request.Value2));
        s.Deliver(CMDClient.EQUIP_UPSTAR, new EquipUpstarResponsePB { Success = true, equipId = 500, Star = 2, Ryo = 70, Diamond = 8 });
        // The title updates from the answer's Star, 2, and not from the request.
        Assert.Equal("+2", title.text);
        Assert.Equal(StringConfig.NangCapSyvazaCong, CanvasNotice.Instance.textNoticeTxt.text);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void TheRecycleTabSendsTheChosenEquipmentAndEmptiesOnItsAnswer()
    {
        using var s = GameSession.InMap();
        var bag = new BagPB();
        bag.Equips.Add(new EquipPB { Id = 500, infoId = 1, Type = (int)TypeEquip.VU_KHI, State = (int)ItemState.TUI_DO });
        s.Deliver(CMDClient.BAG, bag);
        s.Ui.ShowPopupCuongHoa();
        var popup = s.Ui.GetPopup<PopupCuongHoa>();
        Field<System.Collections.Generic.List<Button>>(popup, "btnTab")[(int)TypeCuongHoa.TAI_CHE - 1].onClick.Invoke();
        var tab = popup.GetTabTaiChe();
        Assert.True(tab.gameObject.activeInHierarchy);

        popup.myBag[0].onBtnClick();
        // The tapped bag slot fills the recycle tab's equipment slot with sword 500.
        Assert.Equal(500, tab.GetEquipSlot()._struct_InfoItemSlot.Id);
        Field<Button>(tab, "btnTaiChe").onClick.Invoke();
        Assert.Equal(500, s.Request<PBLong>(CMDClient.TAI_CHE).Value);
        s.Deliver(CMDClient.TAI_CHE_SUCCESS, new PBLong { Value = 500 });
        // TAI_CHE_SUCCESS empties the slot, so both its id and its IdItem read 0.
        Assert.Equal((0L, 0L), (tab.GetEquipSlotId(), tab.GetEquipSlot().IdItem));
        Assert.Equal(StringConfig.NangCapSyvazaCong, CanvasNotice.Instance.textNoticeTxt.text);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void TheFirstTopUpGiftsShowTheServersFirstTopUpStateAndClose()
    {
        using var s = InMapWithBag();
        s.Ui.ShowPopupQuaTanThu();
        var popup = s.Ui.GetPopup<PopupQuaTanThu>();
        Assert.True(popup.gameObject.activeInHierarchy);
        var state = new VipDataPB { thoiVangNap = 300, listNapLanDauNhans = new[] { 1 } };
        s.Deliver(CMDClient.NAP_DAU, state);
        // NAP_DAU fills the popup's currentThoiVang from thoiVangNap and listDaNhan from
        // listNapLanDauNhans.
        Assert.Equal(300, Field<long>(popup, "currentThoiVang"));
        Assert.Equal(new[] { 1 }, Field<System.Collections.Generic.List<int>>(popup, "listDaNhan"));
        Field<Button>(popup, "btnClose").onClick.Invoke();
        Assert.False(popup.gameObject.activeSelf);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void TheCollectionTabAsksForTheBookAndShowsTheServersItems()
    {
        using var s = InMapWithBag();
        // The mini chat already has a row.
        s.Deliver(CMDClient.CHAT, new ChatPB { playerId = 99, nameChat = "Other", Content = "Hello", Type = (int)TypeChatSend.World });
        s.Ui.ShowPopupMenu();
        s.Ui.GetComponentInChildren<PopupMenu>().btnNhanVat.onClick.Invoke();
        var tab = s.Ui.GetComponentInChildren<PopupCharacter>().GetTabNhanVat();
        s.ClearRequests();
        // Its collection header (the fifth).
        tab.transform.Find("Header4").GetComponent<Button>().onClick.Invoke();
        // Three frames pass before COLLECTION_BOOK is read, and it must ask for page 0.
        GameSession.Frames(3);
        Assert.Equal(0, s.Request<PBInt>(CMDClient.COLLECTION_BOOK).Value);

        // The book's answer: one item of the table (its gem) and one id it lacks (shown empty), the last first.
        var answer = new PBListInt { Lists = new[] { 9999, 4 } };
        s.Deliver(CMDClient.COLLECTION_BOOK, answer);
        // The first cell view holds the row. The answer [9999, 4] shows 4 first, and the id with
        // no row in the item table shows as -1.
        var items = ((CellViewSoSuuTam)tab.GetSoSuuTam().scroller.GetCellViewAtDataIndex(0)).rowCellViews;
        Assert.Equal(4, items[0].idInfoItem);
        Assert.Equal(-1, items[1].idInfoItem);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void TheDiscipleTabShowsTheServersDisciple()
    {
        using var s = InMapWithBag();
        long me = GameManager.Instance.GetMyId();
        var table = new ListSkillDataPB();
        table.listSkills.Add(new SkillInfoPB { idSkill = 41, Name = "Hoa Cau", Level = 1 });
        s.Deliver(CMDClient.DATA_SKILL_INFO, table);
        // The character screen was never opened; the hub opened before a disciple comes out lends no disciple tab.
        s.Ui.ShowPopupMenu();
        s.Ui.GetPopup<PopupMenu>().btnDeTu.onClick.Invoke();
        GameSession.Frames(2);
        // Before any disciple is spawned, opening the hub must leave GetTabUeTho null.
        Assert.Null(s.Ui.GetPopUpCharacter().GetTabUeTho());
        s.Ui.GetPopup<UeThoPopup>().Close();
        // The hub is closed and forty frames run before the disciple spawns.
        GameSession.Frames(40);
        // The disciple (the item and model tables' row 7) comes out, then the server sends its data.
        s.Deliver(CMDClient.PLAYER_ACITVE_DETU, new DeTuDataSpawnPB { Id = 900, playerId = me, infoId = 7, Level = 3, Star = 2 });
        // pointDamage 3, MAX_HP 1500 and the skill list { 41, -1 } are what the info and skill
        // headers are checked against below.
        var deTuPb = new DeTuPB { Id = 900, playerId = me, infoId = 7, Level = 3, Star = 2, pointDamage = 3, listSkillActives = new[] { 41, -1 } };
        deTuPb.listChiSoes[(int)PlayerStats.MAX_HP] = 1500;
        s.Deliver(CMDClient.DE_TU_DATA, deTuPb);
        // The item table's sword in the bag.
        var update = new UpdateEquipPB();
        update.Equips.Add(new EquipPB { Id = 75, infoId = 1, Type = (int)TypeEquip.VU_KHI, State = (int)ItemState.TUI_DO });
        // UPDATE_EQUIP adds sword 75 to the bag after the disciple's data has arrived.
        s.Deliver(CMDClient.UPDATE_EQUIP, update);
        // Now the menu's disciple button opens the hub with the disciple tab, on its bag page.
        s.Ui.ShowPopupMenu();
        s.Ui.GetPopup<PopupMenu>().btnDeTu.onClick.Invoke();
        GameSession.Frames(2);
        var tab = s.Ui.GetPopUpCharacter().GetTabUeTho();
        Assert.True(tab.gameObject.activeInHierarchy);
        // The name "Tieu Long" and the level text "Lv.3" come from the disciple's info id 7 and
        // its Level 3.
        Assert.Equal("Tieu Long", Field<TMPro.TextMeshProUGUI>(tab, "txtName").text);
        Assert.Equal("Lv.3", Field<TMPro.TextMeshProUGUI>(tab, "txtLevel").text);
        var bag = Field<UiHanhTrang>(tab, "uiHanhTrang");
        Assert.True(bag.gameObject.activeInHierarchy);
        // Single requires the disciple tab's bag page to show exactly one active slot.
        var sword = bag.ListItemSlot.Single(x => x.gameObject.activeSelf);
        Assert.Equal(75, sword.IdItem);
        // Its tap shows the sword's info.
        sword.thisBtn.onClick.Invoke();
        // The search includes inactive objects, so the info popup is found whether it is shown or
        // not, and activeSelf is then checked.
        var popup = s.Ui.GetComponentInChildren<PopupShowInfoItem>(true);
        Assert.True(popup.gameObject.activeSelf);
        Assert.Equal("Kiem sat", popup.transform.Find("nameItem").GetComponent<TMPro.TextMeshProUGUI>().text);
        Assert.Empty(s.Exceptions);

        // Its info header: the disciple's points and stats as the server sent them.
        Field<System.Collections.Generic.List<Button>>(tab, "listBtnHeader")[1].onClick.Invoke();
        var info = tab.GetUiThongTin();
        Assert.True(info.gameObject.activeInHierarchy);
        // txtPointSucManh shows pointDamage, 3, and txtValueHp shows the MAX_HP stat, 1500.
        Assert.Equal(("3", "1500"), (Field<TMPro.TextMeshProUGUI>(info, "txtPointSucManh").text, Field<TMPro.TextMeshProUGUI>(info, "txtValueHp").text));

        // Its skill header: the disciple's one skill by the skill table's row; its empty slot is hidden.
        Field<System.Collections.Generic.List<Button>>(tab, "listBtnHeader")[2].onClick.Invoke();
        var skills = Field<System.Collections.Generic.List<ItemIconNhanThuatDeTuUI>>(tab.GetUiNhanThuat(), "itemIconNhanThuatUis");
        // Skill 41 is named through the DATA_SKILL_INFO table delivered at the start.
        Assert.Equal("Hoa Cau", Field<TMPro.TextMeshProUGUI>(skills[0], "nameSkill").text);
        // The -1 entry of listSkillActives must hide its slot.
        Assert.False(skills[1].gameObject.activeSelf);
        Assert.Empty(s.Exceptions);
    }

    [Fact]
    public void TheBeanTreeUpgradeShowsItsRateRefusesWithoutTheGoldAndSendsTheChosenBoosts()
    {
        using var s = InMapWithBag();
        // The tree at level 3: its row of the level table.
        s.Deliver(CMDClient.INFO_DAU_THAN, new DauThanPB { Lv = 3, Number = 5 });
        s.Ui.ShowPopupDauThan();
        Field<Button>(s.Ui.GetPopupDauThan(), "btnNCCay").onClick.Invoke();
        var upgrade = s.Ui.GetPopupNangCapDauThan();
        Assert.True(upgrade.gameObject.activeInHierarchy);
        var rate = Field<TMPro.TextMeshProUGUI>(upgrade, "rateNangBac");
        // A tree at Lv 3 starts the upgrade at a rate of 40%.
        Assert.Equal("40%", rate.text);

        // Without the gold of its row the upgrade is refused.
        Field<Button>(upgrade, "btnNangBac").onClick.Invoke();
        // The press without gold must send no DAU_THAN_UPGRADE within a limit of 1.
        Assert.False(GameSession.RunUntil(() => s.Requests(CMDClient.DAU_THAN_UPGRADE).Length > 0, 1));

        // The player's gold (the server's money message is the bag developer's); the upgrade again
        // with the silver boost, which adds 30 to the rate.
        GameManager.Instance.MyInventoryRef.MoneyGold = 10;
        s.Ui.ShowPopupDauThan();
        Field<Button>(s.Ui.GetPopupDauThan(), "btnNCCay").onClick.Invoke();
        Field<Button>(upgrade, "btnBacNangBac").onClick.Invoke();
        // The silver boost adds 30: 40% + 30 = 70%.
        Assert.Equal("70%", rate.text);
        Field<Button>(upgrade, "btnNangBac").onClick.Invoke();
        var request = s.Request<PBIntIntIntInt>(CMDClient.DAU_THAN_UPGRADE);
        // Value1 1 marks the silver boost, and the other two values stay 0. The popup must close
        // once the request is sent.
        Assert.Equal((1, 0, 0), (request.Value1, request.Value2, request.Value3));
        Assert.False(upgrade.gameObject.activeSelf);
        Assert.Empty(s.Exceptions);
    }
}
