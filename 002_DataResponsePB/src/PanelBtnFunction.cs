/*
 * Builds the function menu's level-pack buttons from server data, and shows or hides menu buttons
 * according to VIP status and level. Outside OnCatBot, Start registers a handler with UiManager.
 * On the main thread that handler reloads the NapLevelList asset, filters the packs the player can
 * buy now, and lays out one button per pack in two rows. Buttons are pooled in napLevelButtons.
 * Each rebuild resets their click events, trims the surplus, reuses the rest and clones
 * btnNapLevel for any extra. A button's position in napLevelButtons is its index into the filtered
 * pack list.
 */
using System;
using System.Collections.Generic;
using DataResponsePB;
using DG.Tweening;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class PanelBtnFunction : Panelbase
{
    [SerializeField] private Button[] listfuncButton;
    [SerializeField] private Button btnClose;
    [SerializeField] private Button btnMenu;
    [SerializeField] private Button btnNapLevel;
    [SerializeField] private TextMeshProUGUI mocNapLevelText;
    [SerializeField] private Button btnVongQuay;
    [SerializeField] private RectTransform holderBtnRect;
    [SerializeField] private RectTransform holderBtnRect1;

    private List<NapLevelJson> napLevelInfos;
    private readonly List<Button> napLevelButtons = new List<Button>();
    private UnityEngine.Events.UnityAction<PhucLoiDataPB> receiveNapLevelJson;

    protected override void Start()
    {
        // Under OnCatBot the label gets a fixed text and no pack handler is registered, so no pack
        // buttons are ever built.
        if (GameManager.OnCatBot)
        {
            mocNapLevelText.text = "Mốc 50k";
        }
        else
        {
            // The previously stored delegate is removed first, so running Start again does not
            // register the handler twice; on the first run the field is still null.
            UiManager.Instance.RemoveHandleUpdateInfoNapLevel(receiveNapLevelJson);
        
            UiManager.Instance.AddHandleUpdateInfoNapLevel(receiveNapLevelJson = res =>
            {
                 // The work is queued to the main-thread dispatcher because the UI changes and
                 // asset loading below have to happen on Unity's main thread.
                 UnityMainThreadDispatcher.Instance().Enqueue(() =>
                {
                    Debug.Log(" Nhan Phan Hồi Nạp Level Json");

                    // The packs' static data, as PopupNapLevel reads it.
                    napLevelInfos = JsonConvert.DeserializeObject<List<NapLevelJson>>(LoadPrefab.Instance.Load<TextAsset>("NapLevelList").text);

                    UpdateNapLevelButtons(res);
                });
              
            });
        }

        btnClose.onClick.AddListener(OnClick_BtnClose);

    }

    private void UpdateNapLevelButtons(PhucLoiDataPB pb)
    {
        List<int[]> purchasablePacks = new List<int[]>();
        
        foreach (NapLevelJson info in napLevelInfos)
        {
            int packId = info.id;
            // The pack's purchase count selects its current tier: a pack bought twice uses
            // itemsPackages[2].
            ItemPackFromJson currentItemPack = info.itemsPackages[pb.BuyLvpacksCounting[packId]];

            // Status 1 is the non-trial case (see CheckTanThu). Trial players are checked against
            // AvailableForFreeTrial and everyone else against AvailableForNonFreeTrial, and the
            // level requirement must hold in both cases.
            if (GameManager.Instance.MyPlayerRef.GetProperties().PlayerLevel >= currentItemPack.requireLv
                && (GameManager.Instance.VipMain.Status != 1
                    ? currentItemPack.AvailableForFreeTrial
                    : currentItemPack.AvailableForNonFreeTrial))
            {
                // Each entry is {packId, tier index}; click handlers later read both values back
                // by position.
                purchasablePacks.Add(new []{packId, pb.BuyLvpacksCounting[packId]});
            }
        }
        
        RebuildNapLevelButtons(purchasablePacks);
    }

    private void RebuildNapLevelButtons(List<int[]> purchasablePacks)
    {
        // Trims buttons from the end of the pool, destroying their GameObjects, until only
        // totalCount remain.
        void DestroyNapLevelButtons(int pack1Count, int pack2Count, int totalCount)
        {
            while (napLevelButtons.Count > totalCount)
            {
                Destroy(napLevelButtons[^1].gameObject);
                napLevelButtons.RemoveAt(napLevelButtons.Count - 1);
            }
        }

        void InitializeNapLevelButton(Button btn)
        {
            btn.onClick.AddListener(() =>
            {
                btn.onClick.AddListener(() =>
                {
                    // The button's index in the pool equals its index in purchasablePacks, which
                    // holds the pack id and the tier.
                    UiManager.Instance.ShowPopupNapLevel(purchasablePacks[napLevelButtons.IndexOf(btn)][0]);

                    var packId = purchasablePacks[napLevelButtons.IndexOf(btn)][0];
                    var packData = napLevelInfos.Find(packInfo => packInfo.id == packId);

                    // The popup is found in the scene after ShowPopupNapLevel and filled with the
                    // items of the tier the player has reached.
                    FindObjectOfType<PopupNapLevel>().SetupPacksItem(packData.itemsPackages[purchasablePacks[napLevelButtons.IndexOf(btn)][1]], packId);
                });
            });
        }
        
        void MoveButton(Button btn, int row, int indexInRow)
        {
            // btnIndex counts across both rows, so a row-1 button continues after the row-0
            // buttons.
            var btnIndex = napLevelButtons.IndexOf(btn);
            
            var rowRect = row == 0 ? holderBtnRect : holderBtnRect1;
            var parentHolder = rowRect.GetChild(0);
            var minSize = new Vector2(173, 40);
            
            float xSize = Mathf.Abs(minSize.x);
            float ySize = rowRect.rect.height;
            // indexInRow is the row's button count here. Example: a row 800 wide holding 2 buttons
            // gives (800-346)/3/173 ≈ 0.875, so pool button 1 lands at x ≈ 173.875.
            float xPadding = (rowRect.rect.width - minSize.x * indexInRow) / (indexInRow + 1) / minSize.x;

            RectTransform rectOfIconHolder = btn.transform as RectTransform;
            rectOfIconHolder.localScale = Vector3.one;
            // The button is 173 wide and as tall as its row.
            rectOfIconHolder.sizeDelta = new Vector2(xSize, ySize);
            var pos = rectOfIconHolder.localPosition;
            pos.x = xPadding * btnIndex + xSize * btnIndex;
            rectOfIconHolder.localPosition = pos;
            // SetParent keeps the world position by default, so the x set above applies in the
            // button's current parent space and is then kept in world terms.
            rectOfIconHolder.SetParent(parentHolder);
        }
        
        // Every pooled button's event is reset first, so listeners from earlier rebuilds, which
        // captured the old pack list, can no longer fire.
        ClearNapLevelButtons();

        // Only ids 100 (first row) and 300 (second row) are counted toward the buttons.
        int pack1Count = purchasablePacks.FindAll(pack => pack[0] == 100).Count;
        int pack2Count = purchasablePacks.FindAll(pack => pack[0] == 300).Count;
        int totalCount = pack1Count + pack2Count;

        // When there is nothing to buy, the template button is hidden and the pool is left as it
        // is, with its buttons stripped of listeners.
        if (totalCount <= 0)
        {
            btnNapLevel.gameObject.SetActive(false);
            
            return;
        }

        DestroyNapLevelButtons(pack1Count, pack2Count, totalCount);

        for (int i = 0; i < totalCount; i++)
        {
            // Pooled buttons are reused first; after that the template is cloned under the parent
            // of the first row holder.
            var btn = i < napLevelButtons.Count ? napLevelButtons[i] : Instantiate(btnNapLevel, holderBtnRect.parent);
            btn.gameObject.SetActive(true);

            // Every button is wired here, the reused ones again after the clear gave them a fresh
            // event.
            InitializeNapLevelButton(btn);
            if (i >= napLevelButtons.Count)
            {
                napLevelButtons.Add(btn);
            }
            
            SetNapLevelButtonText(btn, purchasablePacks[i][0]);

            // The first pack1Count entries go to row 0, so the split relies on id-100 packs coming
            // before id-300 packs in the JSON's order.
            if (i < pack1Count)
            {
                MoveButton(btn, 0, pack1Count);
            }
            else
            {
                MoveButton(btn, 1, pack2Count);
            }
        }
    }

    /// <summary>
    /// level is a pack id here: 100 gets the first label and any other id gets the second.
    /// </summary>
    private void SetNapLevelButtonText(Button btn, int level)
    {
        // The label is found by name anywhere under the button.
        var txtLevel = Utilities.FindDeepChild(btn.transform, "txtNapLevel").GetComponent<TextMeshProUGUI>();
        
        txtLevel.text = $"{(level == 100 ? "Mốc Đầu Tiên" : "Mốc Thứ Hai")}\n" +
                        "Mốc 50k";
    }

    private void ClearNapLevelButtons()
    {
        foreach (var btn in napLevelButtons)
        {
            btn.onClick.RemoveAllListeners();
            // RemoveAllListeners leaves listeners set in the inspector in place; replacing the
            // event object drops those as well.
            btn.onClick = new Button.ButtonClickedEvent();
        }
    }

    public void Close()
    {
        // Destroys whichever panel UiManager.Instance.panelBtnFunction refers to, rather than this
        // component directly.
        if (UiManager.Instance.panelBtnFunction != null)
        {
            Destroy(UiManager.Instance.panelBtnFunction.gameObject);
        }
    }

    public void CheckTanThu(DataResponsePB.VipDataPB vipDataPB)
    {
        if (vipDataPB.Status == 1)//không trải nghiệm
        {
            listfuncButton[1].gameObject.SetActive(true);
            listfuncButton[4].gameObject.SetActive(true);
            btnVongQuay.gameObject.SetActive(true);
            btnNapLevel.gameObject.SetActive(true);
        }
        else
        {
            // Trial players below level 30 lose function buttons 0 to 8 and the wheel, so
            // listfuncButton needs at least nine entries; the nap-level button is left as it is.
            if (GameManager.Instance.MyPlayerRef.GetProperties().PlayerLevel < 30)
            {
                listfuncButton[0].gameObject.SetActive(false);
                listfuncButton[1].gameObject.SetActive(false);
                listfuncButton[2].gameObject.SetActive(false);
                listfuncButton[3].gameObject.SetActive(false);
                listfuncButton[4].gameObject.SetActive(false);
                listfuncButton[5].gameObject.SetActive(false);
                listfuncButton[6].gameObject.SetActive(false);
                listfuncButton[7].gameObject.SetActive(false);
                listfuncButton[8].gameObject.SetActive(false);
                btnVongQuay.gameObject.SetActive(false);
            }
            else
            {
                // From level 30, trial players get the same buttons as non-trial players.
                listfuncButton[1].gameObject.SetActive(true);
                listfuncButton[4].gameObject.SetActive(true);
                btnVongQuay.gameObject.SetActive(true);
                btnNapLevel.gameObject.SetActive(true);
            }
        }
    }
    public void ActiveBtnClose(bool set)
    {
        if (btnClose != null)
        {
            btnClose.gameObject.SetActive(set);
        }
    }
    public void OnClick_BtnClose()
    {
    }

  

    public override void Dispose()
    {
       
    }
    public override void Init()
    {
        
    }
}
