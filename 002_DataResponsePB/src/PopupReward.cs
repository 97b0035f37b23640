/*
 * Shows a reward popup: a Spine clip plays while gift data is spread across item slots, then the
 * reward icon and caption animate in. Each data-taking Show overload clears the previous visuals
 * and queues a coroutine; the first one runs at once and sets _isShowing, and later calls only
 * queue while it stays set. Each coroutine calls a SetupItem overload, which grows the slot list
 * through AddSlots and fills slots by index, waits for the active slots to load, then hooks the
 * clip's Complete event and runs PlayShowAnimation. The plain Show plays a box-opening clip
 * instead. Close destroys the slots, drops the queue and stops or completes the tweens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Spine;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Sequence = DG.Tweening.Sequence;

public class PopupReward : PopupBase
{
    private const int GoldItemId = -1; // No id in the sources.
    private const int DaQuyItemId = -1; // No id in the sources.
    /// <summary>
    /// Plain Show disables both close buttons; OpenAnim_Complete and the end of each display
    /// coroutine enable them again.
    /// </summary>
    [SerializeField] private Button btnClose,btnClose1;
    [SerializeField] private Button btnRoll10;
    /// <summary>
    /// _openAnim plays the box-opening clip used only by plain Show; _SpineAnim plays the looping
    /// "Animation" clip during reward displays.
    /// </summary>
    [SerializeField] private SkeletonGraphic _openAnim;
    [SerializeField] private SkeletonGraphic _SpineAnim;
    /// <summary>
    /// Slots in creation order; every index computed in SetupItem addresses this list, and AddSlots
    /// grows it before each fill.
    /// </summary>
    public List<ItemSlotUI> itemSlotUIs;
    [SerializeField] private Transform content;
    /// <summary>
    /// Caption: the Show overload taking Enum_AddNewItems fills it, the other Show overloads clear
    /// it.
    /// </summary>
    [SerializeField] private TMP_Text _txt;
    /// <summary>
    /// _iconImage's first child is the part that rotates; _spin, _innerGlow and _txt fade in
    /// alongside the icon's scale-in.
    /// </summary>
    [SerializeField] private Image _iconImage, _spin, _innerGlow;
    /// <summary>
    /// Holds only the scale-and-fade part of the show animation; the endless rotation and glow
    /// pulse started at its end are separate tweens.
    /// </summary>
    private Sequence _sequence;
    /// <summary>
    /// Loaded in Init and instantiated by AddSlots, so Init has to run before any display fills
    /// slots.
    /// </summary>
    private GameObject itemSlotUIPrefabs;
    /// <summary>
    /// Pending displays, each a closure that starts one Show_Iem coroutine. _isShowing marks that
    /// one has been started; while it is true, Show overloads only enqueue. Only Close resets it,
    /// and Close also drops whatever is still queued.
    /// </summary>
    private Queue<Action> _showQueue = new();
    private bool _isShowing = false;
    
    public override void Close()
    {
        // Destroys the slot objects themselves; after this the list is empty, and the next display
        // makes the slots it needs (AddSlots).
        itemSlotUIs.ForEach((item) => Destroy(item.gameObject));
        itemSlotUIs.Clear();

        _txt.text = "";

        _showQueue.Clear();
        _isShowing = false;

        // Killing the sequence stops the scale-in and fades but not the loops it started; the
        // DOComplete calls here target those.
        _sequence.Kill();

        _spin.DOComplete();
        _innerGlow.DOComplete();

        _iconImage.DOComplete();
        _iconImage.transform.DOComplete();
        // The icon's first child carries the endless rotation started in PlayShowAnimation.
        _iconImage.transform.GetChild(0).DOComplete();

        // Kills any tween whose target is the caption or its font material, so no fade keeps
        // writing to _txt after closing.
        DOTween.Kill(_txt.fontMaterial);
        DOTween.Kill(_txt);

        // Also kills any tween aimed at the popup's own transform.
        DOTween.Kill(transform);

        base.Close();
    }

    public override void Dispose()
    {
        // Only empties the list; unlike Close, it does not destroy the slot objects.
        itemSlotUIs.Clear();
        base.Dispose();
    }
    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);

        // Puts icon, spin, glow and text at their hidden start values before any display.
        UIAnimInit();

        // Loads the slot prefab once per Init; each display makes its slots from it.
        itemSlotUIPrefabs = LoadPrefab.Instance.Load<GameObject>(StringConfig.Prefab_ItemSlot);

        // Completes any earlier tween on the button's transform, then starts an endless yoyo:
        // scale goes to 1.1 over 1 s and back, a 2 s cycle.
        btnClose.transform.DOComplete();
        btnClose.transform.DOScale(1.1f, 1f).SetLoops(-1, LoopType.Yoyo);
        
    }

    public override void Show()
    {
        // Hides what an earlier display left visible before the opening clip starts.
        _SpineAnim.gameObject.SetActive(false);
        _iconImage.gameObject.SetActive(false);
        _openAnim.gameObject.SetActive(false);
        _txt.text = "";


        btnClose.enabled = false;
        btnClose1.enabled = false;
        // The handler is added before the clip starts, so the end of "Boxbay_start1", played once
        // on track 0 without looping, reaches OpenAnim_Complete.
        _openAnim.AnimationState.Complete += OpenAnim_Complete;
        _openAnim.gameObject.SetActive(true);
        _openAnim.AnimationState.SetAnimation(0, "Boxbay_start1", false);

        base.Show();
    }
    public void Show(DataResponsePB.ListGiftItemPB listGiftItemPB)
    {

        _SpineAnim.gameObject.SetActive(false);
        _iconImage.gameObject.SetActive(false);
        _openAnim.gameObject.SetActive(false);
        _txt.text = "";
        // A null list queues nothing: the dim is hidden and the popup keeps its cleared visuals.
        if (listGiftItemPB != null)
        {
            _showQueue.Enqueue(() => StartCoroutine(Show_Iem(listGiftItemPB)));
            // Count is at least 1 right after Enqueue, so the test comes down to _isShowing: the
            // first call dequeues and starts its own closure, and later calls wait in the queue.
            if (_showQueue.Count >= 1 && !_isShowing)
            {
                _isShowing = true;
                _showQueue.Dequeue().Invoke();
            }
        }
        else
        {
            uiManager.HideDim();
            return;
        }
    }
    /// <summary>
    /// value is passed on to SetupItem as a long.
    /// </summary>
    public void Show(int id, int value)
    {
        _SpineAnim.gameObject.SetActive(false);
        _iconImage.gameObject.SetActive(false);
        _openAnim.gameObject.SetActive(false);
        _txt.text = "";
        _showQueue.Enqueue(() => StartCoroutine(Show_Iem(id, value)));
        if (_showQueue.Count >= 1 && !_isShowing)
        {
            _isShowing = true;
            _showQueue.Dequeue().Invoke();
        }
    }
    /// <summary>
    /// Each Show_Iem overload fills the slots, waits 0.2 s and then until every shown slot reports
    /// isLoaded, and only after that plays the show animation and enables the close buttons.
    /// </summary>
    private IEnumerator Show_Iem(DataResponsePB.ListGiftItemPB listGiftItemPB)
    {
        _openAnim.gameObject.SetActive(false);
        // The opening box gives way to the looping reward clip before the slots are filled.
        _SpineAnim.gameObject.SetActive(true);
        SetupItem(listGiftItemPB);
        _SpineAnim.AnimationState.SetAnimation(0, "Animation", true);
        yield return new WaitForSeconds(0.2f);
        // A slot that this display leaves hidden counts as ready; with three slots of which two
        // are shown, only those two must report isLoaded.
        yield return new WaitUntil(() => itemSlotUIs.TrueForAll(slot => slot.isLoaded || !slot.gameObject.activeSelf));
        // From here the icon stays inactive until the current loop of "Animation" completes and
        // the handler turns it on.
        LoadRewardItem();
        // Stops a sequence left from an earlier display so it cannot keep writing to the same icon
        // scale and alphas as the new one.
        _sequence?.Kill();
        PlayShowAnimation();
        // Undoes plain Show's disable once the slots are loaded and the show animation has begun.
        btnClose.enabled = true;
        btnClose1.enabled = true;
    }
    private IEnumerator Show_Iem(int id, int value)
    {
        _openAnim.gameObject.SetActive(false);
        _SpineAnim.gameObject.SetActive(true);
        SetupItem(id, value);
        _SpineAnim.AnimationState.SetAnimation(0, "Animation", true);
        yield return new WaitForSeconds(0.2f);
        yield return new WaitUntil(() => itemSlotUIs.TrueForAll(slot => slot.isLoaded || !slot.gameObject.activeSelf));
        LoadRewardItem();
        _sequence?.Kill();
        PlayShowAnimation();
        btnClose.enabled = true;
        btnClose1.enabled = true;
        
    }
    private IEnumerator Show_Iem(List<int> listUeTho, Dictionary<int, long> iteminfoList, List<DataResponsePB.EquipPB> equipPBs)
    {

        _openAnim.gameObject.SetActive(false);
        _SpineAnim.gameObject.SetActive(true);
        SetupItem(listUeTho, iteminfoList, equipPBs);
        _SpineAnim.AnimationState.SetAnimation(0, "Animation", true);
        yield return new WaitForSeconds(0.2f);
        yield return new WaitUntil(() => itemSlotUIs.TrueForAll(slot => slot.isLoaded || !slot.gameObject.activeSelf));
        LoadRewardItem();
        _sequence?.Kill();
        PlayShowAnimation();
        btnClose.enabled = true;
        btnClose1.enabled = true;
    }

    public void Show(DataResponsePB.GeneralItemPB[] listGiftItemPB)
    {
        _SpineAnim.gameObject.SetActive(false);
        _iconImage.gameObject.SetActive(false);
        _openAnim.gameObject.SetActive(false);
        _txt.text = "";
        // As in the ListGiftItemPB overload: a null array hides the dim and queues nothing.
        if (listGiftItemPB != null)
        {
            _showQueue.Enqueue(() => StartCoroutine(Show_Iem(listGiftItemPB)));
            if (_showQueue.Count >= 1 && !_isShowing)
            {
                _isShowing = true;
                _showQueue.Dequeue().Invoke();
            }
        }
        else
        {
            uiManager.HideDim();
            return;
        }
    }
    public void Show(Enum_AddNewItems enum_AddNewItems, Dictionary<int, long> iteminfoList, List<DataResponsePB.EquipPB> equipPBs, List<DataResponsePB.DeTuPB> detuPbs = null)
    {
        // The enum value's name is used as the localization key.
        var localStr = I2.Loc.ScriptLocalization.Get(enum_AddNewItems.ToString());

        // Any {0} in the localized text is filled with an empty string.
        _txt.text = string.Format(localStr, "");


        // The caption is set at call time, even when this display waits in the queue behind
        // another.
        _showQueue.Enqueue(() => StartCoroutine(Show_Iem(iteminfoList, equipPBs)));
        if (_showQueue.Count >= 1 && !_isShowing)
        {
            _isShowing = true;
            _showQueue.Dequeue().Invoke();
        }
    }
    private IEnumerator Show_Iem(DataResponsePB.GeneralItemPB[] listGiftItemPB)
    {
        _openAnim.gameObject.SetActive(false);
        _SpineAnim.gameObject.SetActive(true);
        SetupItem(listGiftItemPB);
        _SpineAnim.AnimationState.SetAnimation(0, "Animation", true);
        yield return new WaitForSeconds(0.2f);
        yield return new WaitUntil(() => itemSlotUIs.TrueForAll(slot => slot.isLoaded || !slot.gameObject.activeSelf));
        LoadRewardItem();
        _sequence?.Kill();
        PlayShowAnimation();
        btnClose.enabled = true;
        btnClose1.enabled = true;
    }
    private IEnumerator Show_Iem(Dictionary<int, long> iteminfoList, List<DataResponsePB.EquipPB> equipPBs)
    {

        _openAnim.gameObject.SetActive(false);

        // Unlike the other Show_Iem overloads, this one sets no clip on _SpineAnim, so the icon
        // reveal waits on the end of whatever its track already plays.
        _SpineAnim.gameObject.SetActive(true);
        SetupItem(iteminfoList, equipPBs);
        yield return new WaitForSeconds(0.2f);
        yield return new WaitUntil(() => itemSlotUIs.TrueForAll(slot => slot.isLoaded || !slot.gameObject.activeSelf));
        LoadRewardItem();
        _sequence?.Kill();
        PlayShowAnimation();
        btnClose.enabled = true;
        btnClose1.enabled = true;
    }
    public void LoadRewardItem()
    {

        // Each call adds one more handler to the Complete event; the handler only activates the
        // icon.
        _SpineAnim.AnimationState.Complete += SpannimCompleteCallback;
    }

    /// <summary>
    /// Puts the show animation's parts at their start: icon shrunk and hidden, spin, glow and
    /// text faded out.
    /// </summary>
    private void UIAnimInit()
    {
        _iconImage.gameObject.SetActive(false);
        _iconImage.transform.localScale = Vector3.zero;
        _spin.color = new Color(_spin.color.r, _spin.color.g, _spin.color.b, 0f);
        _innerGlow.color = new Color(_innerGlow.color.r, _innerGlow.color.g, _innerGlow.color.b, 0f);
        _txt.color = new Color(_txt.color.r, _txt.color.g, _txt.color.b, 0f);
    }

    /// <summary>
    /// End of the box-opening clip of plain Show: the box gives way to the looping reward clip
    /// and the close buttons work again.
    /// </summary>
    private void OpenAnim_Complete(TrackEntry trackEntry)
    {
        _openAnim.gameObject.SetActive(false);
        _SpineAnim.gameObject.SetActive(true);
        _SpineAnim.AnimationState.SetAnimation(0, "Animation", true);
        btnClose.enabled = true;
        btnClose1.enabled = true;
    }

    /// <summary>
    /// The reward clip has played through: the reward icon comes up.
    /// </summary>
    private void SpannimCompleteCallback(TrackEntry trackEntry)
    {
        _iconImage.gameObject.SetActive(true);
    }

    /// <summary>
    /// Scales the icon in while spin, glow and text fade in; then the icon's child turns and the
    /// glow pulses without end, until Close completes or kills these tweens.
    /// </summary>
    private void PlayShowAnimation()
    {
        // Resets to the hidden start values first, so each display scales the icon from 0 and
        // fades from alpha 0.
        UIAnimInit();
        _sequence = DOTween.Sequence();
        // All four tweens start together and last 0.3 s; OutBack lets the scale pass 1 briefly
        // before settling.
        _sequence.Append(_iconImage.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack));
        _sequence.Join(_spin.DOFade(1f, 0.3f));
        _sequence.Join(_innerGlow.DOFade(1f, 0.3f));
        _sequence.Join(_txt.DOFade(1f, 0.3f));
        _sequence.AppendCallback(() =>
        {
            // FastBeyond360 makes the -360 target a full turn every 4 s instead of no turn at all.
            _iconImage.transform.GetChild(0).DOLocalRotate(new Vector3(0f, 0f, -360f), 4f, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1);
            // The glow then pulses between full alpha and 0.5, one way per second, endlessly.
            _innerGlow.DOFade(0.5f, 1f).SetLoops(-1, LoopType.Yoyo);
        });
    }

    /// <summary>
    /// Type-3 gifts take slots from 0 in list order, type-4 gifts the next ones, then one slot per
    /// grouped id that occurred, with amounts summed. Example: type-1 gifts 40201 with Number 5 and
    /// 7 plus one type-3 gift: the equipment fills slot 0, and after the loop slot 1 shows 40201
    /// with 12.
    /// </summary>
    public void SetupItem(DataResponsePB.ListGiftItemPB listGiftItemPB)
    {
        AddSlots(listGiftItemPB.listGifts.Count);
        int countGold = 0;
        int countdaquy = 0;
        int countequip = 0;
        int countetu = 0;

        int countFood = 0;
        long Food = 0;

        int countSea = 0;
        long Sea = 0;
        int countFire = 0;
        long Fire = 0;
        int countLand = 0;
        long Land = 0;
        int countWind = 0;
        long Wind = 0;
        int countResource = 0;
        long Resource = 0;
        int countMaterial_drop_bless_electrolyte_crystal = 0;
        long Material_drop_bless_electrolyte_crystal = 0;
        int countMaterial_drop_bless_dragon_quartz = 0;
        long Material_drop_bless_dragon_quartz = 0;

        int countFish = 0;
        long Fish = 0;
        int countPlayMaterial = 0;
        long PlayMaterial = 0;
        int countMaterial_drop_bless_fire_Mercury = 0;
        long Material_drop_bless_fire_Mercury = 0;
        int countMaterial_drop_bless_wood_tulip = 0;
        long Material_drop_bless_wood_tulip = 0;

        int countOther = 0;
        long Other = 0;

        // These two hold summed amounts, not counts.
        long countdgold = 0;
        long countddaquy = 0;

        for (int i = 0; i < listGiftItemPB.listGifts.Count; i++)
        {
            var item = listGiftItemPB.listGifts[i];

            // Gifts whose infoId does not convert to a number are skipped.
            if (Utilities.ToLongValue(item.infoId.ToString()) == null)
            {
                continue;
            }

            // 12 is the type kept when no client item matches; it falls to the switch default, so
            // such a gift can only count through the daquy check below.
            var itemType = 12;
            var exchangeItemId = Utilities.ToLongValue(item.infoId.ToString());

            var targetStrId = (exchangeItemId).ToString();
            // Linear search of defaultItems for the entry with this ID; a match supplies the
            // target id and the type.
            var itemOnClient = ItemManager.defaultItems.Where(_ => _.ID == exchangeItemId).FirstOrDefault();

            if (itemOnClient != null)
            {
                targetStrId = Utilities.ToStringValue(itemOnClient.targetid);
                itemType = itemOnClient.type;
            }

            // Evaluated as (type 12 and target equal to DaQuyItemId's text) or target "101", so
            // target "101" counts whatever the type. Example: an unmatched gift with infoId 101
            // adds its Number here.
            if (itemType == 12 && targetStrId == DaQuyItemId.ToString() || targetStrId == "101")



            { countddaquy += item.Number; }

            var targetId = 0;

            // The switch below matches on infoId itself, not on the target id taken from the
            // client item.
            if (Utilities.ToIntValue(item.infoId.ToString()) == null)
                continue;
            else
                targetId = (int)Utilities.ToIntValue(item.infoId.ToString());



            switch (itemType)
            {
                case 1: 
                    {
                        // GoldItemId and 100 both add to the one gold total shown after the loop.
                        if (targetId == GoldItemId || targetId == 100)

                        { countGold++; countdgold += item.Number; }
                        else if (targetId == 40301)
                        {
                            countFood++;
                            Food += item.Number;
                        }
                        else if (targetId == 40201)
                        {
                            countSea++;
                            Sea += item.Number;
                        }
                        else if (targetId == 40202)
                        {
                            countFire++;
                            Fire += item.Number;
                        }
                        else if (targetId == 40203)
                        {
                            countLand++;
                            Land += item.Number;
                        }
                        else if (targetId == 40204)
                        {
                            countWind++;
                            Wind += item.Number;
                        }
                        else if (targetId == 40208)
                        {
                            countResource++;
                            Resource += item.Number;
                        }
                        else if (targetId == 40209)
                        {
                            countMaterial_drop_bless_electrolyte_crystal++;
                            Material_drop_bless_electrolyte_crystal += item.Number;
                        }
                        else if (targetId == 40210)
                        {
                            countMaterial_drop_bless_dragon_quartz++;
                            Material_drop_bless_dragon_quartz += item.Number;
                        }
                        else if (targetId == 40601)

                        {
                            countFish++;
                            Fish += item.Number;
                        }
                        else if (targetId == 40602)

                        {
                            countPlayMaterial++;
                            PlayMaterial += item.Number;
                        }
                        else if (targetId == 40607)

                        {
                            countMaterial_drop_bless_fire_Mercury++;
                            Material_drop_bless_fire_Mercury += item.Number;
                        }
                        else if (targetId == 40608)

                        {
                            countMaterial_drop_bless_wood_tulip++;
                            Material_drop_bless_wood_tulip += item.Number;
                        }
                        else
                        {
                            // Fallback branch: negative Numbers are skipped; qualities 11 to 16
                            // each fill slot countOther, a count of its own starting at 0; other
                            // qualities show nothing.
                            if (item.Number < 0)
                                continue;
                            ItemSlotUI equipItemSlotUi;
                            switch (item.Quality.ToString())
                            {
                                case "11":
                                    equipItemSlotUi = itemSlotUIs[countOther].GetComponent<ItemSlotUI>();
                                    itemSlotUIs[countOther].gameObject.SetActive(true);
                                    equipItemSlotUi.InitShowSmallInfo(item.infoId, item.Number);
                                    countOther++;
                                    Other = Other + item.Number;
                                    break;
                                case "12":
                                    equipItemSlotUi = itemSlotUIs[countOther].GetComponent<ItemSlotUI>();
                                    itemSlotUIs[countOther].gameObject.SetActive(true);
                                    equipItemSlotUi.InitShowSmallInfo(item.infoId, item.Number);
                                    countOther++;
                                    Other = Other + item.Number;
                                    break;
                                case "13":
                                    equipItemSlotUi = itemSlotUIs[countOther].GetComponent<ItemSlotUI>();
                                    itemSlotUIs[countOther].gameObject.SetActive(true);
                                    equipItemSlotUi.InitShowSmallInfo(item.infoId, item.Number);
                                    countOther++;
                                    Other = Other + item.Number;
                                    break;
                                case "14":
                                    equipItemSlotUi = itemSlotUIs[countOther].GetComponent<ItemSlotUI>();
                                    itemSlotUIs[countOther].gameObject.SetActive(true);
                                    equipItemSlotUi.InitShowSmallInfo(item.infoId, item.Number);
                                    countOther++;
                                    Other = Other + item.Number;
                                    break;
                                case "15":
                                    equipItemSlotUi = itemSlotUIs[countOther].GetComponent<ItemSlotUI>();
                                    itemSlotUIs[countOther].gameObject.SetActive(true);
                                    equipItemSlotUi.InitShowSmallInfo(item.infoId, item.Number);
                                    countOther++;
                                    Other = Other + item.Number;
                                    break;
                                case "16":
                                    equipItemSlotUi = itemSlotUIs[countOther].GetComponent<ItemSlotUI>();
                                    itemSlotUIs[countOther].gameObject.SetActive(true);
                                    equipItemSlotUi.InitShowSmallInfo(item.infoId, item.Number);
                                    countOther++;
                                    Other = Other + item.Number;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    break;
                case 3:
                    {
                        // Find can return null when no equip entry matches; the slot still gets
                        // the null passed to Init.
                        var equipPB = listGiftItemPB.Equip_Items.Find(_ => _.infoId == targetId);
                        // Equipment takes slots in the order it appears in the gift list, from 0.
                        var numequip = itemSlotUIs[countequip].GetComponent<ItemSlotUI>();
                        itemSlotUIs[countequip].gameObject.SetActive(true);
                        numequip.Init(equipPB);
                        countequip++;
                    }
                    break;
                case 4: 
                    {

                        // Matched by item.Theitemid against Id; it fills the slot after the
                        // equipment and earlier type-4 gifts, through that slot's DetuItemSlotUi
                        // component.
                        var detupb = listGiftItemPB.Detu_Items.Find(_ => _.Id == item.Theitemid);
                        itemSlotUIs[countequip + countetu].gameObject.SetActive(true);
                        var numtu = itemSlotUIs[countequip + countetu].GetComponent<DetuItemSlotUi>();
                        numtu.LoadItem(detupb);
                        countetu++;
                    }
                    break;
                default:
                    break;
            }
        }

        // The grouped slots after the loop keep going from countequip + countetu.
        if (countGold > 0)
            {
                var goldItemSlotUi = itemSlotUIs[countequip + countetu].GetComponent<ItemSlotUI>();
                itemSlotUIs[countequip + countetu].gameObject.SetActive(true);
                // Shown under GoldItemId with the summed amount.
                goldItemSlotUi.InitShowSmallInfo(GoldItemId, countdgold);
                countetu++;
            }
        if (countFood > 0)
        {
            var foodItemSlotUi = itemSlotUIs[countequip + countetu].GetComponent<ItemSlotUI>();
                itemSlotUIs[countequip + countetu].gameObject.SetActive(true);
            foodItemSlotUi.InitShowSmallInfo(40301, Food);
            countetu++;
        }
        if (countSea > 0)
        {
            var seaItemSlotUi = itemSlotUIs[countequip + countetu].GetComponent<ItemSlotUI>();
            itemSlotUIs[countequip + countetu].gameObject.SetActive(true);
            seaItemSlotUi.InitShowSmallInfo(40201, Sea);

            countetu++;
        }
        if (countFire > 0)
        {
            var fireItemSlotUi = itemSlotUIs[countequip + countetu].GetComponent<ItemSlotUI>();
            itemSlotUIs[countequip + countetu].gameObject.SetActive(true);
            fireItemSlotUi.InitShowSmallInfo(40202, Fire);

            countetu++;
        }
        if (countLand > 0)
        {
            var landItemSlotUi = itemSlotUIs[countequip + countetu].GetComponent<ItemSlotUI>();
            itemSlotUIs[countequip + countetu].gameObject.SetActive(true);
            landItemSlotUi.InitShowSmallInfo(40203, Land);
            countetu++;
        }
        if (countWind > 0)
        {
            var windItemSlotUi = itemSlotUIs[countequip + countetu].GetComponent<ItemSlotUI>();
            itemSlotUIs[countequip + countetu].gameObject.SetActive(true);
            windItemSlotUi.InitShowSmallInfo(40204, Wind);

            countetu++;
        }
        if (countResource > 0)
        {
            var resourceItemSlotUi = itemSlotUIs[countequip + countetu].GetComponent<ItemSlotUI>();
            itemSlotUIs[countequip + countetu].gameObject.SetActive(true);
            resourceItemSlotUi.InitShowSmallInfo(40208, Resource);

            countetu++;
        }
        if (countMaterial_drop_bless_electrolyte_crystal > 0)
        {
            var material_drop_bless_electrolyte_crystalItemSlotUi = itemSlotUIs[countequip + countetu].GetComponent<ItemSlotUI>();
            itemSlotUIs[countequip + countetu].gameObject.SetActive(true);
            material_drop_bless_electrolyte_crystalItemSlotUi.InitShowSmallInfo(40209, Material_drop_bless_electrolyte_crystal);

            countetu++;
        }
        if (countMaterial_drop_bless_dragon_quartz > 0)
        {
            var material_drop_bless_dragon_quartzItemSlotUi = itemSlotUIs[countequip + countetu].GetComponent<ItemSlotUI>();
            itemSlotUIs[countequip + countetu].gameObject.SetActive(true);
            material_drop_bless_dragon_quartzItemSlotUi.InitShowSmallInfo(40210, Material_drop_bless_dragon_quartz);

            countetu++;
        }
        if (countFish > 0)
        {
            var fishItemSlotUi = itemSlotUIs[countequip + countetu].GetComponent<ItemSlotUI>();
            itemSlotUIs[countequip + countetu].gameObject.SetActive(true);
            fishItemSlotUi.InitShowSmallInfo(40601, Fish);
            countetu++;
        }
        if (countPlayMaterial > 0)
        {
            var playmaterialItemSlotUi = itemSlotUIs[countequip + countetu].GetComponent<ItemSlotUI>();
            itemSlotUIs[countequip + countetu].gameObject.SetActive(true);
            playmaterialItemSlotUi.InitShowSmallInfo(40602, PlayMaterial);

            countetu++;
        }
        if (countMaterial_drop_bless_fire_Mercury > 0)
        {
            var material_drop_bless_fire_MercuryItemSlotUi = itemSlotUIs[countequip + countetu].GetComponent<ItemSlotUI>();
            itemSlotUIs[countequip + countetu].gameObject.SetActive(true);
            material_drop_bless_fire_MercuryItemSlotUi.InitShowSmallInfo(40607, Material_drop_bless_fire_Mercury);

            countetu++;
        }
        if (countMaterial_drop_bless_wood_tulip > 0)
        {
            var material_drop_bless_wood_tulipItemSlotUi = itemSlotUIs[countequip + countetu].GetComponent<ItemSlotUI>();
            itemSlotUIs[countequip + countetu].gameObject.SetActive(true);
            material_drop_bless_wood_tulipItemSlotUi.InitShowSmallInfo(40608, Material_drop_bless_wood_tulip);
            countetu++;
        }
        if (countddaquy > 0)
        {
            var daquyItemSlotUi = itemSlotUIs[countequip + countetu].GetComponent<ItemSlotUI>();
            itemSlotUIs[countequip + countetu].gameObject.SetActive(true);
            daquyItemSlotUi.InitShowSmallInfo(DaQuyItemId, countddaquy);
            countetu++;
        }
        // A non-empty fallback group only turns on one more slot; no Init is called on it.
        if (countOther > 0)
        {
            var playmaterialItemSlotUi = itemSlotUIs[countequip + countetu].GetComponent<ItemSlotUI>();
            itemSlotUIs[countequip + countetu].gameObject.SetActive(true);
            playmaterialItemSlotUi.gameObject.SetActive(true);
            countetu++;
        }
    }
    /// <summary>
    /// Makes the slots a display needs (one a gift) from the slot prefab under content, hidden
    /// until a gift fills one; Close destroys them again.
    /// </summary>
    private void AddSlots(int count)
    {
        // Only grows the list; when it already holds count slots or more, nothing is made.
        // Example: 2 slots and count 5 make 3 new ones.
        while (itemSlotUIs.Count < count)
        {
            var slot = Instantiate(itemSlotUIPrefabs, content).GetComponent<ItemSlotUI>();
            slot.gameObject.SetActive(false);
            itemSlotUIs.Add(slot);
        }
    }
    /// <summary>
    /// Always uses the first slot.
    /// </summary>
    public void SetupItem(int id, long value)
    {
        AddSlots(1);
        var itemSlotUi = itemSlotUIs[0].GetComponent<ItemSlotUI>();
        itemSlotUIs[0].gameObject.SetActive(true);
        itemSlotUi.InitShowSmallInfo(id, value);
    }
    /// <summary>
    /// Fills one slot per array element, in order, with its infoId and Number.
    /// </summary>
    public void SetupItem(DataResponsePB.GeneralItemPB[] listGiftItemPB)
    {
        AddSlots(listGiftItemPB.Length);
        int countetu = 0;
        for (int i = 0; i < listGiftItemPB.Length; i++)
        {
            var item = listGiftItemPB[i];

            ItemSlotUI equipItemSlotUi;

            // countetu is never changed here, so the slot index equals the array index.
            equipItemSlotUi = itemSlotUIs[i + countetu].GetComponent<ItemSlotUI>();
            itemSlotUIs[i + countetu].gameObject.SetActive(true);
            equipItemSlotUi.InitShowSmallInfo(item.infoId, item.Number);
        }
    }
    /// <summary>
    /// Dictionary entries take the first slots in enumeration order, equipment the slots after
    /// them. Example: 2 entries and 1 equipment fill slots 0 and 1 with items and slot 2 with the
    /// equipment.
    /// </summary>
    public void SetupItem(Dictionary<int, long> iteminfoList, List<DataResponsePB.EquipPB> equipPBs)
    {
        AddSlots(iteminfoList.Count + equipPBs.Count);
        int countetu = 0;
        foreach (var item in iteminfoList)
        {
            var itemId = item.Key;
            var itemQuantity = item.Value;

            ItemSlotUI equipItemSlotUi;

            equipItemSlotUi = itemSlotUIs[countetu].GetComponent<ItemSlotUI>();
            itemSlotUIs[countetu].gameObject.SetActive(true);
            equipItemSlotUi.InitShowSmallInfo(itemId, itemQuantity);

            countetu++;
        }

        int countEquip = 0;
        while (countEquip < equipPBs.Count)
        {
            var equip = equipPBs[countEquip];
            var numequip = itemSlotUIs[countetu + countEquip].GetComponent<ItemSlotUI>();
            itemSlotUIs[countetu + countEquip].gameObject.SetActive(true);
            numequip.Init(equip);
            countEquip++;
        }

    }
    /// <summary>
    /// Walks the ids in listUeTho order and takes the next slot only when an id resolves to
    /// something to show, so skipped ids leave no gap. Example: ids A (type 1, in iteminfoList), B
    /// (in neither source), C (type 3) fill slot 0 with A and slot 1 with C, and slot 2 stays
    /// hidden.
    /// </summary>
    public void SetupItem(List<int> listUeTho, Dictionary<int, long> iteminfoList, List<DataResponsePB.EquipPB> equipPBs)
    {
        AddSlots(listUeTho.Count);
        int countetu = 0;
        foreach (var item in listUeTho)
        {
            if(ItemManager.defaultItems.TryGetValue(item, out var tem))
            {
                int itemType = tem.type;
                switch (itemType)
                {
                    case 1: //vat pham
                        var itemToSend = item; 
                        long itemQuantity = 0;
                        // A type-1 id with no quantity in iteminfoList is skipped.
                        if (iteminfoList.TryGetValue(item, out itemQuantity) == false)
                            continue;
                        ItemSlotUI equipItemSlotUi;

                        equipItemSlotUi = itemSlotUIs[countetu].GetComponent<ItemSlotUI>();
                        itemSlotUIs[countetu].gameObject.SetActive(true);
                        equipItemSlotUi.InitShowSmallInfo(itemToSend, itemQuantity);

                        countetu++;
                        break;
                    case 3://trang bi
                        // First equipment with this infoId; when none matches, the null reaches
                        // Init.
                        var equip = equipPBs.Where(_ => _.infoId == item).FirstOrDefault();
                        var numequip = itemSlotUIs[countetu].GetComponent<ItemSlotUI>();
                        itemSlotUIs[countetu].gameObject.SetActive(true);
                        numequip.Init(equip);
                        countetu++;
                        break;
                    // Ids of other types show nothing.
                    default:
                        break;
                }
            }
            else
            {
                // Ids missing from defaultItems are looked up in iteminfoList first, then in
                // equipPBs; found in neither, they are skipped.
                if (iteminfoList.ContainsKey(item))
                {
                    ItemSlotUI equipItemSlotUi;

                    equipItemSlotUi = itemSlotUIs[countetu].GetComponent<ItemSlotUI>();
                    itemSlotUIs[countetu].gameObject.SetActive(true);
                    equipItemSlotUi.InitShowSmallInfo(item, iteminfoList[item]);

                    countetu++;
                }
                else
                {
                    var number =  equipPBs.Where(_ => (_.infoId == item)).FirstOrDefault();
                    if (number != null)
                    {
                        var numequip = itemSlotUIs[countetu].GetComponent<ItemSlotUI>();
                        itemSlotUIs[countetu].gameObject.SetActive(true);
                        numequip.Init(number);
                        countetu++;
                    }
                }
            }
        }
    }
}
