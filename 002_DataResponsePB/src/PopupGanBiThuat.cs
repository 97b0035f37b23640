using System;
using System.Collections.Generic;
using System.Linq;
using DataResponsePB;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dialog that places learned secret skills into a hero's slots, either as a standalone popup or
/// embedded over the skill detail view. Slot keys 0 and up are skill slots; keys -1 and -2 hold the
/// LYBAD and DPAD values.
/// </summary>
public class PopupGanBiThuat : PopupBase
{
    private int level = 0;

    private Dictionary<int, SkillProperties> mapsSkill;
    private SkillProperties newSkillProperties;

    private bool isEmbeddedMode;
    private bool isOpen;
    private TypeCharacter assignTypeCharacter;

    [SerializeField] private List<UnityEngine.UI.Button> lisButtonSkill = new List<UnityEngine.UI.Button>();
    [SerializeField] private List<UnityEngine.UI.Image> lisIconSkill = new List<UnityEngine.UI.Image>();
    [SerializeField] private List<GameObject> lisIconLock = new List<GameObject>();
    [SerializeField] private Button btnClose;
    [SerializeField] private Button btnClose1;
    [SerializeField] private Button btnXacNhan;
    [SerializeField] private Button btnClearBiThuat;
    [SerializeField] private UnityEngine.UI.Image overlayImage;
    
    private void Awake()
    {
        animationUiEffect = new AnimationUiEffect(transform);
    }

    private AnimationUiEffect animationUiEffect;


    public override void Close()
    {
        base.Close();
    }

    public override void Dispose()
    {
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        btnClose.onClick.RemoveAllListeners();
        btnClose.onClick.AddListener(()=> OnClickClose() );
        btnClose1.onClick.RemoveAllListeners();
        btnClose1.onClick.AddListener(()=> OnClickClose() );
        btnXacNhan.onClick.RemoveAllListeners();
        btnXacNhan.onClick.AddListener(() => Onclick_XacNhan());
        btnClearBiThuat.onClick.RemoveAllListeners();
        btnClearBiThuat.onClick.AddListener(() => ClearBiThuat());
    }
    private void OnClickClose()
    {
        // Inside the assign page, closing returns to the embedded skill chooser instead of hiding
        // this popup.
        int t = uiManager.getDissuadeShow();
        if (t == 1)
        {
            if (UiBiThuat.instance != null)
            {
                UiBiThuat.instance.ShowEmbeddedSkillManaged();
            }

            return;
        }
        animationUiEffect.CloseUi(() =>
        {
            uiManager.HideUiByName(UiManager.UiName.popupGanbithuat);
        });
    }

    public void Show(int id)
    {
        if (isEmbeddedMode)
        {
            HideEmbedded();
            return;
        }
        UiManager.Instance.currShowDissuadeType = UiManager.DissuadeType.BiQuyet;

        // A second Show while open only restores the inner panel's scale and keeps the earlier
        // level and listeners.
        if (isOpen)
        {
            transform.GetChild(0).localScale = new Vector3(1, 1, 1);
            return;
        }
        
        level = id;
        isOpen = true;
        newSkillProperties = null;
        // Escape on this popup closes every other active popup, walking backwards because Close
        // may remove entries from PopupActive.
        uiManager.AddHandleInESCPopup((param) =>
        {
            string _name = (string)param;
            if (_name == uiManager.getPopupShow(UiManager.UiName.popupGanbithuat).name)
            {
                for (int i = uiManager.PopupActive.Count - 1; i >= 0; i--)
                {
                    if (uiManager.PopupActive[i].name != UiManager.UiName.popupGanbithuat.ToString())
                    {
                        uiManager.PopupActive[i].Close();
                    }
                }
            }
        });

        
        // mapsSkill must already be set by SetupData, since the loop below reads it without a null
        // check.
        GameManager.Instance.SendSkill();

        // tắt overlayImage
       if (overlayImage != null)
            overlayImage.gameObject.SetActive(false);

        animationUiEffect.ShowUi();

        gameObject.SetActive(true);
        CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
        if (!(canvasGroup == null))
        {
            canvasGroup.alpha = 0;
        }

        // Slots at index level and above are locked; a level of 2 locks every slot from index 2
        // on.
        for (int i = lisButtonSkill.Count - 1; i >= level; i--)
        {
            lisButtonSkill[i].interactable = false;
            lisIconSkill[i].sprite = null;
            lisIconLock[i].gameObject.SetActive(true);
        }

        foreach (var skill in mapsSkill)
        {
            if (skill.Value == null)
            {
                // This check passes for a key equal to the list count, and that key would index
                // past the end of the lists.
                if (lisButtonSkill.Count + 1 > skill.Key)
                {
                    lisButtonSkill[skill.Key].interactable = true;
                    lisIconSkill[skill.Key].sprite = null;
                    lisIconLock[skill.Key].gameObject.SetActive(false);
                }
                else
                {
                    lisButtonSkill[skill.Key].interactable = false;

                    lisIconSkill[skill.Key].sprite = null;
                    lisIconLock[skill.Key].gameObject.SetActive(true);
                }
            }
            else
            {
                lisButtonSkill[skill.Key].interactable = false;
                lisIconSkill[skill.Key].sprite = ResourceManager.IconSkill(skill.Value.IconPath);
                lisIconLock[skill.Key].gameObject.SetActive(false);
            }
        }
    }

    public override void Show()
    {
        base.Show();
    }

    public void ShowEmbedded()
    {
        isEmbeddedMode = true;
        level = 0;
        isOpen = true;
        newSkillProperties = null;
        
        Debug.LogError("SHOW GẮN " + assignTypeCharacter);

        // Trường hợp ở trang "Gắn bí thuật" thì popupGanbithuat này sẽ được hiện lên
        if (UiManager.Instance.getDissuadeShow() == 1)
        {
            animationUiEffect.ShowUi();
            UiManager.Instance.SetCurrAssignManager(UiManager.DissuadeType.BiQuyet);
        }
        else // Trường hợp mở hộp thoại ở Detail không còn là khởi tạo popupChooseskill và popupGanbithuat nữa mà sẽ hiển thị lên trên các thành phần nội trang Detail.
        {
            animationUiEffect.ShowUiCustom(transform.Find("Overlay").transform);
            UiManager.Instance.SetCurrAssignManager(UiManager.DissuadeType.DetailBiQuyet);
        }

        // Ẩn các button xác nhận và xóa bỏ đi - Hiện tại thì nếu gắn trực tiếp vào nếu nhấn vào.
        if (btnXacNhan != null) btnXacNhan.gameObject.SetActive(false);
        if (btnClearBiThuat != null) btnClearBiThuat.gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Mở badge gắn bí thuật từ ngoài Hẻm.
    /// Chuyền trực tiếp map bí thuật của tướng và LYBAD/DPAD của tướng đó để hiển thị chính xác ý nghĩa nút in.
    /// </summary>
    public void BeginAssign(int idSkill, TypeCharacter typeCharacter)
    {
        // Ghi lại layer/fallback nào đang giữ badge này để hiển thị kỹ năng
        if (UiAssignHost.Instance != null && UiAssignHost.Instance.host != null)
        {
            UiAssignHost.Instance.manager.usePopupGBTOnOpen = UiAssignHost.Instance.usedPopupGBT;
            UiManager.Instance.currAssignManager = UiAssignHost.Instance.manager;
        }

        // Tướng gấn bí thuật hiện tại.
        assignTypeCharacter = typeCharacter;
        isEmbeddedMode = true;
        
        // The last skill that is equipped with Reserve 0 wins and sets level and
        // newSkillProperties.
        SkillProperties[] arr =
            GameManager.Instance.GetSkillCharacter(assignTypeCharacter);

        foreach (SkillProperties _skill in arr)
        {
            if (_skill.Status == CHARACTER_SKILL_STATUS.SKILL_STATUS_EQUIPPED && _skill.Reserve == 0)
            {
                this.level = _skill.LevelSkill;
                newSkillProperties = _skill;
            }
        }
        CanvasNotice.Instance.ShowTextNotice(StringConfig.GetString(306));
        
        ShowEmbedded();

        Debug.LogError("BeginAssign(Quyen) skill=" + idSkill + " character=" + typeCharacter + " newSkillProperties=" + newSkillProperties + " ");

        // LYBAD/DPAD từ data tướng Picker (GetCharacterById). Tướng thường lỡ chưa apply default.
        uint lybad = 0;
        byte dpad = 0;
        if (UiAssignHost.Instance != null && UiAssignHost.Instance.manager != null)
        {
            CharacterProperties cp = UiAssignHost.Instance.manager
                .GetCharacterById(typeCharacter);
            if (cp != null)
            {
                lybad = cp.lybad;
                dpad = cp.dpad;
            }
        }

        var buttons = new List<FigureNhanPhoiButton>();
        int highlightedIndex = -1;
        for (int i = 0; i < lisButtonSkill.Count; i++)
        {
            var btn = lisButtonSkill[i];
            if (btn == null) continue;
            var fig = btn.GetComponent<FigureNhanPhoiButton>();
            if (fig == null) continue;
            buttons.Add(fig);
        }
        if (mapsSkill != null)
        {
            foreach (var kvp in mapsSkill)
            {
                int slot = kvp.Key;
                SkillProperties sp = kvp.Value;

                if (sp != null && sp.TypeSkill != 0 && sp.TypeSkill != 999)
                {
                    // LAST_CLICKED stores level*10 + slot, so the slot is the value modulo 10; a
                    // stored 32 means slot 2 at level 3.
                    if (FigureNhanPhoiButton.LAST_CLICKED % 10 == slot)
                    {
                        highlightedIndex = slot;
                        break;
                    }
                }
            }
        }
        
        FigureNhanPhoiButton.ShowAssignPanelForTypeCharacter(typeCharacter, lybad, dpad, buttons, highlightedIndex);
    }

    /// <summary>
    /// Tắt chế độ gắn bí thuật và trả về popup chọn bí thuật ở Detail.
    /// </summary>
    public void CloseEmbedded()
    {

        Debug.Log("CloseEmbedded");
        
        isEmbeddedMode = false;
        assignTypeCharacter = TypeCharacter.UNKNOW;
        HideEmbedded();
        ReleaseAssignHandler();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Huỷ badge gắn bí thuật và trả về Detail skill.
    /// Nếu badge đến từ Hẻm (usePopupGBTOnOpen = false), KHÔNG hiện PopupChooseSkill.
    /// </summary>
    public void ReleaseAssignHandler()
    {
        FigureNhanPhoiButton.CancelAssign();
        isEmbeddedMode = false;

        if (UiAssignHost.Instance != null)
        {
            // Read before ReleaseHost, which may reset the flag.
            bool wasUsed = UiAssignHost.Instance.usedPopupGBT;
            UiAssignHost.Instance.ReleaseHost();

            // Assignments that did not start from the choose-skill popup just hide this dialog and
            // restore its alpha without going back to the chooser.
            if (!wasUsed)
            {
                // không show PopupChooseSkill
                UiManager.Instance.HideUiByName(UiManager.UiName.popupGanbithuat);

                if (GetComponent<CanvasGroup>() != null)
                    GetComponent<CanvasGroup>().alpha = 1f;
                return;
            }
        }
        assignTypeCharacter = TypeCharacter.UNKNOW;
        HideEmbedded();
        gameObject.SetActive(false);
        UiBiThuat.instance.ShowEmbeddedSkillManaged();
    }

    private void RefreshEmbeddedEquip(Dictionary<int, SkillProperties> maps)
    {
        for (int i = 0; i < lisButtonSkill.Count; i++)
        {
            var btn = lisButtonSkill[i];
            var img = i < lisIconSkill.Count ? lisIconSkill[i] : null;
            var lockGo = i < lisIconLock.Count ? lisIconLock[i] : null;

            SkillProperties sp = null;
            if (maps != null) maps.TryGetValue(i, out sp);

            // A slot counts as equipped when it holds a real skill, not type 0 or 999, and is
            // either equipped or has Reserve 0.
            bool equipped = sp != null && sp.TypeSkill != 0 && sp.TypeSkill != 999 &&
                            (sp.Status == CHARACTER_SKILL_STATUS.SKILL_STATUS_EQUIPPED || sp.Reserve == 0);
            // Equip sẵn: khoá nút, icon, hiện lock.
            if (btn != null) btn.interactable = !equipped;
            if (img != null) img.sprite = equipped ? ResourceManager.IconSkill(sp.IconPath) : null;
            if (lockGo != null) lockGo.SetActive(equipped);
        }
    }

    /// <summary>
    /// Bật/tắt chế độ embedded (5 skill hiển thị sẵn + phần dưới giữ layout của popupGanbithuat1).
    /// </summary>
    private void ApplyEmbeddedLayout(bool embedded)
    {
    }

    /// <summary>
    /// Leaves the embedded layout (Show while embedded, CloseEmbedded).
    /// </summary>
    private void HideEmbedded()
    {
        ApplyEmbeddedLayout(false);
    }

    /// <summary>
    /// Setup popup: level tối đa và bản đồ các bí thuật đã có.
    /// </summary>
    public void SetupData(int _level, SkillProperties newskill, Dictionary<int, SkillProperties> _mapsSkill)
    {
        this.level = _level;
        this.newSkillProperties = newskill;

        // A call without a map keeps the existing one; a given map replaces it.
        if (_mapsSkill == null)
            mapsSkill = this.mapsSkill;
        else
            mapsSkill = _mapsSkill;

        // Bí thuật chưa nâng cấp: chỉ highlight slot 0; các slot còn lại disable cho đến khi lv3 hoặc đã có skill.
        int[] highlightSlots = level >= 3 ? new[] { 0, 1, 2, 3, 4 } : new[] { 0 };

        if (isOpen)
        {
            foreach (int slot in highlightSlots)
            {
                if (slot >= lisButtonSkill.Count) continue;
                // Any running tween is killed and rewound first so repeated setups do not stack
                // pulses.
                lisIconSkill[slot].DOKill();
                lisIconSkill[slot].transform.DORewind();
                lisIconSkill[slot].transform.DOScale(1.1f, 1.1f)
                    .SetEase(Ease.Linear)
                    .OnComplete(() => lisIconSkill[slot].transform.DOScale(1f, .01f));
            }

            foreach (var skill in mapsSkill)
            {
                if (skill.Value != null)
                {
                    for (int i = 0; i < highlightSlots.Length; i++)
                    {
                        if (skill.Key == highlightSlots[i])
                        {
                            lisIconSkill[skill.Key].DOKill();
                            lisIconSkill[skill.Key].transform.DORewind();
                            lisIconSkill[skill.Key].transform.DOScale(1.1f, 1.1f).SetEase(Ease.Linear).OnComplete(
                                () =>
                                {
                                    lisIconSkill[skill.Key].transform.DOScale(1f, .01f);
                                });
                        }
                    }
                }
            }
        }

        // Slots at index level and above are locked here, and then ReloadBtn may change empty
        // slots again based on highlightSlots.
        for (int i = level; i < lisButtonSkill.Count; i++)
        {
            lisButtonSkill[i].interactable = false;
            lisIconSkill[i].sprite = null;
            lisIconLock[i].gameObject.SetActive(true);
        }

        ReloadBtn();
    }

    /// <summary>
    /// Refresh nút dựa trên bản đồ hiện tại (sẽ gọi sau khi gửi gắn bí thuật,
    /// OnReceiveGetListSkill có thể chưa về trong cùng frame).
    /// </summary>
    public void ReloadBtn()
    {
        int[] highlightSlots = level >= 3 ? new[] { 0, 1, 2, 3, 4 } : new[] { 0 };

        foreach (var skill in mapsSkill)
        {
            if (skill.Value == null)
            {
                bool isHighlight = false;
                for (int i = 0; i < highlightSlots.Length; i++)
                {
                    if (skill.Key == highlightSlots[i])
                    {
                        isHighlight = true;
                        break;
                    }
                }

                if (isHighlight)
                {
                    lisButtonSkill[skill.Key].interactable = true;
                    lisIconSkill[skill.Key].sprite = null;
                    lisIconLock[skill.Key].gameObject.SetActive(false);
                }
                else
                {
                    lisButtonSkill[skill.Key].interactable = false;
                    lisIconSkill[skill.Key].sprite = null;
                    lisIconLock[skill.Key].gameObject.SetActive(true);
                }
            }
            else
            {
                lisButtonSkill[skill.Key].interactable = false;
                lisIconSkill[skill.Key].sprite = ResourceManager.IconSkill(skill.Value.IconPath);
                lisIconLock[skill.Key].gameObject.SetActive(false);
            }
        }
    }

    public void Onclick_GanSkill(int id)
    {
        // Reset trạng thái gắn skill server trước mỗi lần ngắn mới
        GameManager.Instance.ResetSkillState();

        SkillProperties sp = null;
        bool hasSkill = mapsSkill.TryGetValue(id, out sp);

        if (PopupUpgradeSkill.instance != null)
        {
            PopupUpgradeSkill.instance.CloseSkillInChooseSkill();
        }
        else
        {
            Debug.LogError("PopupUpgradeSkill.instance is null");
        }

        if (isEmbeddedMode)
        {
            // popupgbt xử lý toàn bộ logic popup layout này, khi gẫn nhiều biquyet liên tục thì 
            // nó phải ở trạng thái sẵn sàng set thành detailBiQuyet để lần sau gắn nữa là nó lên 
            UiManager.Instance.SetCurrAssignManager(UiManager.DissuadeType.DetailBiQuyet, true);
        }
        if (PopupUpgradeSkill.instance != null)
        {
            PopupUpgradeSkill.instance.CloseSkillInChooseSkill();
        }

        // Ẩn overlay và popup detail chỉ ở chế độ popup
        if (!isEmbeddedMode && overlayImage != null) overlayImage.gameObject.SetActive(false);
        if (!isEmbeddedMode) uiManager.HideUiByName(UiManager.UiName.popupDetailSkill);

        // Lưu chỉ số slot nếu trước đó được gắn
        if (hasSkill)
        {
            // Stores level*10 + slot; a level 2 skill in slot 3 gives 23. The value -1 means the
            // clicked slot was empty.
            FigureNhanPhoiButton.LAST_CLICKED = sp.LevelSkill * 10 + id;

        }
        else
        {
            FigureNhanPhoiButton.LAST_CLICKED = -1;
        }
        

        if (!isOpen)
        {
            isOpen = true;
            animationUiEffect.ShowUi();
        }

        transform.GetChild(0).localScale = new Vector3(1, 1, 1);

        // Missing LYBAD or DPAD entries are passed on as -1.
        int lyBadValue = mapsSkill.ContainsKey(-1) ? (int)mapsSkill[-1].TypeSkill : -1;
        int byDpadValue = mapsSkill.ContainsKey(-2) ? (int)mapsSkill[-2].TypeSkill : -1;
        
        FigureNhanPhoiButton.SetCurrInforSkillCharacter(lyBadValue, byDpadValue);

        if (FigureNhanPhoiButton.AssignBagManager())
        {
            FigureNhanPhoiButton.BeginPick(level, id, () => { }, isEmbeddedMode ? (TypeCharacter?)assignTypeCharacter : null);
        }
        else
        {
            FigureNhanPhoiButton.BeginAssign(level, id, () => { });
        }
        
        // In embedded mode the selection is finished by Onclick_XacNhan through the host, so no
        // skill request is sent here.
        if (isEmbeddedMode)
        {
            return;
        }

        if (newSkillProperties != null)
        {
            foreach (var pair in mapsSkill)
            {
                if (pair.Value != null && newSkillProperties.IdSkill == pair.Value.IdSkill)
                {
                    // đặt currentSkill tạm để confirm biết
                    newSkillProperties = pair.Value;
                    // không break → để vòng lặp chạy hết + ghi đè nếu có trùng lặp
                }
            }

            GameManager.Instance.ReSetLevelSkill(newSkillProperties.IdSkill);
            Time.timeScale = 1;
            return;
        }

        SkillProperties newSkill = new SkillProperties();
        // With no selected skill, the level value itself is sent as the skill type.
        newSkill.TypeSkill = (level );


        GameManager.Instance.SetSkill(newSkill);
    }

    public void Onclick_XacNhan()
    {
        if (isEmbeddedMode && UiAssignHost.Instance != null)
        {
            UiAssignHost.Instance.PerformAndReleaseAssign(assignTypeCharacter);
        }
    }

    public void ClearBiThuat()
    {
        if (isEmbeddedMode && UiAssignHost.Instance != null)
        {
            // Clearing stops at once if any slot is still empty.
            foreach (var skill in mapsSkill)
            {
                if (skill.Value == null)
                {
                    return;
                }
            }

            bool lyBadExist = false; // Bí kíp Lục Bắc
            bool dPadExist = false; // Bí kíp Án

            foreach (SkillProperties _skill in mapsSkill.Values)
            {
                // Bí kíp Lục Bắc
                if (_skill.TypeSkill == 0)
                {
                    lyBadExist = true;
                }

                // Bí kíp Án
                if (_skill.TypeSkill == 999)
                {
                    dPadExist = true;
                }
            }

           
            var t = GameManager.Instance.GetSkillCharacter(assignTypeCharacter);


            // Ở trường hợp nếu đã chọn chưa đủ LBAD và DPAD thì không thay đổi vị trí được
            if ((mapsSkill.Count < 5 && ((t[5].Status == CHARACTER_SKILL_STATUS.SKILL_STATUS_EQUIPPED && t[5].Reserve == 0)
                                         && (t[6].Status == CHARACTER_SKILL_STATUS.SKILL_STATUS_EQUIPPED && t[6].Reserve == 0))) && (!lyBadExist || !dPadExist))
            {
                        CanvasNotice.Instance.ShowTextNotice("Chưa đủ điều kiện gắn bí thuật");
                        return;
            }

            GameManager.Instance.ResetSkillState();
            // Assumes the slot keys run from 0 to Count-1; keys -1 and -2 raise the count and so
            // move the start index higher.
            for (int i = mapsSkill.Count - 1; i >= 0; i--)
            {
                if (mapsSkill.TryGetValue(i, out SkillProperties skill) && skill != null && skill.TypeSkill != 999 && skill.TypeSkill != 0)
                {
                    Debug.LogError("Status: " + skill.Status);
                    Debug.LogError("Reserve: " + skill.Reserve);

                    GameManager.Instance.SetSkill(skill);
                }
            }

            UiAssignHost.Instance.PerformAndReleaseAssign(assignTypeCharacter);
        }
    }
}
