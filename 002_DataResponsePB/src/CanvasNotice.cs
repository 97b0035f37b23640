/*
 * Shows the game's on-screen notices through one shared canvas component: short text toasts that
 * hide themselves, a message that stays until closed, a yes/no question, and a yes/no question
 * with a text field. Each timed popup keeps its running hide coroutine in a field, so a new call
 * to the same popup stops the old timer before starting a fresh HideAfter. Button listeners are
 * cleared and bound again on every call, so only the latest caller's callbacks fire. Server
 * messages are turned into formatted text and shown as toasts through the same path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DataResponsePB;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using JalnoVia.DesignPattern;
using Object = System.Object;


public class CanvasNotice : Singleton<CanvasNotice>
{
    [SerializeField] private Transform DefaultAnchor;
    [SerializeField] private Image BgBlock;
    
    [Header("TEXT NOTICE")]
    [SerializeField] private Transform textNoticeAnchor;
    public GameObject textNoticeObj;
    public TextMeshProUGUI textNoticeTxt;
    /// <summary>
    /// Holds the toast's running hide timer so the next ShowTextNotice can cancel it before
    /// starting its own.
    /// </summary>
    private IEnumerator enumeratorNotice;
    private Tween tweenNotice;
    
    [Header("TEXT THONG BAO")]
    [SerializeField] private Transform thongBaoNoticeAnchor;
    public GameObject thongBaoNoticeObj;
    public TextMeshProUGUI ThongBaoNoticeTxt;
    private IEnumerator enumeratorThongBao;
    private Tween tweenThongBao;
    public Button btnCloseThongBao;

    [Header("THONG BAO YES NO")]
    public GameObject yesNoObj;

    /// <summary>
    /// Holds the yes/no dialog's timer so ShowNoticeYesNo can cancel it when the dialog is shown
    /// again.
    /// </summary>
    private IEnumerator EnumeratorYN;
    public TextMeshProUGUI textYesNo;
    public Button yesBtn;
    public TextMeshProUGUI yesBtnTxt;
    public Button noBtn;
    public TextMeshProUGUI noBtnTxt;
    
    [Header("YES NO INPUT FIELD")]
    private IEnumerator EnumeratorINputField;

    public GameObject yesNoInputFieldObj;
    public TMP_InputField inputFieldYesNo;
    public TextMeshProUGUI titleInputFieldYesNo;
    public TextMeshProUGUI textInputFieldYesNo;
    public Button InputFieldyesBtn;
    public TextMeshProUGUI InputFieldyesBtnTxt;
    public Button InputFieldnoBtn;
    public TextMeshProUGUI InputFieldnoBtnTxt;
    [SerializeField] private GameObject txtnnhap;
    public Button btnTang;
    public Button btnGiam;
    public Button btnTangMax;
    public Button btnGiamMin;
    public Image titleYN;
    [SerializeField] private Sprite[] imgTitleYn;
    private long value;
    private long valueMaxInput;
    private bool _needBtnTangGiam = false;

    
    private IEnumerator EnumeratorINputFieldString;

    [Header("YES NO INPUT FIELD STRING")]
    public GameObject yesNoInputFieldObjString;
    public TMP_InputField inputFieldYesNoString;
    public TextMeshProUGUI titleInputFieldYesNoString;
    public TextMeshProUGUI textInputFieldYesNoString;
    public Button InputFieldyesBtnString;
    public TextMeshProUGUI InputFieldyesBtnTxtString;
    public Button InputFieldnoBtnString;
    public TextMeshProUGUI InputFieldnoBtnTxtString;
    [SerializeField] private GameObject txtnnhapString;

    [SerializeField] private List<string> ListServerNote;
    [SerializeField] private RectTransform servernoteMarsk;
    [SerializeField] private RectTransform serverNoteTextRect;
    [SerializeField] private ContentSizeFitter serverNoteTextContenSize;
    [SerializeField] private TextMeshProUGUI serverNoteText;

		
    [Header("LoaddingImage")] [SerializeField]
    private Image LoaddingImage;
    [SerializeField] private TMP_Text _txtLoadScene;

    [SerializeField] private Image LoaddingImage2;

    [Header("Xoa du lieu")]
  	[SerializeField] private Button btnClearData;

    /// <summary>
    /// Created in Init, so Init has to run before anything reads or adds to this list.
    /// </summary>
    private List<Data_MessageInfo> _dataMessageInfos;

    private void Start()
    {
      
    }

    public void Init()
    {
        // Calling Init again replaces the list and drops any entries already in it.
        this._dataMessageInfos = new List<Data_MessageInfo>();
    }

    public void Dispose()
    {
    }

    public void CheckBlock()
    {
        // The blocking background mirrors UiManager's state instead of keeping its own, so call
        // this after anything that changes UiManager's blocker or the two can disagree.
        this.BgBlock.enabled = UiManager.Instance.IsActiveBgBlock();
    }

    /// <summary>
    /// One shared dialog serves every caller, so a call made while it is open replaces the text,
    /// the callbacks and the timer. When the time runs out the panel only hides; neither YesAction
    /// nor NoAction is called.
    /// </summary>
    public void ShowNoticeYesNo(string Tile, UnityAction YesAction, UnityAction NoAction = null, float WatingTime = 15f, string YesTxt = "Đồng ý", string NoTxt = "Từ chối")
    {
        // Without this, an older countdown could hide a newer question early. For example, a
        // question shown at t=0 with 15 seconds and another at t=10 would vanish at t=15 instead
        // of t=25.
        if (this.EnumeratorYN != null)
            base.StopCoroutine(this.EnumeratorYN);
        this.textYesNo.text = Tile;
        this.yesBtnTxt.text = YesTxt;
        this.noBtnTxt.text = NoTxt;
        // Clearing first keeps an earlier caller's YesAction from firing together with this one.
        this.yesBtn.onClick.RemoveAllListeners();
        this.yesBtn.onClick.AddListener(delegate
        {
            this.yesNoObj.SetActive(false);
            YesAction?.Invoke();
        });
        this.noBtn.onClick.RemoveAllListeners();
        this.noBtn.onClick.AddListener(delegate
        {
            this.yesNoObj.SetActive(false);
            NoAction?.Invoke();
        });
        this.yesNoObj.SetActive(true);
        // Unanswered, the question closes by itself after WatingTime seconds.
        this.EnumeratorYN = this.HideAfter(this.yesNoObj, WatingTime);
        base.StartCoroutine(this.EnumeratorYN);
    }

    private IEnumerator HideAfter(GameObject obj, float seconds)
    {
        // WaitForSeconds runs on scaled time, so a Time.timeScale of 0 keeps the popup open until
        // timeScale is raised again.
        yield return new WaitForSeconds(seconds);
        obj.SetActive(false);
    }

    public void ShowNoticeYesNoQuit(string Tile, UnityAction YesAction, float WatingTime = 15f, string YesTxt = "Đồng ý")
    {
    }
    
    public Data_MessageInfo GetMessageInfo(int messId)
    {
        return null;
    }
    
    
    public void HandleServerNotice(MessagePB pb)
    {
        // The message's text by its id (the text table's, else the text lookup), its arguments filled in.
        Data_MessageInfo info = GetMessageInfo(pb.messId);
        // string.Format fills {0}, {1} and so on from subMesses in order. For example, "{0} won
        // {1}" with ["A","5"] becomes "A won 5". Fewer arguments than placeholders makes it throw
        // a FormatException.
        ShowTextNotice(string.Format(info != null ? info.message : StringConfig.GetString(pb.messId), pb.subMesses.ToArray()));
    }
    

    /// <summary>
    /// Each call restarts the timer, so every toast gets its full duration counted from its own
    /// call. With the default 1.5, a toast shown at t=1.0 hides at t=2.5, even if an earlier toast
    /// was due to hide at t=1.5.
    /// </summary>
    public void ShowTextNotice(string note, float duration = 1.5f)
    {
        if (this.enumeratorNotice != null)
            base.StopCoroutine(this.enumeratorNotice);
        this.textNoticeTxt.text = note;
        this.textNoticeObj.SetActive(true);
        this.enumeratorNotice = this.HideAfter(this.textNoticeObj, duration);
        base.StartCoroutine(this.enumeratorNotice);
    }

    /// <summary>
    /// A message that stays until the player closes it with btnCloseThongBao.
    /// </summary>
    public void ShowTextThongBao(string note)
    {
        // There is no timer here, so calling again while the message is open only swaps its text.
        this.ThongBaoNoticeTxt.text = note;
        // Rebinding keeps exactly one close listener, however many times the message is shown.
        this.btnCloseThongBao.onClick.RemoveAllListeners();
        this.btnCloseThongBao.onClick.AddListener(delegate
        {
            this.thongBaoNoticeObj.SetActive(false);
        });
        this.thongBaoNoticeObj.SetActive(true);
    }
    

    public void ShowNoticeInputFieldYesNo(string Tile, UnityAction<string> YesAction, UnityAction<string> NoAction = null, int maxCharacterCount = 0, TMP_InputField.ContentType type = TMP_InputField.ContentType.Standard, float WatingTime = 15f, string YesTxt = "Đồng ý", string NoTxt = "Từ chối")
    {
        if (this.EnumeratorINputField != null)
            base.StopCoroutine(this.EnumeratorINputField);
        this.textInputFieldYesNo.text = Tile;
        // For TMP_InputField a characterLimit of 0 means no limit, which is why 0 is the default.
        this.inputFieldYesNo.characterLimit = maxCharacterCount;
        this.inputFieldYesNo.contentType = type;
        // The field is cleared on every show so earlier typing does not carry into the new prompt.
        this.inputFieldYesNo.text = string.Empty;
        this.InputFieldyesBtnTxt.text = YesTxt;
        this.InputFieldnoBtnTxt.text = NoTxt;
        // Each answer closes the dialog and hands the typed text on.
        this.InputFieldyesBtn.onClick.RemoveAllListeners();
        this.InputFieldyesBtn.onClick.AddListener(delegate
        {
            this.yesNoInputFieldObj.SetActive(false);
            // The text is read when the button is clicked, so the callback gets what the player
            // has typed by then. The No path passes that text on too.
            YesAction?.Invoke(this.inputFieldYesNo.text);
        });
        this.InputFieldnoBtn.onClick.RemoveAllListeners();
        this.InputFieldnoBtn.onClick.AddListener(delegate
        {
            this.yesNoInputFieldObj.SetActive(false);
            NoAction?.Invoke(this.inputFieldYesNo.text);
        });
        this.yesNoInputFieldObj.SetActive(true);
        this.EnumeratorINputField = this.HideAfter(this.yesNoInputFieldObj, WatingTime);
        base.StartCoroutine(this.EnumeratorINputField);
    }
    

    public void ShowNoticeInputFieldYesNo(Struct_ShowNoticeInputFieldYesNo data)
    {
        // The struct's values are passed on as they are. The long overload's defaults, such as 15
        // seconds and the two button labels, do not fill in fields the caller left unset.
        this.ShowNoticeInputFieldYesNo(data.Tile, data.YesAction, data.NoAction, data.CharacterLimit, data.TypeInput, data.WaitingTime, data.YesTxt, data.NoTxt);
    }

    public void ShowNoticeInputFieldStringYesNo(Struct_ShowNoticeInputFieldYesNo data)
    {
    }
    

    public void OpenLoadScene()
    {
    }

    public void SetTextLoadScene(string txt)
    {
    }

    public void CloseLoadScene()
    {
    }

    public void OpenLoad()
    {
    }

    public void CloseLoad()
    {
    }

    public void Onclick_ClearData()
    {
    }

    public void ShowButtonClearData()
    {
    }

    public void CloseBtnClearData()
    {
    }

    
}
