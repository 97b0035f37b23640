/*
 * Popup that offers level-gated packs bought with diamonds. Init loads the NapLevelList gift
 * table. Show registers UpdateInfoNapLevel with the UiManager. Each server update parses the
 * bought ids and the offered packs from the PhucLoiDataPB strings, keeps the unbought packs that
 * have gifts in the table, and shows the last one. A pack is held as an int[3] of {id, level
 * required, gem cost}, and selectedPackId picks one of them. OpenPack and the Buy button run the
 * same level and diamond checks before sending the buy request, while FixedUpdate runs the shown
 * countdown and refreshes the Buy button.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PopupNapLevel : PopupBase
{
    [SerializeField]
    private Button btnClose;
    [SerializeField]
    private Button btnBuy;
    [SerializeField]
    private TextMeshProUGUI mocLevelText;
    [SerializeField]
    private TextMeshProUGUI priceText;
    [SerializeField]
    private TextMeshProUGUI timeText;
    [SerializeField]
    private List<ItemSlotUI> itemSlot;
    [SerializeField]
    private Button btnPrev;
    [SerializeField]
    private Button btnNext;
    [SerializeField]
    private TextMeshProUGUI pageText;

    /// <summary>
    /// Gift table deserialized in Init. ShowPack and GetPurchasablePacks look packs up in it by id,
    /// so Init must run before any server update is handled.
    /// </summary>
    private List<NapLevelJson> napLevelInfos;
    /// <summary>
    /// Ids the server reports as bought; each update replaces the whole set.
    /// </summary>
    private HashSet<int> boughtPackIds = new HashSet<int>();
    /// <summary>
    /// Purchasable {id, level, gem} triples from the last update. It starts empty, so lookups made
    /// before the first update find nothing.
    /// </summary>
    private List<int[]> availablePacks = new List<int[]>();
    /// <summary>
    /// Id of the pack on show. GetSelectedPack looks it up in availablePacks, so an id that is no
    /// longer there yields null.
    /// </summary>
    private int selectedPackId;
    /// <summary>
    /// Countdown in seconds, run down by FixedUpdate; at zero or below the ticking stops and the
    /// expired text shows.
    /// </summary>
    private float timeRemainSec;

    public override void Close()
    {
        base.Close();
    }

    public override void Dispose()
    {
        ClearItemSlots();
        base.Dispose();
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        // The table is read once per Init; each entry's listGift is what ShowPack later puts into
        // the slots.
        napLevelInfos = JsonConvert.DeserializeObject<List<NapLevelJson>>(LoadPrefab.Instance.Load<TextAsset>("NapLevelList").text);
        btnClose.onClick.AddListener(Close);
        btnBuy.onClick.AddListener(OnClickBuy);
    }

    /// <summary>
    /// Shows the popup; the level-pack info the server sends (the hub UpdateInfoNapLevel) fills it.
    /// </summary>
    public override void Show()
    {
        base.Show();
        // The handler is removed before it is added, so calling Show again does not register it a
        // second time.
        uiManager.RemoveHandleUpdateInfoNapLevel(UpdateInfoNapLevel);
        uiManager.AddHandleUpdateInfoNapLevel(UpdateInfoNapLevel);
    }

    /// <summary>
    /// Buys a given pack directly. It returns silently for a bought id, and shows a notice when the
    /// id is not purchasable, the level is below pack[1] or diamonds are below pack[2]. Example:
    /// for pack {5, 30, 200}, a level-28 player gets the level notice and nothing is sent.
    /// </summary>
    public void OpenPack(int packId)
    {
        // Đã mua rồi thì thôi
        if (boughtPackIds != null && boughtPackIds.Contains(packId))
            return;

        // Validates the pack matching packId; packId only replaces the selection
        // after the checks pass.
        int[] pack = availablePacks?.Find((int[] p) => p[0] == packId);
        if (pack == null)
        {
            CanvasNotice.Instance.ShowTextNotice("Không có dữ liệu pack!");
            return;
        }

        // Kiểm tra level người chơi
        var entity = GameManager.Instance.MyPlayerRef;
        int playerLevel = GetPlayerLevel();
        if (playerLevel < pack[1])
        {
            CanvasNotice.Instance.ShowTextNotice($"Cấp độ chưa đạt {pack[1]}!");
            return;
        }

        // Kiểm tra đá
        if (GameManager.Instance._myInventory.MoneyDiamond < pack[2])
        {
            CanvasNotice.Instance.ShowTextNotice($"Không đủ đá! Cần {pack[2]} nhưng chỉ có {GameManager.Instance._myInventory.MoneyDiamond}");
            return;
        }

        selectedPackId = packId;
        GameManager.Instance.SendNapLevelBuy(pack[0]);
    }

    /// <summary>
    /// Ticks only while time remains. Each step also refreshes the Buy button, so level or diamond
    /// changes show up without a new server update.
    /// </summary>
    private void FixedUpdate()
    {
        if (timeRemainSec <= 0)
            return;
        // The step that takes the value to zero or below still calls UpdateTimeText, which then
        // shows the expired text. Later calls return early.
        timeRemainSec -= Time.fixedDeltaTime;
        UpdateTimeText();
        UpdateBuyButton();
    }

    #region ON CLICK

    /// <summary>
    /// Runs the same level and diamond checks as OpenPack. It takes the id from the current
    /// selection instead of an argument and has no bought-id check.
    /// </summary>
    private void OnClickBuy()
    {
        int[] pack = GetSelectedPack();
        if (pack == null)
        {
            CanvasNotice.Instance.ShowTextNotice("Không có dữ liệu pack!");
            return;
        }

        // Kiểm tra level người chơi
        int playerLevel = GetPlayerLevel();
        if (playerLevel < pack[1])
        {
            CanvasNotice.Instance.ShowTextNotice($"Cấp độ chưa đạt {pack[1]}!");
            return;
        }

        // Kiểm tra đá
        if (GameManager.Instance._myInventory.MoneyDiamond < pack[2])
        {
            CanvasNotice.Instance.ShowTextNotice($"Không đủ đá! Cần {pack[2]} nhưng chỉ có {GameManager.Instance._myInventory.MoneyDiamond}");
            return;
        }

        selectedPackId = pack[0];
        GameManager.Instance.SendNapLevelBuy(pack[0]);
    }
    #endregion

    /// <summary>
    /// Null both when there are no packs and when selectedPackId is not among them.
    /// </summary>
    private int[] GetSelectedPack()
    {
        if (availablePacks == null || availablePacks.Count == 0)
            return null;
        return availablePacks.Find((int[] p) => p[0] == selectedPackId);
    }

    /// <summary>
    /// Replaces both lists from the server data, then selects and shows the last purchasable pack
    /// in the server's order, or hides the content when none is left. Example: packs 1, 2, 3
    /// offered with 3 bought leaves {1, 2}, and pack 2 is shown.
    /// </summary>
    private void UpdateInfoNapLevel(DataResponsePB.PhucLoiDataPB pb)
    {
        boughtPackIds = ParseBoughtPackIds(pb);
        // GetPurchasablePacks parses the bought ids again on its own, so both lists here come from
        // the same pb.
        availablePacks = GetPurchasablePacks(pb, napLevelInfos);

        // Reset pagination: chọn pack cuối cùng trong khả dụng
        if (availablePacks.Count > 0)
        {
            selectedPackId = availablePacks[availablePacks.Count - 1][0];
            ShowPack(availablePacks[availablePacks.Count - 1]);
        }
        else
        {
            HidePackContent();
        }
    }

    /// <summary>
    /// A pack with no table entry or no gifts only clears the slots. The price, level and timer
    /// texts keep their earlier values.
    /// </summary>
    private void ShowPack(int[] pack)
    {
        int packId = pack[0];
        int levelRequired = pack[1];
        int gemCost = pack[2];

        // Tìm gifts theo packId
        NapLevelJson info = napLevelInfos.Find((NapLevelJson p) => p.id == packId);
        if (info == null || info.listGift == null)
        {
            ClearItemSlots();
            return;
        }

        // Hiện giá và thời gian
        int state = 1;
        // Every shown pack restarts the countdown at 2000 seconds, which UpdateTimeText displays
        // as 33:20.
        timeRemainSec = 2000f;

        if (state == 1)
        {
            // N0 adds group separators and drops decimals; under an English culture, 12000 shows
            // as 12,000.
            priceText.text = gemCost.ToString("N0");
            UpdateTimeText();
            mocLevelText.text = $"Mốc Cấp Độ {levelRequired}";
        }

        // Fill 3 slots với gift
        SetupItemSlots(info.listGift);
    }

    /// <summary>
    /// Used when nothing is purchasable. Zeroing the timer stops FixedUpdate, so Buy stays hidden
    /// until a pack is shown and the countdown runs again.
    /// </summary>
    private void HidePackContent()
    {
        ClearItemSlots();
        mocLevelText.text = "Mốc Cấp Độ";
        priceText.text = "";
        timeText.text = "";
        timeRemainSec = 0f;
        btnBuy.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows mm:ss below one hour and hh:mm:ss from one hour up. Hours come from TotalHours, so
    /// they do not wrap at a day. Examples: 2000 s gives 33:20, and 3725 s gives 01:02:05.
    /// </summary>
    private void UpdateTimeText()
    {
        if (timeRemainSec <= 0)
        {
            timeText.text = "Hết thời gian";
            return;
        }
        TimeSpan timeSpan = TimeSpan.FromSeconds(timeRemainSec);
        int totalHours = (int)timeSpan.TotalHours;
        if (totalHours <= 0)
            timeText.text = $"{timeSpan.Minutes:D2}:{timeSpan.Seconds:D2}";
        else
            timeText.text = $"{totalHours:D2}:{timeSpan.Minutes:D2}:{timeSpan.Seconds:D2}";
    }

    /// <summary>
    /// Hides Buy when nothing is selected. Otherwise it shows the button and enables it only when
    /// both level and diamonds are enough. With no player reference the level is 0 and hasEnoughGem
    /// is false, so the button is disabled.
    /// </summary>
    private void UpdateBuyButton()
    {
        int[] pack = GetSelectedPack();
        if (pack == null) { btnBuy.gameObject.SetActive(false); return; }

        int levelRequired = (int)pack[1];
        int gemCost = (int)pack[2];
        var entity = GameManager.Instance.MyPlayerRef;
        int playerLevel = GetPlayerLevel();
        bool hasEnoughGem = entity != null && GameManager.Instance._myInventory.MoneyDiamond >= gemCost;
        btnBuy.interactable = playerLevel >= levelRequired && hasEnoughGem;
        btnBuy.gameObject.SetActive(true);
    }

    /// <summary>
    /// Reads NapLevel as a bracketed comma list. Brackets are stripped, empty pieces dropped and
    /// unparsable ones skipped, so "[3,x,,7]" gives {3,7}. Null or "[]" gives an empty set, and
    /// duplicate ids collapse.
    /// </summary>
    public static HashSet<int> ParseBoughtPackIds(DataResponsePB.PhucLoiDataPB pb)
    {
        HashSet<int> hashSet = new HashSet<int>();
        if (pb.NapLevel != null && pb.NapLevel != "[]")
        {
            string[] array = pb.NapLevel.Trim().Replace("[", "").Replace("]", "")
                                .Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string text in array)
            {
                if (int.TryParse(text.Trim(), out int result))
                    hashSet.Add(result);
            }
        }
        return hashSet;
    }

    /// <summary>
    /// Reads NapLevelInfo as comma-separated "id:level/x/gem" entries after the braces are removed;
    /// the middle field is never parsed. An entry is skipped unless it has exactly one ':' and
    /// three '/' fields, and an integer id, level and gem. Example: "{4:10/a/150}" gives
    /// {4,10,150}.
    /// </summary>
    public static List<int[]> ParseAvailablePacks(DataResponsePB.PhucLoiDataPB pb)
    {
        List<int[]> list = new List<int[]>();
        if (pb.NapLevelInfo == null || pb.NapLevelInfo == "[]")
            return list;

        string[] array = pb.NapLevelInfo.Trim().Replace("{", "").Replace("}", "").Split(",");
        foreach (string text in array)
        {
            string text2 = text.Trim();
            if (string.IsNullOrEmpty(text2)) continue;
            string[] array2 = text2.Split(":");
            if (array2.Length != 2) continue;
            string[] array3 = array2[1].Split("/");
            if (array3.Length != 3) continue;
            if (int.TryParse(array2[0].Trim(), out int pack) &&
                int.TryParse(array3[0].Trim(), out int level) &&
                int.TryParse(array3[2].Trim(), out int gem))
            {
                list.Add(new int[3] { pack, level, gem });
            }
        }
        return list;
    }

    /// <summary>
    /// Keeps, in the server's order, each offered pack that is not bought and whose id has a table
    /// entry with gifts. This means ShowPack always finds gifts for any pack in the result.
    /// </summary>
    public static List<int[]> GetPurchasablePacks(DataResponsePB.PhucLoiDataPB pb, List<NapLevelJson> napLevelInfos)
    {
        List<int[]> availablePacks = ParseAvailablePacks(pb);
        HashSet<int> boughtPackIds = ParseBoughtPackIds(pb);

        List<int[]> list = new List<int[]>();
        foreach (int[] item in availablePacks)
        {
            int packId = item[0];
            int level = item[1];
            int gem = item[2];

            if (boughtPackIds.Contains(packId)) continue;

            NapLevelJson info = napLevelInfos.Find(p => p.id == packId);
            if (info == null || info.listGift == null) continue;

            list.Add(new int[3] { packId, level, gem });
        }
        return list;
    }

    /// <summary>
    /// Ghi gifts vào ItemSlotUI có sẵn trong scene.
    /// </summary>
    private void SetupItemSlots(NapLevelGiftJson[] gifts)
    {
        if (itemSlot == null || itemSlot.Count == 0)
        {
            return;
        }

        // Each slot up to the gift count gets a gift, and the remaining slots are disposed and
        // hidden. Gifts beyond the slot count are not shown.
        for (int i = 0; i < itemSlot.Count; i++)
        {
            if (i < gifts.Length)
            {
                Debug.Log($"Init ItemSlotUI {gifts.Length}");
                InitGiftSlot(itemSlot[i], gifts[i]);
            }
            else
            {
                // Ẩn slot không có dữ liệu
                itemSlot[i].Dispose();
                itemSlot[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Init 1 gift vào ItemSlotUI (giả lập ItemBag từ NapLevelGiftJson).
    /// </summary>
    private void InitGiftSlot(ItemSlotUI slot, NapLevelGiftJson gift)
    {
        // Splits note on '-' and needs at least four parts. The item id comes from the third part
        // and the enchant from the fourth after ';' is removed. An empty note or too few parts
        // hides the slot, and int.Parse throws on a non-numeric part.
        if (string.IsNullOrEmpty(gift.note))
        {
            slot.gameObject.SetActive(false);
            return;
        }
        // Parse chuỗi "-1|25|0;" từ note
        string[] array = gift.note.Split("-");
        if (array.Length < 4)
        {
            slot.gameObject.SetActive(false);
            return;
        }
        int itemId = int.Parse(array[2]);
        int enchantIndex = int.Parse(array[3].Replace(';', ' ').Replace(' ', ' ').Trim()); // Lấy enchant từ note

        // Init item icon
        slot.InitShowSmallInfo(itemId, gift.number, enchantIndex, gift.descript);
    }

    /// <summary>
    /// Returns the third '|' field of the second ';'-separated part. Any missing part, too few
    /// fields, or a non-number gives 0.
    /// </summary>
    private static int ParseEnchantFromNote(string note)
    {
        if (string.IsNullOrEmpty(note)) return 0;
        string[] array = note.Split(';');
        if (array.Length < 2) return 0;
        string text = array[1];
        if (string.IsNullOrEmpty(text)) return 0;
        string[] array2 = text.Split('|');
        if (array2.Length < 4) return 0;
        return int.TryParse(array2[2], out int result) ? result : 0;
    }

    /// <summary>
    /// Disposes and hides every slot. Dispose, ShowPack and HidePackContent call it.
    /// </summary>
    private void ClearItemSlots()
    {
        if (itemSlot == null) return;
        for (int i = 0; i < itemSlot.Count; i++)
        {
            itemSlot[i].Dispose();
            itemSlot[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns 0 when there is no player reference, which fails any level requirement above 0.
    /// </summary>
    public static int GetPlayerLevel()
    {
        if (GameManager.Instance.MyPlayerRef == null)
            return 0;
        return (int)GameManager.Instance.MyPlayerRef.GetMyProperties().PlayerLevel;
    }

    /// <summary>
    /// Shows a purchasable pack picked on the home menu; its gifts come from NapLevelList by id, so
    /// the package entry adds nothing to what is shown.
    /// </summary>
    public void SetupPacksItem(ItemPackFromJson pack, int packId)
    {
        // An id that is not purchasable does nothing, so the current pack stays shown. The pack
        // argument is not read.
        int[] available = availablePacks.Find(p => p[0] == packId);
        if (available != null)
        {
            selectedPackId = packId;
            ShowPack(available);
        }
    }
}
