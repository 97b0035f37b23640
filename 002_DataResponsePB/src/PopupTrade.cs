/*
 * Runs a two-player trade popup that shows both sides' offered items and gold from server player
 * data, and sends this player's actions to the game server through GameManager.Action_Trade or
 * NetworkManager.SendOut. Those actions are moving items between bag and trade slots, offering
 * gold, locking, accepting and cancelling. Init must run first to wire the buttons, then
 * Show(PlayerProperties[]) fills both sides through SetupPlayertrade. While canAcceptTrade is set,
 * FixedUpdate counts down to timeTradevalue, reveals the accept button at zero and starts a
 * coroutine that sends END_TIME_TRADE five seconds later. HuyTrade and Dispose stop that
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PopupTrade : PopupBase
{
    /// <summary>
    /// Prefab cloned by UpdateListInBag and by the animation in PutInTradeToBag.
    /// </summary>
    [SerializeField] private GameObject itemslotPrefabs;
    [SerializeField] private Button btnClose;
    [SerializeField] private Button btnLockTrade;
    [SerializeField] private Button btnAccecpTrade;
    [SerializeField] private Button btnsendVang;
    [SerializeField] private Button btnActiveTrade;
    [SerializeField] private Button btnActiveHanhTrang;

    /// <summary>
    /// In these header lists index 0 is this player's side and index 1 the other player's, as
    /// UpdateList, OnClick_LockTrade and TargetLock use them.
    /// </summary>
    [SerializeField] private List<Image> avatars;
    [SerializeField] private List<TextMeshProUGUI> names;
    [SerializeField] private List<TextMeshProUGUI> Levels;
    [SerializeField] private List<TextMeshProUGUI> Vangs;
    [SerializeField] private List<GameObject> lockIcons;

    /// <summary>
    /// This player's offered slots, written by UpdateList and read back by ListEquipTradeId and
    /// ListItemTradeId when locking.
    /// </summary>
    [SerializeField] private List<ItemSlotUI> myInv;
    /// <summary>
    /// The other player's offered slots, filled in watch-only state.
    /// </summary>
    [SerializeField] private List<ItemSlotUI> targetInv;
    /// <summary>
    /// Equipment slots of the bag tab, indexed head, breast, leg, weapon, boot to match the order
    /// in UpdateListInBag and slotIndex in PutInTradeToBag.
    /// </summary>
    [SerializeField] private List<ItemSlotUI> myBag;

    [SerializeField] private TextMeshProUGUI timeTrade;
    [SerializeField] private TMP_InputField inputVang;

    [SerializeField] private Transform TabTrade;
    [SerializeField] private Transform TabHanhTrang;
    [SerializeField] private Transform contentBag;

    /// <summary>
    /// Holds the last parsed gold amount; a failed parse in SendVang leaves it at 0.
    /// </summary>
    [SerializeField] private long VangsValue;

    /// <summary>
    /// Deadline in real seconds since startup, compared in FixedUpdate with
    /// Time.realtimeSinceStartup.
    /// </summary>
    public float timeTradevalue;
    
    private long myId;
    private long targetId;
    private Coroutine waitAcceptCoroutine; // Biến lưu coroutine đếm giờ
    /// <summary>
    /// Gates the countdown in FixedUpdate; StartAfter5s clears it.
    /// </summary>
    private bool canAcceptTrade;

    /// <summary>
    /// Only hides the popup; stopping the coroutine and removing subscriptions happen in Dispose.
    /// </summary>
    public override void Close()
    {
        this.gameObject.SetActive(false);
    }

    public override void Dispose()
    {
        // Stopping the pending coroutine keeps END_TIME_TRADE from being sent after the popup is
        // disposed.
        if (waitAcceptCoroutine != null)
        {
            StopCoroutine(waitAcceptCoroutine);
            waitAcceptCoroutine = null;
        }

        // Remove listeners
        uiManager.RemoveSub_ActionTrade(ActionTrade);
        GameManager.Instance.RemoveSub_PlayerAcceptTrade(SetupPlayertrade);
        
        base.Dispose();
    }

    public override void Show()
    {
        base.Show();
    }

    public void Show(PlayerProperties[] playerProperties)
    {
        Show();
        SetupPlayertrade(playerProperties);
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);

        // Clearing listeners before adding keeps repeated Init calls from stacking handlers, so
        // one click sends one request.
        btnClose.onClick.RemoveAllListeners();
        btnClose.onClick.AddListener(() =>
        {
            int Step = 1;
            long[] idme = new[] { myId };
            long[] idtarget = new long[1] { targetId };
            int[] QuantityTrade = new int[1] { 1 };
            long[] VangTrade = new long[0];
            Debug.LogError("Action_Trade");
            
            // Cancel is sent as a bare command with no payload.
            NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.CANCEL_TRADE);
        });

        btnLockTrade.onClick.RemoveAllListeners();
        btnLockTrade.onClick.AddListener(OnClick_LockTrade);

        btnAccecpTrade.onClick.RemoveAllListeners();
        btnAccecpTrade.onClick.AddListener(OnClick_AcceptTrade);
        
        btnActiveTrade.onClick.RemoveAllListeners();
        btnActiveTrade.onClick.AddListener(Onclick_Trade);

        btnActiveHanhTrang.onClick.RemoveAllListeners();
        btnActiveHanhTrang.onClick.AddListener(OpenTabHanhTrang);

        btnsendVang.onClick.RemoveAllListeners();
        // The input text is read at click time, not at Init.
        btnsendVang.onClick.AddListener(() => SendVang(inputVang.text));
    }

    /// <summary>
    /// The countdown text is recomputed every fixed step from the deadline, so it does not drift
    /// with the step rate.
    /// </summary>
    private void FixedUpdate()
    {
        if (canAcceptTrade)
        {
            // Example: a remaining 125.7 seconds gives minutes 2 and seconds floor(5.7) = 5, shown
            // as "02:05".
            float t = timeTradevalue - Time.realtimeSinceStartup;
            if (t <= 0)
            {
                t = 0;
                btnAccecpTrade.gameObject.SetActive(true);
                // StartCoroutine runs StartAfter5s up to its first yield at once, which clears
                // canAcceptTrade, so this branch starts only one coroutine and the countdown
                // stops.
                waitAcceptCoroutine = StartCoroutine(StartAfter5s());
            }

            int minutes = Mathf.FloorToInt(t / 60F);
            int seconds = Mathf.FloorToInt(t - minutes * 60);
            timeTrade.text = minutes.ToString("00") + ":" + seconds.ToString("00");
        }
    }

    IEnumerator StartAfter5s()
    {
        canAcceptTrade = false;
        // Real-time wait, so the five seconds are not stretched or paused by Time.timeScale.
        yield return new WaitForSecondsRealtime(5);
        NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.END_TIME_TRADE);
    }
    
    // Chức năng gửi yêu cầu Vàng
    public void SendVang(string txt)
    {
        // TryParse writes 0 into VangsValue when it fails, for text such as "12a" or a number
        // beyond the long range, and then nothing is sent.
        if (!long.TryParse(txt, out VangsValue))
        {
            return;
        }
        // Step 6 puts gold in.
        GameManager.Instance.Action_Trade(6, new[] { myId }, new[] { targetId }, new int[0], new[] { VangsValue });
    }
    
    //Danh sách mã vàng | item
    public List<long> ListEquipTradeId()
    {
        // Slots holding equipment data count as equipment, and their slot Ids are returned.
        return myInv.Where(x => x._struct_InfoItemSlot.EquipData != null).Select(x => x._struct_InfoItemSlot.Id).ToList();
    }
    
    public Dictionary<int, long> ListItemTradeId()
    {
        // Slots with item info but no equipment data map item id to count; ToDictionary throws if
        // two such slots share an item id.
        return myInv.Where(x => x._struct_InfoItemSlot.EquipData == null && x._struct_InfoItemSlot.ItemInfo != null).ToDictionary(x => x._struct_InfoItemSlot.ItemInfo.id, x => x._struct_InfoItemSlot.Value);
    }
    /// <summary>
    /// SetupDataAvatar runs first because myId must be current before each PlayerID is compared;
    /// any entry not matching myId is treated as the other side, and the last one sets targetId.
    /// </summary>
    public void SetupPlayertrade(PlayerProperties[] playerProperties)
    {
        SetupDataAvatar();
        List<Struct_InfoItemSlot> mybag = new List<Struct_InfoItemSlot>();
        List<Struct_InfoItemSlot> targetbag = new List<Struct_InfoItemSlot>();
        long[] vangs = new long[2] { 0, 0 };
        foreach (var item in playerProperties)
        {
            if (item.PlayerID == myId)
            {
                if (item.Inventory != null)
                {
                    foreach (var KDy in item.Inventory)
                    {
                        // The lookup uses the key just enumerated, so it yields that entry's own
                        // count; zero or negative counts are skipped.
                        long val = item.Inventory.TryGetValue(KDy.Key, out var temp) ? temp : 0;
                        if (val <= 0) continue;
                        mybag.Add(new Struct_InfoItemSlot()
                        {
                            ItemInfo = ItemManager.GetItemInfo((int)KDy.Key),
                            Value = val,
                            itemState = ItemState.TRADE_SLOT
                        });
                    }
                }

                // Silver is what the gold label of this side displays.
                vangs[0] = item.Silver;
            }
            else {
                if (item.Inventory != null)
                {
                    foreach (var KDy in item.Inventory)
                    {
                        long val = item.Inventory.TryGetValue(KDy.Key, out var temp) ? temp : 0;
                        if (val <= 0) continue;
                        targetbag.Add(new Struct_InfoItemSlot()
                        {
                            ItemInfo = ItemManager.GetItemInfo((int)KDy.Key),
                            Value = val,
                            itemState = ItemState.JUST_Watch
                        });
                    }
                }

                vangs[1] = item.Silver;
                targetId = item.PlayerID;
            }
        }
        // Both lock icons are reset to unlocked whenever the sides are rebuilt.
        UpdateList(mybag, targetbag, vangs, new bool[2] { false, false});
    }
    /// <summary>
    /// Unsubscribed from uiManager in Dispose; only step 2 is handled, by switching to the bag tab.
    /// </summary>
    public void ActionTrade(int Step)
    {
        if (Step == 2)
        {
            OpenTabHanhTrang();
        }
    }
    /// <summary>
    /// The bag and trade tabs are shown one at a time.
    /// </summary>
    public void OpenTabHanhTrang() {
        TabHanhTrang.gameObject.SetActive(true);
        TabTrade.gameObject.SetActive(false);
    }

    public void OpenTabTrade() {
        TabHanhTrang.gameObject.SetActive(false);
        TabTrade.gameObject.SetActive(true);
    }

    /// <summary>
    /// Each click sends the current equipment ids and item counts with CONFIRM_TRADE, then flips
    /// the local lock icon; the click sound plays only when going from unlocked to locked.
    /// </summary>
    public void OnClick_LockTrade()
    {
        Debug.Log("OnClick_LockTrade");
        int Step = 1;
        var lockTrade = new DataResponsePB.LockTradeDataPB { listEquips = ListEquipTradeId()?.ToArray() };
        foreach (var vp in ListItemTradeId() ?? new Dictionary<int, long>()) lockTrade.mapVatPhams[vp.Key] = vp.Value;
        NetworkManager.Instance.SendOut(lockTrade, NetworkManager.GameServerTarget, CMDClient.CONFIRM_TRADE);
        if (!lockIcons[0].activeSelf) AudioManager.Instance.PlayClickUI();

        lockIcons[0].SetActive(!lockIcons[0].activeSelf);
    }

    public void Onclick_Trade() {
        OpenTabTrade();
    }

    /// <summary>
    /// Step 7 accepts; hiding the accept, lock and gold buttons stops further changes, while close
    /// stays visible to cancel.
    /// </summary>
    public void OnClick_AcceptTrade()
    {
        btnAccecpTrade.gameObject.SetActive(false);
        int Step = 7;
        GameManager.Instance.Action_Trade(Step, new[] { myId }, new[] { targetId }, new[] { 1 }, new long[0]);
        AudioManager.Instance.PlayClickUI();
        btnLockTrade.gameObject.SetActive(false);
        btnsendVang.gameObject.SetActive(false);
        btnClose.gameObject.SetActive(true);
    }

    /// <summary>
    /// Flips the other player's lock icon locally.
    /// </summary>
    public void TargetLock()
    {
        AudioManager.Instance.PlayClickUI();
        lockIcons[1].SetActive(!lockIcons[1].activeSelf);
    }

    /// <summary>
    /// Stops a pending END_TIME_TRADE without closing the popup.
    /// </summary>
    public void HuyTrade()
    {
        if (waitAcceptCoroutine != null)
        {
            StopCoroutine(waitAcceptCoroutine);
            waitAcceptCoroutine = null; // SET LẠI NULL
        }
    }

    public void UpdateList(List<Struct_InfoItemSlot> me, List<Struct_InfoItemSlot> target, long[] Vang, bool[] Pllock) {

        // --- My Bag (content2) ---
        var info = me.Concat(target).Select(t => t.ItemInfo).ToArray();
        // Slots are filled by position, so myInv and targetInv must have at least as many entries
        // as the offered lists; slots past the list count are emptied.
        int fixedCount = me.Count;
        for (int i = 0; i < fixedCount; i++) {
            var item = myInv[i];
            // Lookups go by IdInfo with FirstOrDefault, so when two entries share an IdInfo both
            // slots show the first entry's count.
            var infoitem = info.FirstOrDefault(y => y.id == me[i].IdInfo);

            var data = me.FirstOrDefault(x => x.IdInfo == me[i].IdInfo);
            
            var slotInfo = new Struct_InfoItemSlot { ItemInfo = infoitem };
            slotInfo.itemState = ItemState.TRADE_SLOT;
            
            // Counts are floored at 1 for display: a value of 0 shows 1, a value of 5 stays 5.
            slotInfo.Value = data.Value > 1 ? data.Value : 1;

            item.InitShowSmallInfo(infoitem.id, slotInfo.Value, slotInfo.itemState);
            
            item._struct_InfoItemSlot = slotInfo;

        }
        // Slots past the offered list are reset to an empty struct.
        for (int i = fixedCount; i < myInv.Count; i++) myInv[i].Init(new Struct_InfoItemSlot(), ItemState.TRADE_SLOT);
        fixedCount = target.Count;
        for (int i = 0; i < fixedCount; i++) {
            var item = targetInv[i];
            var infoitem = info.FirstOrDefault(y => y.id == target[i].IdInfo);

            var data = target.FirstOrDefault(x => x.IdInfo == target[i].IdInfo);
            
            var slotInfo = new Struct_InfoItemSlot { ItemInfo = infoitem };
            slotInfo.itemState = ItemState.JUST_Watch;
           
            slotInfo.Value = data.Value > 1 ? data.Value : 1;

            item.InitShowSmallInfo(infoitem.id, slotInfo.Value, slotInfo.itemState);
            
            item._struct_InfoItemSlot = slotInfo;

        }
        for (int i = fixedCount; i < targetInv.Count; i++) targetInv[i].Init(new Struct_InfoItemSlot(), ItemState.JUST_Watch);

        // Vang and Pllock must each hold two entries, this player's first.
        Vangs[0].text = Utils.FormatNumber(Vang[0]);
        Vangs[1].text = Utils.FormatNumber(Vang[1]);

        lockIcons[0].SetActive(Pllock[0]);
        lockIcons[1].SetActive(Pllock[1]);
    }
    
    /// <summary>
    /// For each of the five equipment states the first key of its inner dictionary is used as a
    /// child index of contentBag; every state must be present and non-empty or the indexer or array
    /// access throws.
    /// </summary>
    public void UpdateListInBag(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data) 
    {
        var slots = new[]
        {
            contentBag.GetChild((int)Data[ItemState.AT_Head].Keys.ToArray()[0]).GetComponent<ItemSlotUI>(),
            contentBag.GetChild((int)Data[ItemState.AT_Breast].Keys.ToArray()[0]).GetComponent<ItemSlotUI>(),
            contentBag.GetChild((int)Data[ItemState.AT_Leg].Keys.ToArray()[0]).GetComponent<ItemSlotUI>(),
            contentBag.GetChild((int)Data[ItemState.AT_Weapon].Keys.ToArray()[0]).GetComponent<ItemSlotUI>(),
            contentBag.GetChild((int)Data[ItemState.AT_Boot].Keys.ToArray()[0]).GetComponent<ItemSlotUI>(),
        };

        // Each bag slot gets a non-clickable clone of the prefab under the bag tab, copied to the
        // slot's local position, rotation and scale.
        foreach (var slot in myBag)
        {
            var rec = (RectTransform)slot.transform;
            var newItem = (RectTransform)Instantiate(itemslotPrefabs).transform;

            newItem.GetComponent<Image>().raycastTarget = false;
            newItem.name = rec.gameObject.name;
            newItem.SetParent((RectTransform)TabHanhTrang);

            newItem.SetLocalPositionAndRotation(rec.localPosition, rec.localRotation);
            newItem.localScale = rec.localScale;
            newItem.gameObject.SetActive(true);
        }

        // myBag needs at least five entries, one for each equipment state above.
        for (int i = 0; i < slots.Length; i++)
        {
            if (myBag[i]?.IconItem != null && slots[i].IconItem != null)
            {
                myBag[i].IconItem.sprite = slots[i].IconItem.sprite;
                myBag[i].Number.text = slots[i].Number.text;
                // A count that parses to 0 makes the icon fully transparent, for example "0"; any
                // other count, such as "3", makes it opaque white.
                myBag[i].IconItem.color = Utilities.ParseInt(myBag[i].Number.text) == 0 ? new Color(255f / 255f, 255 / 255f, 255 / 255f, 0) : new Color(255f / 255f, 255 / 255f, 255 / 255f, 255 / 255f);
            }
        }
    }

    /// <summary>
    /// Routes a move to PutInTradeToBag or PutInBagToTrade by direction.
    /// </summary>
    public void ActionItemInTrade(bool toBag, long id, long value) 
    {
        // Dịch chuyển đồ giữa túi hoặc trade screen
        if (toBag) PutInTradeToBag(id, value);
        else PutInBagToTrade(id, value);
    }

    public void PutInBagToTrade(long id, long value) 
    {
        int[] idC = new int[] { (int)id };
        // Step 4 moves the item into the trade; the id is cast to int for the request.
        GameManager.Instance.Action_Trade(4, new[] { myId }, new[] { targetId }, idC, new long[0]);
    }

    public void PutInTradeToBag(long id, long value) 
    {
        // The item's type in the trade inventory decides which equipped slot it belongs to.
        var tar = GameManager.Instance.MyPlayerRef.GetMyProperties().InvTrade.FirstOrDefault(x => x.Key == id);
        var type = tar.Value.type;

        long emID = 0;
        int slotIndex = 0;
        
        // Types other than the five equipment states leave emID at 0, so no animation plays but
        // the request is still sent.
        switch ((ItemState)type) {
            case ItemState.AT_Head:
                emID = GameManager.Instance.MyPlayerRef.GetMyProperties().Helmet;
                slotIndex = 0;
                break;
            case ItemState.AT_Breast:
                emID = GameManager.Instance.MyPlayerRef.GetMyProperties().Armor;
                slotIndex = 1;
                break;
            case ItemState.AT_Leg:
                emID = GameManager.Instance.MyPlayerRef.GetMyProperties().Pant;
                slotIndex = 2;
                break;
            case ItemState.AT_Weapon:
                emID = GameManager.Instance.MyPlayerRef.GetMyProperties().Weapon;
                slotIndex = 3;
                break;
            case ItemState.AT_Boot:
                emID = GameManager.Instance.MyPlayerRef.GetMyProperties().Boots;
                slotIndex = 4;
                break;
        }
        
        // The animation plays only when the matching equipment slot already holds an item.
        if (emID > 0) {
             ItemSlotUI targetSlot = myBag[slotIndex];
             // After a 0.3-second punch on the slot, a clone showing the item icon with count 1 is
             // placed over the slot under contentBag and destroyed one second later.
             var itemObj = targetSlot.transform.DOPunchPosition(targetSlot.transform.position, 0.3f, 1).OnComplete(() =>
            {
                var rect = Instantiate(itemslotPrefabs, targetSlot.transform.position, targetSlot.transform.rotation).GetComponent<ItemSlotUI>();
                rect.transform.SetParent(contentBag.transform);

                var um = tar.Value;
                rect.IconItem.sprite = ResourceManager.IconItem(um.infoId.ToString());
                rect.Number.text = "1";

                var rec = targetSlot.GetComponent<RectTransform>();
                var newItem = rect.GetComponent<RectTransform>();

                newItem.GetComponent<Image>().raycastTarget = false;
                newItem.name = rec.gameObject.name;
                newItem.SetParent((RectTransform)contentBag.transform);
                newItem.SetLocalPositionAndRotation(rec.localPosition, rec.localRotation);
                newItem.localScale = rec.localScale;
                
                Destroy(rect.gameObject, 1);
            });
        }

        int[] idC = new int[] { (int)id };

        // Step 5 returns the item to the bag, sent whether or not the animation ran.
        GameManager.Instance.Action_Trade(5, new[] { myId }, new[] { targetId }, idC, new long[0]);
    }

    /// <summary>
    /// Fills this player's side of the trade header (id and name); the other player's side has no
    /// data here.
    /// </summary>
    private void SetupDataAvatar()
    {
        // myId is read here so SetupPlayertrade can tell this player's entry from the other
        // side's.
        myId = GameManager.Instance.GetMyId();
        names[0].text = GameManager.Instance.GetMyName();
    }
}
