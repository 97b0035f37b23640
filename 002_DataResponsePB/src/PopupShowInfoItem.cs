/*
 * Shows one item's name, icon, level and description in a popup, and binds its use button to send
 * a use-item request to the game server. Init wires the close buttons and a big-close button that
 * re-enables the background fitters and replays their scale tweens. One of two Show overloads then
 * fills the text and sprite by item type, stores the item's id and value in fields, and calls
 * SetupBtn. The string handlers and CheckDrop act on that same stored id and value, read or write
 * drop data through GDS, and close the popup through UiManager. Consignment equipment and listing
 * are held in fields set by their own setters.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using ItemType = ProtoBuf.ItemType;

public class PopupShowInfoItem : PopupBase
{
        /// <summary>
        /// The item on show. Both Show overloads set these, and the btnUse listener, TachItem,
        /// DropItem and CheckDrop read them. DropItem casts id to TypeResourceGame and converts
        /// value to an item info id.
        /// </summary>
        private long id;
        private long value;
        /// <summary>
        /// Bg[0] is the fitter whose transform is tweened, so the array needs at least one element
        /// or the big-close listener throws.
        /// </summary>
        [SerializeField] private ContentSizeFitter[] Bg;
        [SerializeField] private Image iconBgItem;
        [SerializeField] private Image iconItem;
        [SerializeField] private Image bigiconItem;
        [SerializeField] private GameObject lockTxt;
        [SerializeField] private GameObject lockIcon;
        [SerializeField] private TextMeshProUGUI nameItem;
        [SerializeField] private TextMeshProUGUI levelRq;
        [SerializeField] private TextMeshProUGUI itemDescriptionTxt;
        [SerializeField] private TextMeshProUGUI itemCount;
        [SerializeField] private Button btnBigClose;
        [SerializeField] private Button btnClose;
        [SerializeField] private Button btnClose2;
        [SerializeField] private Button btnUse;
        [SerializeField] private Button btnUse2;
        [SerializeField] private Button btnUse3;
        [SerializeField] private Button btnUse4;
        [SerializeField] private Image iconBgSpine;
        [SerializeField] private Button btnHuongDan;

        public override void Close()
        {
            uiManager.ClosePopupShowInfoItem();
        }

        public override void Dispose()
        {
            DOTween.Kill(4);
        }

        /// <summary>
        /// Each button's listeners are removed before adding, so calling Init again does not stack
        /// handlers. Without that, one click would call Close several times.
        /// </summary>
        public override void Init(UiManager _uiManager)
        {
            base.Init(_uiManager);
            btnClose.onClick.RemoveAllListeners();
            btnClose.onClick.AddListener(Close);

            btnClose2.onClick.RemoveAllListeners();
            btnClose2.onClick.AddListener(Close);

            btnBigClose.onClick.RemoveAllListeners();
            // SetUpdate(true) runs both tweens on unscaled time, so they still play while
            // Time.timeScale is 0. DOKill before each tween stops any earlier tween on that
            // transform, so repeated clicks do not overlap.
            btnBigClose.onClick.AddListener(() =>
            {
                btnBigClose.gameObject.SetActive(false);
                foreach (var item in Bg)
                {
                    item.gameObject.SetActive(true);
                    item.enabled = true;
                }

                var rTransform = GetComponent<RectTransform>();
                Bg[0].transform.DOKill();
                Bg[0].transform
                    .DOScale(
                        new Vector3(1f, 1f, 1f),
                        0.35f)
                    .SetUpdate(true)
                    .OnComplete(() => { nameItem.gameObject.SetActive(true); });

                // This tween only acts as a timer. Its completion fires 0.55 + 0.04 = 0.59 s after
                // the click, after the 0.35 s Bg[0] tween has ended, so SetLayoutSize runs on the
                // final scale.
                rTransform.DOKill();
                rTransform
                    .DOScale(Vector3.one, 0.04f)
                    .SetUpdate(true)
                    .SetDelay(0.55f)
                    .OnComplete(() => { SetLayoutSize(); });
            });

            // SetupBtn clears these again and rebinds btnUse on every Show.
            btnUse.onClick.RemoveAllListeners();
            btnUse2.onClick.RemoveAllListeners();
            btnUse3.onClick.RemoveAllListeners();
            btnUse4.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// Overload for items whose icon or level depends on a passed-in level. The name is traced
        /// through the interpolation: for a color item with starLevel 3 that is not a frame, the
        /// text becomes "name -Mức 3 " with spaces around the empty segments.
        /// </summary>
        public void Show(long _id, long _value, ItemInfo itemInfo, ItemState itemState, int fakeLevel,
            string fakeDiscript)
        {
            btnBigClose.gameObject.SetActive(false);
            id = _id;
            value = _value;
            var image = iconItem;

            bool isPicture = (ItemType)itemInfo.itemType == ItemType.Picture;
            bool isColor = (ItemType)itemInfo.itemType == ItemType.Color;
            bool isFrame = (ItemType)itemInfo.itemType == ItemType.Frame;
            nameItem.text = isPicture
                ? $"{itemInfo.pictureFamilyInfo.nameRes}-Lv.{fakeLevel}"
                : $"{itemInfo.name} {(isColor ? $"-Mức {itemInfo.colorInColorFe.starLevel}" : "")} {(isFrame ? $"-Cấp {itemInfo.frameInfo.rank}" : "")}";

            // Picture items show their family's own level. Every other type shows fakeLevel.
            var level = isPicture
                ? itemInfo.pictureFamilyInfo.level
                : fakeLevel;
 
            // Picture, avatar, frame and infinity items load itemInfo.value directly as a sprite
            // path at scale 2.2. Color items look up the icon by star level at scale 1.4. All
            // other types parse value as JSON and pick an icon by level.
            if(isPicture)
            {
                image.sprite = LoadPrefab.Instance.Load<Sprite>(itemInfo.value);
                image.transform.localScale = Vector3.one * 2.2f;
            }
            else if(isColor)
            {
                var colorFe = ColorFeService.GetColorFeByMucScore(itemInfo.colorInColorFe.starLevel);
                image.sprite = LoadPrefab.Instance.Load<Sprite>(colorFe.iconRes); 
                // SetNativeSize resizes the image to the sprite's pixel size before the 1.4 scale,
                // so on-screen size follows the sprite. The other branches keep the rect's size.
                image.SetNativeSize(); 

                image.transform.localScale = Vector3.one * 1.4f;
            }
            else if ((ItemType)itemInfo.itemType == ItemType.Avatar || (ItemType)itemInfo.itemType == ItemType.Frame || (ItemType)itemInfo.itemType == ItemType.Infinity)
            {
                image.sprite = LoadPrefab.Instance.Load<Sprite>(itemInfo.value);
                image.transform.localScale = Vector3.one * 2.2f;
            }
            else
            {
                // itemInfo.value must be GroupIconAttachLv JSON. The index from
                // GameUtil.GetIdAttachLv(fakeLevel) must lie within icons, or the indexer throws.
                var info = JsonUtility.FromJson<GroupIconAttachLv>(itemInfo.value);
                image.sprite = LoadPrefab.Instance.Load<Sprite>(info.icons[GameUtil.GetIdAttachLv(fakeLevel)]);
                image.transform.localScale = Vector3.one * 1.4f;
            }
          
            levelRq.text = $"Cấp: {level}";
            levelRq.gameObject.SetActive(true);

            // An empty string, null, or the literal text "null" all fall back to the item's own
            // description.
            itemDescriptionTxt.text = (fakeDiscript == "" || fakeDiscript == "null" || fakeDiscript == null)
                ? itemInfo.description
                : fakeDiscript;

            SetupBtn(itemState);
        }

        /// <summary>
        /// Overload that picks name, description and sprite path by ItemType. avatar starts as
        /// itemInfo.value and is loaded once after the switch. The Xonx, PetDetail, EquipSkin and
        /// Skin cases also load it inside the case with the same path. EquipSkin and Skin set no
        /// name, so nameItem keeps its earlier text, and the description stays empty.
        /// </summary>
        public void Show(long _id, long _value, ItemInfo itemInfo, ItemState itemState)
        {
            btnBigClose.gameObject.SetActive(false);
            id = _id;
            value = _value;
            var image = iconItem;
            SetBgSpine(GameUtil.GetIdAttachLv(itemInfo.level));
            string nameLevelPet;
            string description = string.Empty;
            string avatar = itemInfo.value;

            switch ((ItemType)itemInfo.itemType)
            {
                case ItemType.Xonx:

                    // Name and level are joined with "+", e.g. name "X" at level 3 gives "X+3".
                    nameItem.text = itemInfo.name + "+" + itemInfo.level;

                    description = itemInfo.description;
                    avatar = itemInfo.value;
                    image.sprite = LoadPrefab.Instance.Load<Sprite>(avatar);
                    break;
                case ItemType.PetDetail:
                    // Name, description and sprite come from the pet detail found by the item's
                    // name, not from itemInfo.
                    var petDetail = ResourcesService.Instance.GetPetDetailByName(itemInfo.name);
                    nameLevelPet = petDetail.GetLevelName();
                    nameItem.text = nameLevelPet;

                    description = petDetail.description;
                    avatar = petDetail.avatar;
                    image.sprite = LoadPrefab.Instance.Load<Sprite>(avatar);
                    break;
                case ItemType.EquipSkin:
                    avatar = itemInfo.value;
                    image.sprite = LoadPrefab.Instance.Load<Sprite>(avatar);
                    break;
                case ItemType.Skin:
                    avatar = itemInfo.value;
                    image.sprite = LoadPrefab.Instance.Load<Sprite>(avatar);
                    break;
                case ItemType.MoonHuntToken:

                    nameItem.text = "Mảnh trăng";

                    description = StringConfig.GetString("6HNBgvk8");
                    // For the moon-hunt and merge-scroll types, avatar is assigned here and the
                    // sprite is loaded after the switch.
                    avatar = EnvConstant.ItemGameConfig.MoonHuntToken.Icon;
                    break;
                case ItemType.MoonHuntEnergy:

                    nameItem.text = "Nguyên khí trăng";

                    description = StringConfig.GetString("MgA7kAKe");
                    avatar = EnvConstant.ItemGameConfig.MoonHuntEnergy.Icon;
                    break;
                case ItemType.MoonHuntTicket:

                    nameItem.text = "Vé săn trăng";

                    description = StringConfig.GetString("kCqbSuSz");
                    avatar = EnvConstant.ItemGameConfig.MoonHuntTicket.Icon;
                    break;
                case ItemType.MergeScrollUpgrade:

                    nameItem.text = "Thần chú nâng level";

                    description = "Dùng để nâng level của thú giả lập";
                    avatar = EnvConstant.ItemGameConfig.MergeScrollUpgrade.Icon;
                    break;
                case ItemType.MergeScrollJadeDragon:

                    nameItem.text = "Thần chú Ngọc long";

                    description = "Dùng để nâng level của ngọc long giả lập";
                    avatar = EnvConstant.ItemGameConfig.MergeScrollJadeDragon.Icon;
                    break;
                case ItemType.MergeRecipe:
                    // value is PairIdNumber JSON. The id is appended with no separator, e.g. id 7
                    // gives "Công thức chế tạo7".
                    var recipe=JsonUtility. FromJson<PairIdNumber>(itemInfo.value);
                    nameItem.text = "Công thức chế tạo" + recipe.id;

                    description ="Dùng để nâng level của thú giả lập";
                    avatar = EnvConstant.ItemGameConfig.MergeRecipe.Icon;
                    break;
                case ItemType.MergeMaterial:
                    var material=JsonUtility. FromJson<PairIdNumber>(itemInfo.value);
                    nameItem.text = "Nguyên liệu" + material.id;

                    description = "Dùng để chế tạo thú giả lập";
                    avatar = EnvConstant.ItemGameConfig.MergeMaterial.Icon;
                    break;
                case ItemType.MergeCompleteChest:
                    // chest.id is both the displayed name and the key into MergeConfig.RefChest,
                    // which supplies the description key and the icon.
                    var chest=JsonUtility. FromJson<MergeChest>(itemInfo.value);
                    nameItem.text = chest.id;

                    description =StringConfig.GetString( MergeConfig.RefChest[chest.id].shortDescription);
                    avatar =MergeConfig.RefChest[chest.id].Icon;
                    break;
                case ItemType.UpLevelPackage:
                    // value is ShopPackageLevelUp JSON. Its info field is a StringConfig key, and
                    // avatarVip is the sprite path.
                    ShopPackageLevelUp shopPackageLevelUp = JsonUtility.FromJson<ShopPackageLevelUp>(itemInfo.value);

                    nameItem.text = shopPackageLevelUp.name;

                    description = StringConfig.GetString(shopPackageLevelUp.info);
                    avatar = shopPackageLevelUp.avatarVip;

                    break;
                default:

                    // Looks up the stored id, not itemInfo. That entry's description becomes the
                    // name, the description and the sprite path at once.
                    nameLevelPet = ItemManager.GetItemInfo((int)id).description;
                    nameItem.text = nameLevelPet;

                    description = nameLevelPet;
                    avatar = nameLevelPet;
                    break;
            }

            // Single sprite load that covers every case, including the types that only set avatar
            // in the switch.
            image.sprite = LoadPrefab.Instance.Load<Sprite>(avatar);
            itemDescriptionTxt.text = description;

            SetupBtn(itemState);
            
        }

        private void SetLayoutSize()
        {
            // SetLayoutVertical makes each ContentSizeFitter recompute its height now, once the
            // big-close tweens have settled.
            foreach (var item in Bg)
            {
                item.SetLayoutVertical();
            }
        }

        private void SetBgSpine(int level)
        {
        }

        /// <summary>
        /// Clears listeners on all four use buttons and the guide button so handlers from an
        /// earlier item cannot fire. Only btnUse is bound again.
        /// </summary>
        public void SetupBtn(ItemState equipData)
        {
            btnUse.onClick.RemoveAllListeners();
            btnUse2.onClick.RemoveAllListeners();
            btnUse3.onClick.RemoveAllListeners();
            btnUse4.onClick.RemoveAllListeners();
            btnHuongDan.onClick.RemoveAllListeners();
            AddActionButtonUse();
        }

        private void AddActionButtonUse()
        {
            // The use button uses the item on show, as many as the popup shows.
            btnUse.onClick.AddListener(() => UseItem(id.ToInt(), value));
        }

        private void mergNro(int id)
        {
        }


        /// <summary>
        /// CardShare hides the whole parent object of btnUse3. Every other type shows btnUse's
        /// parent and each of the five buttons.
        /// </summary>
        private void HideButtonUse(ItemType type)
        {
            switch (type)
            {
                case ItemType.CardShare:
                    btnUse3.transform.parent.gameObject.SetActive(false);
                    break;
                default:
                    btnUse.transform.parent.gameObject.SetActive(true);
                    btnUse.gameObject.SetActive(true);
                    btnUse2.gameObject.SetActive(true);
                    btnUse3.gameObject.SetActive(true);
                    btnUse4.gameObject.SetActive(true);
                    btnHuongDan.gameObject.SetActive(true);
                    break;
            }
        }

        /// <summary>
        /// Acts only when txt parses as an integer; other text does nothing. Earlier "usedtoken"
        /// effects under FwVFX.tfGlobal are removed before one is played from btnUse's position
        /// with that count. The popup then closes. Any exception is logged, and if it is thrown
        /// before Close the popup stays open.
        /// </summary>
        public void UseItem(string txt)
        {
            try
            {
                if (int.TryParse(txt, out int count))
                {
                    foreach (Transform VARIABLE in FwVFX.tfGlobal)
                    {
                        if (VARIABLE.name.Contains("usedtoken"))
                        {
                            // Destroy is deferred to the end of the frame, so removing children
                            // inside this foreach over tfGlobal does not disturb the iteration.
                            Destroy(VARIABLE.gameObject);
                        }
                    }

                    FwVFX.PlayVFXNormal("usedtoken", count, btnUse.transform.position,
                        btnUse.transform.position.GetWorld2DPos(),
                        ResourceLibrary.Instance.lobbyScrollItemHome, FwVFX.tfGlobal);
                    Close();
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
            }
        }

        /// <summary>
        /// txt is "count:name", e.g. "12:Ruby" gives vienNeed 12 and tenNgoc "Ruby". A missing
        /// colon or a non-numeric count throws, and the exception is logged. The use request and
        /// the volume increase both happen before the notice appears, so choosing the No button
        /// does not undo them.
        /// </summary>
        public void TachItem(string txt)
        {
            try
            {
                var spl = txt.Split(':');
                var vienNeed = int.Parse(spl[0]);
                var tenNgoc = spl[1];
                UseItem(id.ToInt(), value.ToInt());
                GDS.Instance.IncreaseVolume(vienNeed);
                CanvasNotice.Instance.ShowNoticeInputFieldYesNo(
                    new Struct_ShowNoticeInputFieldYesNo
                    {
                        Tile = "Tách lấy viên",
                        inputTitle = "",
                        placeHolderInput = tenNgoc,
                        sprHolderInput = "",
                        placeHolderValue = "Bạn đã thu nhận được: " + vienNeed + " viên " + tenNgoc,
                        YesTxt = "Tách",
                        NoTxt = "Đóng",
                        NoAction = (option) =>
                        {
                            Close();
                            // The No action closes this popup, then opens merge info showing
                            // essence and then DragonCandy as the only item.
                            MergeView.Instance.OpenFloatingInfoMerge((option, option2, option3) =>
                            {
                                var floatingCtrl = option.GetComponent<FloatingInfoMergeController>();
                                floatingCtrl.OpenInfoEssence();

                                floatingCtrl.OpenInfoItemOnly((int)ItemResourceId.DragonCandy,
                                    (int)ItemResourceId.DragonCandy);
                            });
                        },
                    });
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);
            }
        }

        public void CheckDrop(Button button)
        {
            // huyHieu is one more than the number of CARD_SHARE items owned. For example, 2 owned
            // gives 3, and any Ranking_Card drop with scoreTime of 3 or more blocks use with a
            // notice.
            long huyHieu = 1 + GameManager.Instance._myInventory.LaySoLuongVatPham(EnvConstant.ItemGameConfig.Const.CARD_SHARE);
            var dropData =
                LucaDisplayTimer.Init("dropData",
                    () => GDS.Instance.GetDropData());

            foreach (var dropObj in dropData.FromArray<DropManager.DropUserObj>())
            {
                if ((ItemType)dropObj.type == ItemType.Ranking_Card)
                {
                    if (dropObj.scoreTime >= huyHieu)
                    {
                        CanvasNotice.Instance.ShowNoticeYesNoQuit(
                            "Bạn có Huy hiệu cao hơn, không thể dùng Huy hiệu", null, YesTxt: "Đồng ý");
                        return;
                    }
                }
            }

            // The same notice also blocks use when an expiring MINI_CARD exists whose uid differs
            // from the stored value. If neither check fires, the method returns without acting.
            foreach (var item in ItemExpireComponent.Instance.itemExpireList)
            {
                if (item.GetComponent<TimeLimitComponent>().id == ItemResourceId.MINI_CARD)
                {
                    var uId = item.GetComponent<UidComponent>().uid;
                    if (uId != value)
                    {
                        CanvasNotice.Instance.ShowNoticeYesNoQuit(
                            "Bạn có Huy hiệu cao hơn, không thể dùng Huy hiệu", null, YesTxt: "Đồng ý");
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Only txt "5" does anything. The amount is the third space-separated word of the
        /// description, e.g. "Nhận được 500 vàng" gives 500. A non-numeric word throws
        /// FormatException, which nothing here catches.
        /// </summary>
        public void DropItem(string txt)
        {
            if (txt == "5")
            {
                var money = int.Parse(itemDescriptionTxt.text.Split(' ')[2]);
                GDS.Instance.IncreaseVolume(money);
                GDS.Instance.IncreaseVolumeRpc(money);

                // Drop data is changed only when the stored id maps to DragonCandy. For that path,
                // value holds the item info id.
                if (TypeResourceGame.DragonCandy == (TypeResourceGame)id)
                {
                    var itemId = value.ToInt();
                    var item = ItemManager.GetItemInfo(itemId);

                    var dropData =
                        LucaDisplayTimer.Init("dropData",
                            () => GDS.Instance.GetDropData());
                    var arrayTempDrop = dropData.FromArray<DropManager.DropUserObj>();
                    // Find returns null when no drop entry has this id, and then nothing is
                    // changed. The entry is changed in the parsed list, and SetDropData writes the
                    // list back.
                    var dropEntry = arrayTempDrop.Find(_ => _.id == itemId);
                    if (dropEntry != null)
                    {
                        dropEntry.itemState.value = "0";
                    }
                    // SetDropData runs even when no entry matched, writing back the unchanged
                    // list.
                    GDS.Instance.SetDropData(arrayTempDrop);


                    if (item != null)
                    {
                        // For ranking cards, the amount is recorded in volumeMergeDrop and the
                        // HUY_HIEU resource is cleared over RPC.
                        if (item.itemType == (int)ItemType.Ranking_Card)
                        {
                            GDS.Instance.volumeMergeDrop = money;
                            GDS.Instance.ClearRpc(ResourceUUID.HUY_HIEU, ResourceId.HUY_HIEU_MINI);
                        }
                    }
                }

                uiManager.ClosePopupShowInfoItem();
            }
        }

        public void SendItemTradeToBag(string txt)
        {
        }


        public void UseItem(int infoId, long number)
        {
            // Sends the item id as Key and the count as Value to the game server as USE_ITEM. No
            // reply is handled here.
            NetworkManager.Instance.SendOut(new DataResponsePB.PBIntLong { Key = infoId, Value = number }, NetworkManager.GameServerTarget, CMDClient.USE_ITEM);
        }

        public void SendItemBagToTrade(string txt)
        {
        }

        public override void Show()
        {
        }


        /// <summary>
        /// Calls searchSpawningMarkData again until AreAllTagsIdentical is true, and keeps
        /// resultSearch from the last call. A found result gets a fresh searchItem and is listed.
        /// The PetNext resource is then reset to 0 and its build data is initialised. Only a
        /// Ruon_Vua result opens the spawning scroll view with the list; any other result, or none,
        /// closes the popup.
        /// </summary>
        public void OnClick_SuuTam()
        {
            List<ItemStateData> lst = new List<ItemStateData>();
            var makedata = CurseUtility.searchSpawningMarkData(out ItemStateData resultSearch);

            while (!makedata.AreAllTagsIdentical())
            {
                makedata = CurseUtility.searchSpawningMarkData(out resultSearch);
            }   
            
            if (resultSearch != null)
            {
                resultSearch.searchItem = new ItemStateData();

                lst.Add(resultSearch);
            }

            GDS.Instance.AddOrUpdateResourceRpc(ItemResourceId.PetNext, 0);
            GDS.Instance.SetBuildData(BuildData.InitPetNext(), null, false, true);
            if (resultSearch != null && resultSearch.id == ItemResourceId.Ruon_Vua.ToInt())
            {
                PopupScrollViewFind.InitSpawning(uiManager, lst);
            }
            else
            {
              uiManager.ClosePopupShowInfoItem();
            }

        }

        /// <summary>
        /// The consignment listing on show (its equipment and the listing the buy button acts on)
        /// and the special items the player may consign; ItemKyGuiBuy sets them before Show.
        /// </summary>
        public List<long> listSpecialItemKyGuis;
        /// <summary>
        /// Each is kept until its setter is called again; nothing here clears them.
        /// </summary>
        private DataResponsePB.EquipPB kyGuiEquip;
        private DataResponsePB.ItemKiGuiPB kyGuiListing;

        public void OnShow(int idItem)
        {
            // Uses idItem as both the shown id and the ItemManager lookup key, with value fixed at
            // 1 and the SALE_KY_GUI state.
            Show(idItem, 1, ItemManager.GetItemInfo(idItem), ItemState.SALE_KY_GUI);
        }

        public void SetInfo(DataResponsePB.EquipPB equip)
        {
            kyGuiEquip = equip;
        }

        public void SetBtnKyKiGui(DataResponsePB.ItemKiGuiPB listing)
        {
            kyGuiListing = listing;
        }
}
