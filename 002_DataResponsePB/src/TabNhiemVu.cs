/*
 * Shows the player's quest details in a popup with four header tabs and runs the quest action
 * buttons. Init binds header buttons 0 to 3 to the main, side, daily and hidden tabs, and each
 * header also swaps sprites through OnClick_Header_Btn. Init also subscribes UpdateInfoMission to
 * GameManager's mission updates, and Dispose removes that subscription. Each tab shows its own
 * action-button group and sends a MISSION_DATA request; UpdateInfoMission then fills the
 * requirement, progress, description, buttons and reward slots. Show and Close tween the popup
 * root's scale and CanvasGroup alpha, and Close calls base.Close only when its fade finishes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using DG.Tweening;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public partial class TabNhiemVu : PopupBase
{
    /// <summary>
    /// Killed at the start of both Show and Close before new tweens are started.
    /// </summary>
    private Tween scalePopupTween;
    private bool _runningScale;
    [SerializeField] private Transform _rootTween;
    [SerializeField] private Sprite onSpriteBtn;
    [SerializeField] private Sprite offSpriteBtn;
    /// <summary>
    /// Order matters: Init binds index 0 to the main tab, 1 to side, 2 to daily and 3 to hidden;
    /// any header past index 3 only gets the sprite swap.
    /// </summary>
    [SerializeField] private List<Button> listBtnHeader;
    [SerializeField] private Button CloseBtn;
    [SerializeField] private TMP_Text _txtProcessLvl;
    [SerializeField] private TMP_Text _txtProcessTitle;
    [SerializeField] private TMP_Text _txtNoiDung;
    [SerializeField] private TMP_Text _txtYeuCau;
    [SerializeField] private TMP_Text _txtTraNhiemVu;

    /// <summary>
    /// Built in Init from the ContentSizeFitter components on the description and requirement
    /// texts.
    /// </summary>
    private List<ContentSizeFitter> _listfitter;
    /// <summary>
    /// Reward slots filled in order by DisplayAllRewards; their count caps how many rewards can
    /// appear.
    /// </summary>
    [SerializeField] private ItemSlotUI[] _itemSlot;
    [SerializeField] private Button _btnZoom;
    [SerializeField] private Transform _contentMap;
    /// <summary>
    /// Matched by IdMap in SetupMap, and each one is disposed in Dispose.
    /// </summary>
    public ItemSelectInWorldMap[] itemSelectInWorldMaps;
    private Button lastbtnHeader;
    /// <summary>
    /// Stored by UpdateWorldMap together with myMapinfo; nothing is redrawn when they change.
    /// </summary>
    private PlayerProperties myPlayerProperties;
    /// <summary>
    /// The map that SetupMap starts from and that picks the branch taken in
    /// Onclick_DichChuyenNhiemVu.
    /// </summary>
    private MapInfo myMapinfo;
    [SerializeField] private Button btnSkipNv;
    [SerializeField] private Button btnDiLamNv;
    [SerializeField] private Button btnCompleteNv;
    [SerializeField] private Button btnAutoNvC;

    [SerializeField] private Button btnNhanNvHN;
    [SerializeField] private Button btnHuyNvHN;
    [SerializeField] private Button btnCompleteNvHN;
    [SerializeField] private Button btnAutoNvHN;
    [SerializeField] private Button btnNhanNvAn;
    [SerializeField] private Button btnDoiNvAn;
    [SerializeField] private Button btnCompleteNvAn;
    /// <summary>
    /// Map id of the last quest passed to UpdateInfoMission.
    /// </summary>
    private int idMapNhiemVu;
    /// <summary>
    /// Action groups for the main, daily and hidden tabs; each ShowUi method turns on at most one
    /// of them, and the side tab turns on none.
    /// </summary>
    [SerializeField] private GameObject objBtnThaotac;
    [SerializeField] private GameObject objThaoTacHangNgay;
    [SerializeField] private GameObject objThaotacAn;
    [SerializeField] private GameObject[] objMapHanhTinh;
    [SerializeField] private RectTransform mapRoot;
    [SerializeField] private RectTransform currentNode;
    [SerializeField] private RectTransform centerNode;
    /// <summary>
    /// Set true on the first press of a complete button; nothing in this class sets it back to
    /// false, so later presses only show the processing notice.
    /// </summary>
    private bool endMission = false;
    /// <summary>Size of the world-map view that SetInfoFirst fits the map asset into.</summary>
    private Vector2 mapOfsetSize;
    private Vector2 MapOfsetSize => mapOfsetSize;

    /// <summary>
    /// Walks up the parents from this transform to the first one named "Root" or tagged
    /// "PopupRoot"; returns null when the top is passed without a match.
    /// </summary>
    private Transform GetPopupRoot()
    {
        var trans = transform;
        while (trans != null && !(trans.name == "Root" || trans.CompareTag("PopupRoot")))
            trans = trans.parent;
        return trans;
    }

    public override void Close()
    {
        // With no popup root or no CanvasGroup, base.Close runs at once with no animation.
        scalePopupTween?.Kill();

        var root = GetPopupRoot();
        if (root == null)
        {
            base.Close();
            return;
        }

        var popup = root.transform;
        var canvasGroup = popup.GetComponent<CanvasGroup>();
        if (canvasGroup == null)
            canvasGroup = GetComponent<CanvasGroup>();

        if (canvasGroup == null)
        {
            base.Close();
            return;
        }

        _runningScale = false;
        // Kills Show's opening tweens on the same targets so the closing scale and fade start from
        // the current values without competing with them.
        popup.DOKill();
        canvasGroup.DOKill();

        // Close takes 0.18 seconds, shorter than the 0.24 seconds Show uses to open.
        const float duration = 0.18f;

        popup.DOScale(new Vector3(0.92f, 0.92f, 1f), duration)
            .SetEase(Ease.InBack);

        // Only the fade's OnComplete closes the popup; the scale tween has no callback. Input is
        // switched off there, and Show switches it back on.
        canvasGroup.DOFade(0f, duration)
            .SetEase(Ease.InOutQuad)
            .OnComplete(() =>
            {
                canvasGroup.interactable = false;
                canvasGroup.blocksRaycasts = false;

                base.Close();
            });
    }

    public override void Dispose()
    {
        CloseBtn.onClick.RemoveAllListeners();
        _btnZoom.onClick.RemoveAllListeners();

        foreach (var header in listBtnHeader)
        {
            header.onClick.RemoveAllListeners();
        }

        btnDiLamNv.onClick.RemoveAllListeners();
        btnAutoNvC.onClick.RemoveAllListeners();
        btnNhanNvHN.onClick.RemoveAllListeners();
        btnHuyNvHN.onClick.RemoveAllListeners();
        btnAutoNvHN.onClick.RemoveAllListeners();
        btnNhanNvAn.onClick.RemoveAllListeners();
        btnDoiNvAn.onClick.RemoveAllListeners();
        btnCompleteNvHN.onClick.RemoveAllListeners();
        btnCompleteNv.onClick.RemoveAllListeners();
        // Pairs with the AddSub_UpdateInfoMission call in Init.
        GameManager.Instance.RemoveSub_UpdateInfoMission(UpdateInfoMission);


        foreach (var itemSelectInWorldMap in itemSelectInWorldMaps)
        {
            itemSelectInWorldMap.Dispose();
        }
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        // Looks up the fitters on the two text objects; GetComponent gives null for a text that
        // has none.
        _listfitter = new() { _txtNoiDung.GetComponent<ContentSizeFitter>(), _txtYeuCau.GetComponent<ContentSizeFitter>() };

        CloseBtn.onClick.AddListener(Close);
        // UnityEvent listeners run in the order they were added, so a header click sends the tab's
        // request before OnClick_Header_Btn swaps the sprites.
        for (var i = 0; i < listBtnHeader.Count; i++)
        {
            var btn = listBtnHeader[i];
            if (i == 0)
            {
                btn.onClick.AddListener(ShowUiChinhTuyen);
            }
            else if (i == 1)
            {
                btn.onClick.AddListener(ShowUiPhuTuyen);
            }
            else if (i == 2)
            {
                btn.onClick.AddListener(ShowUiHangNgay);
            }
            else if (i == 3)
            {
                btn.onClick.AddListener(ShowUiNhiemVuAn);
            }

            // btn is declared inside the loop, so each lambda captures its own button and not the
            // last one.
            btn.onClick.AddListener(() => OnClick_Header_Btn(btn));

            btn.transform.GetComponent<RectTransform>().transform.DOKill();
        }

        // The three go buttons share Onclick_DichChuyenNhiemVu, and both complete buttons share
        // OnClick_BoQuaNhiemVu.
        btnDiLamNv.onClick.AddListener(Onclick_DichChuyenNhiemVu);
        btnAutoNvC.onClick.AddListener(OnClick_TuDongNhiemVuChinh);
        btnNhanNvHN.onClick.AddListener(Onclick_DichChuyenNhiemVu);
        btnHuyNvHN.onClick.AddListener(OnClick_HuyNhiemVuHangNgay);
        btnAutoNvHN.onClick.AddListener(OnClick_TuDongNhiemVuHangNgay);
        btnNhanNvAn.onClick.AddListener(Onclick_DichChuyenNhiemVu);
        btnDoiNvAn.onClick.AddListener(OnClick_DoiNVan);
        btnCompleteNvHN.onClick.AddListener(OnClick_BoQuaNhiemVu);
        btnCompleteNv.onClick.AddListener(OnClick_BoQuaNhiemVu);
        // The missions the server sends are shown here.
        GameManager.Instance.AddSub_UpdateInfoMission(UpdateInfoMission);

        // Clears the UI selection, closes this popup, opens the world map popup and closes the
        // sub-menu, in that order.
        _btnZoom.onClick.AddListener(() =>
        {
            EventSystem.current.SetSelectedGameObject(null);
            Close();
            _uiManager.ShowPopupWorldMap();
            GameManager.Instance.CallSub_OpenSubMenu(SubMenuType.closeSubmenu);
        });

        // Sets the main tab's layout and sends the first MISSION_DATA request; the header sprites
        // are left as they are.
        ShowUiChinhTuyen();
    }

    private void FocusCurrentMap()
    {
    }

    public override void Show()
    {
        // The map content is hidden and put back under this popup; worldPositionStays false keeps
        // its local position, rotation and scale values.
        _contentMap.gameObject.SetActive(false);
        _contentMap.SetParent(transform, false);

        gameObject.SetActive(true);
        // Opening the mission tab is a step of the first mission.
        GameManager.Instance.MissionData?.CheckSendMission_1(Enum_Step_Mission_1.TAB_NHIEM_VU);

        var root = GetPopupRoot();
        var canvasGroup = root.GetComponent<CanvasGroup>();

        scalePopupTween?.Kill();
        _runningScale = true;

        var popup = root.transform;
        popup.DOKill();
        canvasGroup.DOKill();

        // Opens from 0.88 scale and zero alpha to full size over 0.24 seconds, with OutBack giving
        // a small overshoot.
        popup.localScale = Vector3.one * 0.88f;
        canvasGroup.alpha = 0f;

        // Input is enabled at the start of the fade, undoing what Close switched off.
        canvasGroup.interactable = true;
        canvasGroup.blocksRaycasts = true;

        const float duration = 0.24f;

        popup.DOScale(Vector3.one, duration)
            .SetEase(Ease.OutBack);

        canvasGroup.DOFade(1f, duration)
            .SetEase(Ease.InOutQuad);
    }

    public void UpdateWorldMap(MapInfo mapInfo, PlayerProperties playerProperties)
    {
        myPlayerProperties = playerProperties;
        myMapinfo = mapInfo;
    }

    /// <summary>
    /// Visits the map graph depth-first from the current map, going at most 10 levels deep. Visits
    /// are tracked by NameMap, so a cycle or a map reached twice is only processed once.
    /// </summary>
    private void SetupMap()
    {
        const int maxDepth = 10;
        var visited = new HashSet<string>();
        // The root map is marked before any neighbour is visited.
        ActivateMapItem(myMapinfo, 0, centerNode.localPosition);
        VisitNeighbours(myMapinfo, 0);

        void VisitNeighbours(MapInfo currentMapInfo, int currentDepth)
        {
            if (currentMapInfo == null || currentDepth > maxDepth ||
                currentMapInfo.NameMap == null || !visited.Add(currentMapInfo.NameMap))
            {
                return;
            }

            // Ids with no MapInfos entry become null and are skipped by the check below.
            foreach (var neighbor in currentMapInfo.IdMapTeleports.Select(id => GameManager.Instance.MapInfos.GetValueOrDefault(id)))
            {
                if (neighbor == null || string.IsNullOrEmpty(neighbor.NameMap))
                {
                    continue;
                }

                var down = false;
                // Skips a neighbour when any world-map item already has its IdMap.
                for (var i = 0; i < itemSelectInWorldMaps.Length; i++)
                {
                    if (itemSelectInWorldMaps[i].IdMap == neighbor.IdMap)
                    {
                        down = true;
                    }
                }

                if (down)
                {
                    continue;
                }

                // A neighbour already in visited is skipped here, before the current map is marked
                // again for it.
                if (visited.Contains(neighbor.NameMap))
                {
                    continue;
                }

                // Marks the map being left, not the neighbour: a neighbour is only marked once its
                // own loop finds a further neighbour to step into.
                uiManager.GetPopup<PopupWorldMap>()?.UpdateWorldMapButtonActive(currentMapInfo.IdMap);

                ActivateMapItem(currentMapInfo, currentDepth, null);
                VisitNeighbours(neighbor, currentDepth + 1);
            }
        }

        // Marks at most one item, since the loop breaks at the first entry with the map's IdMap;
        // when no entry matches, nothing happens.
        void ActivateMapItem(MapInfo mapInfo, int depth, Vector2? position)
        {
            foreach (var itemSelect in itemSelectInWorldMaps)
            {
                if (itemSelect.IdMap != mapInfo.IdMap)
                    continue;

                uiManager.GetPopup<PopupWorldMap>()?.UpdateWorldMapButtonActive(itemSelect.IdMap);
                break;
            }
        }
    }

    // đây là onclick menu
    private void OnClick_Header_Btn(Button btn)
    {
        // Buttons are compared by reference, so exactly the clicked header gets onSpriteBtn and
        // every other header gets offSpriteBtn.
        lastbtnHeader = btn;
        for (var i = 0; i < listBtnHeader.Count; i++)
        {
            var item = listBtnHeader[i];
            if (listBtnHeader[i] == btn)
            {
                SetButtonState(btn);
                continue;
            }

            SetbtnOnButtonOff(item);
        }
    }

    // The selected header shows onSpriteBtn, the others offSpriteBtn (as in TabNhanVat).
    private void SetButtonState(Button btn)
    {
        btn.GetComponent<Image>().sprite = onSpriteBtn;
    }

    private void SetbtnOnButtonOff(Button btn)
    {
        btn.GetComponent<Image>().sprite = offSpriteBtn;
    }

    private void ShowUiChinhTuyen()
    {
        // Main tab: only the main action group is shown.
        objBtnThaotac.SetActive(true);
        objThaoTacHangNgay.SetActive(false);
        objThaotacAn.SetActive(false);
        requestNetWork();
    }

    // The same MISSION_DATA request UiManager.ShowTabNhiemVu sends when it opens this popup.
    private void requestNetWork()
    {
        NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.MISSION_DATA);
    }

    private void ShowUiPhuTuyen()
    {
        // Side tab: all three action groups are hidden.
        requestNetWork();
        objBtnThaotac.SetActive(false);
        objThaoTacHangNgay.SetActive(false);
        objThaotacAn.SetActive(false);
    }

    private void ShowUiNhiemVuAn()
    {
        // Hidden tab: only the hidden-quest group is shown.
        objBtnThaotac.SetActive(false);
        objThaoTacHangNgay.SetActive(false);
        objThaotacAn.SetActive(true);
        requestNetWork();
    }

    private void ShowUiHangNgay()
    {
        // Daily tab: only the daily group is shown.
        requestNetWork();
        objBtnThaotac.SetActive(false);
        objThaoTacHangNgay.SetActive(true);
        objThaotacAn.SetActive(false);
    }

    /// <summary>
    /// Fills the requirement line, progress and rewards from one quest. The player's level picks
    /// the colour: below MinLevel is red, inside the range is green, above MaxLevel is red (a
    /// negative MaxLevel sets no upper limit). A red requirement also stops auto-questing.
    /// </summary>
    private void UpdateInfoMission(Struct_MissionInfo info)
    {
        idMapNhiemVu = info.MapId;

        // Example: level 15 with MinLevel 20 gives "Level 20" in red and ends auto-questing.
        if (GameManager.Instance.MyPlayerRef.GetMyProperties().PlayerLevel < info.MinLevel)
        {
            var range = "Level " + info.MinLevel;
            _txtYeuCau.text = "Yêu Cầu: " + range;
            _txtYeuCau.color = Color.red;
            GameManager.Instance.AutoNvc.EndAuto();
        }
        else if (info.MaxLevel < 0 || GameManager.Instance.MyPlayerRef.GetMyProperties().PlayerLevel <=
                 info.MaxLevel)
        {
            // Example: MinLevel 10 and MaxLevel 30 give "Level 10-30"; MaxLevel -1, or any value
            // above 999999999, gives "Level 10".
            var range = !(info.MaxLevel >= 0) || !(info.MaxLevel <= 999999999)
                ? "Level " + info.MinLevel
                : "Level " + info.MinLevel + "-" + info.MaxLevel;
            _txtYeuCau.text = "Yêu Cầu: " + range;
            _txtYeuCau.color = Color.green;

            // Only the green case clears isSchedulemisWorld.
            GameManager.Instance.AutoNvc.isSchedulemisWorld = false;
        }
        else
        {
            // Above the range only MaxLevel is shown; for example, level 40 with MaxLevel 30 gives
            // "Level 30" in red.
            var range = "Level " + info.MaxLevel;
            _txtYeuCau.text = "Yêu Cầu: " + range;
            _txtYeuCau.color = Color.red;
            GameManager.Instance.AutoNvc.EndAuto();
        }


        // Cleared first, so a quest without progress counting leaves the progress line empty.
        _txtProcessLvl.text = "";
        _txtNoiDung.text = "";


        string content;
        bool showAllReward = false;

        // Only the hidden and daily quest ids get a progress count; every other quest shows its
        // Description, all rewards and the button swap.
        if (info.IdMission == (int)MissionDefineCacheKey.AneMissionId ||
            info.IdMission == (int)MissionDefineCacheKey.HangNgayMissionId)
        {
            var currentCount = info.TotalCurrentCount;
            var targetCount = info.NumberToCompleteMission;

            // Example: 3 of 5 gives "(3/5)"; the title is set to "0%" on this path whatever the
            // count.
            _txtProcessLvl.text = $"({currentCount}/{targetCount})";
            _txtProcessTitle.text = "0%";

            // With status 1, the daily quest picks its text from the count, and the hidden quest
            // uses its Description.
            if (info.Status == 1)
            {
                if (info.IdMission == (int)MissionDefineCacheKey.HangNgayMissionId)
                {
                    // A count strictly between 0 and the target names the first sub-mission's
                    // monster; a count of 0, or one at or above the target, names the quest's map.
                    if (currentCount > 0 && currentCount < targetCount)
                    {
                        var subMissions = ConvertStringToStructSubMissionInfo(info.SubMissionDescs);
                        // With no sub-missions the monster name is empty.
                        var monsterName = subMissions.Count > 0
                            ? subMissions[0].targetMonster.HPMonster
                            : "";

                        content = $"Săn {targetCount} loại ({monsterName})\n" +
                                  $"Cần đủ Level của {targetCount} Loại";
                    }
                    else
                    {
                        var mapInfoRepo = GameManager.Instance.MapInfos;
                        var mapMission = mapInfoRepo?.GetValueOrDefault(info.MapId);
                        // When MapInfos is missing or has no entry for MapId, the map name is
                        // empty.
                        var mapName = mapMission?.NameMap ?? "";

                        content = $"Đến <color=yellow>{mapName}</color> \n" +
                                  $"Cần đủ Level của <b><color=#FF3800>{targetCount} Loại</b></color>";
                    }
                }
                else
                {
                    content = info.Description ?? "";
                }

                // Buttons are swapped only once the count reaches the target; before that they
                // keep their previous state, and only the first reward is shown.
                if (currentCount >= targetCount)
                {
                    SwapBtnMission(info.Status);
                }
            }
            else
            {
                // Any status other than 1 shows every reward and swaps the buttons at once.
                content = info.Description ?? "";
                showAllReward = true;

                SwapBtnMission(info.Status);
            }
        }
        else
        {
            content = info.Description ?? "";
            showAllReward = true;

            SwapBtnMission(info.Status);
        }

        _txtNoiDung.text = content;

        // showAllReward is false only on the status-1 path of the two counted quest ids.
        DisplayAllRewards(GetItemShowReward(info), showAllReward);
    }

    private void Add_LogNhiemVu(string log, int idMap)
    {
    }


    /// <summary>
    /// With no map known, this falls back to the move to the current quest's map. The LINH_THU map is
    /// reached by asking for a map change instead of walking there.
    /// </summary>
    private void Onclick_DichChuyenNhiemVu()
    {
        // Clears the UI selection so the pressed button does not stay selected.
        EventSystem.current.SetSelectedGameObject(null);
        if (myMapinfo == null)
        {
            GameManager.Instance.Onclick_DiChuyen();
            return;
        }

        if (myMapinfo.IdMap == LINH_THU_MAP_ID)
        {
            GameManager.Instance.SendJoinMapById(LINH_THU_MAP_ID);
            return;
        }

        // The popup closes only when the player is not already moving; the move is requested in
        // both cases.
        if (!GameManager.Instance.isMove)
        {
            Close();
        }

        GameManager.Instance.Onclick_DiChuyen();
    }

    private void OnClick_TuDongNhiemVuHangNgay()
    {
        // Daily auto-questing is locked below level 20. From level 20 it opens the boss and dungeon window (PhoBan).
        if (GameManager.Instance.MyPlayerRef.GetMyProperties().PlayerLevel < 20)
        {
            CanvasNotice.Instance.ShowTextNotice("Chức Năng Mở Từ Cấp 20");
        }
        else
        {
            uiManager.showPopupPhoBan();
            return;
        }
    }

    /// <summary>
    /// Needs AutoNvc and level 20. When no automation is running, it starts the main mission at
    /// once and closes. Otherwise it shows a notice with a Yes/No choice whose yes-action runs the
    /// same start steps, and the popup closes without waiting for the answer.
    /// </summary>
    private void OnClick_TuDongNhiemVuChinh()
    {
        var autoMission = GameManager.Instance.AutoNvc;
        if (autoMission == null)
        {
            CanvasNotice.Instance.ShowTextNotice("Không tìm thấy hệ thống làm nhiệm vụ!");
            return;
        }

        if (GameManager.Instance.MyPlayerRef.GetMyProperties().PlayerLevel < 20)
        {
            CanvasNotice.Instance.ShowTextNotice("Chức Năng Mở Từ Cấp 20");
            return;
        }

        // Falls back to mission id 0 when no current main mission is known.
        int mainMissionId = GameManager.Instance.MissionData?.GetMissionInfoCurrent()?.id ?? 0;

        // Any one of the four flags counts as running.
        bool wasRunning =
            autoMission.AutoStarted ||
            autoMission.isRunrunFull ||
            autoMission.isRunrunMini ||
            autoMission.isRunrunMinii;

        if (!wasRunning)
        {
            // Order of the start: enable the setting, cancel other automation silently, show the
            // notice, then force-start the main mission with task 0 and mission type 1.
            GameManager.Instance.GetSetting().autoMainMission = true;

            autoMission.CancelAutomationByUIEx(
                keepManualCombat: false,
                keepHungerCheck: false,
                keepGYMAutoCombat: false,
                showMessage: false
            );

            CanvasNotice.Instance.ShowTextThongBao("Nhiệm Vụ Chính");

            autoMission.ForcestartMission(
                mainMissionId,
                IdTask: 0,
                isMainMission: true,
                missionType: 1,
                needCheckBuff: false
            );

            Close();
            return;
        }

        string title;
        string message;

        // AutoStarted and isRunrunFull get an information title; isRunrunMini or isRunrunMinii
        // gets a confirmation. All three still offer the same restart.
        if (autoMission.AutoStarted)
        {
            title = "Thông báo";
            message = "Đang làm Nhiệm vụ chính rồi";
        }
        else if (autoMission.isRunrunFull)
        {
            title = "Thông báo";
            message = "Đang tự động luyện cấp";
        }
        else
        {
            title = "Xác nhận";
            message = "Bạn đang làm nhiệm vụ khác, bạn có muốn đổi sang làm Nhiệm vụ chính không?";
        }

        CanvasNotice.Instance.ShowNoticeYesNo(
            title + "\n" + message,
            () =>
            {
                GameManager.Instance.GetSetting().autoMainMission = true;

                autoMission.CancelAutomationByUIEx(
                    keepManualCombat: false,
                    keepHungerCheck: false,
                    keepGYMAutoCombat: false,
                    showMessage: false
                );

                CanvasNotice.Instance.ShowTextThongBao("Nhiệm Vụ Chính");

                autoMission.ForcestartMission(
                    mainMissionId,
                    IdTask: 0,
                    isMainMission: true,
                    missionType: 1,
                    needCheckBuff: false
                );
            }
        );

        Close();
    }


    /// <summary>
    /// Closes the quest HUD panel and calls its Onclick_Bodem; nothing happens when
    /// uiManager.nhiemVuVaToDoi is null.
    /// </summary>
    private void OnClick_HuyNhiemVuHangNgay()
    {
        if (_myNhiemVu != null)
        {
            _myNhiemVu.Close();
            _myNhiemVu.Onclick_Bodem();

            return;
        }
    }

    /// <summary>
    /// Runs the skip once: it sets ResetNvHangngay to 3, ends auto-questing, shows a red notice
    /// naming the quest type, and calls Dungtung_DichChuyenBot.
    /// </summary>
    void OnClick_BoQuaNhiemVu()
    {
        if (!this.endMission)
        {
            this.endMission = true;
            GameManager.Instance.ResetNvHangngay = 3;

            GameManager.Instance.AutoNvc.EndAuto();
            var textMission = default(string);


            // Type comes from the HUD panel's missionType.
            var type = uiManager.nhiemVuVaToDoi.missionType;

            // For types up to 2 with a current mission, the notice starts with the mission name in
            // parentheses; for example, type 1 with mission "X" gives "(X) Nhiệm Vụ Chính".
            if (type <= 2 && GameManager.Instance.MissionData.CurrentMissionId > 0)
            {
                var _myListmission = GameManager.Instance.MissionData;

                textMission = _myListmission.GetMissionInfoCurrent().name;
                textMission = "(" + textMission + ")";
            }


            // For type 3, the null start joins as empty text, giving " Nhiệm Vụ Ẩn"; a type above
            // 3 leaves textMission null.
            if (type == 1)
            {
                textMission = textMission + " Nhiệm Vụ Chính";
            }
            else if (type == 2)
            {
                textMission = textMission + " Nhiệm Vụ Cơ Bản";
            }
            else if (type == 3)
            {
                textMission = textMission + " Nhiệm Vụ Ẩn";
            }
            else if (type == 0)
            {
                // Type 0 replaces the text and clears CurrentMissionId, so the check below closes
                // the HUD panel.
                textMission = "Bỏ Qua Nhiệm Vụ";
                GameManager.Instance.MissionData.CurrentMissionId = 0;
            }

            CanvasNotice.Instance.ShowTextThongBao("<color=red>&" + textMission);
            EventSystem.current.SetSelectedGameObject(null);
            GameManager.Instance.Dungtung_DichChuyenBot();


            // Taking this return skips the channel check at the end; otherwise that check runs
            // after either branch.
            if (GameManager.Instance.MissionData.CurrentMissionId == 0)
            {
                if (_myNhiemVu != null)
                {
                    _myNhiemVu.Close();
                    _myNhiemVu.Onclick_Bodem();

                    return;
                }
            }
        }
        else
        {
            CanvasNotice.Instance.ShowTextNotice(
                "Đang xử lý bỏ qua nhiệm vụ!"
            );
        }

        // A player who is still in an area (channel) other than 0 is sent to map 0.
        if (GameManager.Instance.ChannelMapCurrent != 0)
        {
            GameManager.Instance.SendJoinMapById(0);
        }
    }

    private void OnClick_DoiNVan()
    {
        // Sends ChangeHiddenQuestPB, with the player's id as CharId, under command 6004.
        int playerId = (int)GameManager.Instance.GetMyId();
        var request = new DataResponsePB.ChangeHiddenQuestPB
        {
            CharId = (long)playerId
        };
        NetworkManager.Instance.SendOut(request, NetworkManager.GameServerTarget, 6004);
    }

    /// <summary>
    /// Example: an 800×600 asset with scale 1 in the 400×400 view gives localScale (0.5, 0.667).
    /// Each clamp half-range is 200, so originX 100 becomes -50 and then -25, and originY 60
    /// becomes -40 and then -20.
    /// </summary>
    private void SetInfoFirst(MapInfo mapInfo)
    {
        mapOfsetSize = new Vector2(400f, 400f);

        Vector2 mapSize;
        mapSize.x = MapOfsetSize.x;
        mapSize.y = MapOfsetSize.y;

        var mapWorldAsset = GameManager.Instance.Get_MapWorldAsset(z_key: mapInfo.Z_Key);

        var mapSize2 = new Vector2(mapWorldAsset.width, mapWorldAsset.height);
        var localScale = new Vector2(
            mapSize.x / (mapSize2.x * mapWorldAsset.scale),
            mapSize.y / (mapSize2.y * mapWorldAsset.scale)
        );

        // The asset size is used for the half-range only when the view size is near zero.
        var rect = (Mathf.Abs(mapSize.x) < 0.01f
            ? mapSize2.x
            : mapSize.x) / 2f;
        var rect2 = (Mathf.Abs(mapSize.y) < 0.01f
            ? mapSize2.y
            : mapSize.y) / 2f;

        var vector2 =
            new Vector2(
                Mathf.Clamp(mapWorldAsset.originX * -localScale.x, -rect,
                    rect) / 2f,
                Mathf.Clamp(mapWorldAsset.originY * -localScale.y, -rect2,
                    rect2) / 2f);

        mapRoot.localScale = new Vector2(localScale.x, localScale.y);
        mapRoot.localPosition = new Vector2(vector2.x, vector2.y);
    }

    /// <summary>
    /// Button.Select does not invoke onClick, so this changes the selection and the header sprites
    /// without running the tab handler or sending a request; id must be a valid index into
    /// listBtnHeader.
    /// </summary>
    private void Setactive(int id)
    {
        listBtnHeader[id].Select();
        OnClick_Header_Btn(listBtnHeader[id]);
    }


    // No id in the sources.
    private const int LINH_THU_MAP_ID = -1;

    /// <summary>The quest HUD panel, closed and reset when no quest is left.</summary>
    private PanelNhiemVuVaToDoi _myNhiemVu => uiManager.nhiemVuVaToDoi;

    /// <summary>
    /// Reads a quest's sub-missions from its SubMissionDescs JSON text; empty when there is none.
    /// </summary>
    private List<Struct_SubMissionInfo> ConvertStringToStructSubMissionInfo(string subMissionDescs)
    {
        if (string.IsNullOrEmpty(subMissionDescs))
            return new List<Struct_SubMissionInfo>();
        // A JSON text of "null" deserializes to null and is turned into an empty list.
        return JsonConvert.DeserializeObject<List<Struct_SubMissionInfo>>(subMissionDescs) ?? new List<Struct_SubMissionInfo>();
    }

    /// <summary>
    /// Status 1 with the target reached shows the complete buttons in place of the go buttons;
    /// any other status shows the go buttons.
    /// </summary>
    private void SwapBtnMission(int status)
    {
        // Status 1 shows the three complete buttons and hides the three go buttons; any other
        // status does the opposite.
        bool canComplete = status == 1;
        btnCompleteNv.gameObject.SetActive(canComplete);
        btnCompleteNvHN.gameObject.SetActive(canComplete);
        btnCompleteNvAn.gameObject.SetActive(canComplete);
        btnDiLamNv.gameObject.SetActive(!canComplete);
        btnNhanNvHN.gameObject.SetActive(!canComplete);
        btnNhanNvAn.gameObject.SetActive(!canComplete);
    }

    private List<Struct_InfoItemSlot> GetItemShowReward(Struct_MissionInfo info)
    {
        // Null Rewards become an empty list, so DisplayAllRewards hides every slot.
        return info.Rewards ?? new List<Struct_InfoItemSlot>();
    }

    /// <summary>
    /// Fills the reward slots in order and hides the rest; without showAll only the first reward
    /// is shown.
    /// </summary>
    private void DisplayAllRewards(List<Struct_InfoItemSlot> rewards, bool showAll)
    {
        // Example: 3 rewards and 5 slots show slots 0 to 2 when showAll is set, and only slot 0
        // when it is not; rewards beyond the slot count are not shown.
        int count = showAll ? rewards.Count : Mathf.Min(1, rewards.Count);
        for (var i = 0; i < _itemSlot.Length; i++)
        {
            if (i < count)
            {
                _itemSlot[i].gameObject.SetActive(true);
                _itemSlot[i].Init(rewards[i]);
            }
            else
            {
                _itemSlot[i].gameObject.SetActive(false);
            }
        }
    }
}
