public enum ItemState
{
    /// <summary>
    /// None is -1 so that 0 can stay a real state, DROP.
    /// </summary>
    None = -1,
    DROP = 0,
    TRANG_BI = 1,
    TUI_DO = 2,
    KHO_DO = 3,
    SU_DUNG = 4,

    TRANG_BI_DE_TU = 5,
    NGOC_KHAM_DA_SU_DUNG = 6,

    SUU_TAP_SU_PHU = 7,
    SUU_TAP_DE_TU = 8,
    SUU_TAP = 9,

    /// <summary>
    /// Values from 6000 up mark UI views and slots, spaced well clear of the real storage states
    /// below 10.
    /// </summary>
    TRADE_BAG = 6000,
    TRADE_SLOT = 7000,

    JUST_Watch = 8000,
    SMALL_WATCH = 9000,
    BAG_CUONGHOA = 10000,
    Slot_CUONGHOA = 11000,
    JUST_Watch_Equip_Upgrade = 12000,
    JUST_Watch_Equip_Star = 13000,
    SALE_KY_GUI = 14000,
    SLOT_SUU_TAP_SP = 16000,
    SLOT_SUU_TAP_DT = 17000,
    /// <summary>
    /// Slots of the special items and of the phap trang (Than Syvaza category of ItemSlotUI).
    /// </summary>
    ItemDacBiet = 18000,
    PhalTrang = 19000,

    // Storage states MyInventory reads (trade lock, second wearer, sale, the shops, the vault);
    // no number in the sources: placed above the highest, they hold no table in MyInventory.
    lock1 = 20000, // No number in the sources.
    wear2 = 21000, // No number in the sources.
    sale = 22000, // No number in the sources.
    karmaCoinShop = 23000, // No number in the sources.
    karmaStore = 24000, // No number in the sources.
    freeStore = 25000, // No number in the sources.
    pvpShop = 26000, // No number in the sources.
    pvpStore = 27000, // No number in the sources.
    hiddenVault = 28000, // No number in the sources.
    gakingStore = 29000, // No number in the sources.
    /// <summary>
    /// Worn-gear kinds, numbered as TypeEquip's, so a gear item's kind cast to ItemState matches.
    /// </summary>
    AT_Weapon = (int)TypeEquip.VU_KHI,
    AT_Head = (int)TypeEquip.MU,
    AT_Leg = (int)TypeEquip.QUAN,
    AT_Breast = (int)TypeEquip.AO,
    AT_Boot = (int)TypeEquip.GIAY,
    SlotEnable = 20000,
    BuffCardASDTET130AssignedToAT400 = 20001, // No number in the sources.
    EQUIP_TAB = 20000,
    KHAM = 21000,
    GUILD = 22000,
}
