/*
 * Shows the chat feed as an EnhancedScroller list and sends typed messages on a chosen channel.
 * The panel is the scroller's delegate, so the row count, row views and row heights are all read
 * from uiManager._dataAll, which UpdateDataChat replaces whenever the chat system pushes a new
 * list. Tab buttons store a display filter in uiManager.lastClickButtonChat. Channel buttons
 * change typeChatSend, which picks both the channel used for sending and the slot in
 * uiManager.myDataChat that keeps that channel's unsent draft. Init wires the buttons, subscribes
 * UpdateDataChat and hooks the scroller to this panel, and sending has to pass a chain of account
 * checks before GameManager.SendChat is called.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using DataResponsePB;
using DG.Tweening;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mini chat panel; it acts as its own scroller delegate, so the row count and row heights both
/// come from uiManager._dataAll and must stay in step with it.
/// </summary>
public class PanelMiniChat : Panelbase, IEnhancedScrollerDelegate
{
    private SmallList<ChatPB> _dataPlayer;
    private long _myId;
    public long myId
    {
        get { return _myId; }
        set { _myId = value; }
    }
    
    public EnhancedScroller _scroller;
    [SerializeField] private ItemPanelMiniChat cellViewPrefab;
    [SerializeField] private ItemPanelMiniChat fakeitem;

    [SerializeField] private Button btnSize;
    [SerializeField] private Button btnSize1;
    [SerializeField] private Button btnSize2;
    
    
    [SerializeField] private Button btnAll,btnToDoi, btnLienMinh, btnTheGioi, btpk;
    private Button LastBtn;
    [SerializeField] private TMP_InputField inputField;
    [SerializeField] private Button btnSendChat;
    [SerializeField] private Button btnDoiKenh;
    [SerializeField] private List<Button> listBtnKenh;
    [SerializeField] private TextMeshProUGUI txtBtnDoiKenh;
    [SerializeField] private Image imageArrowDoiKenh;
    [SerializeField] private ScrollRect scollNhiemVu;
    [SerializeField] private float scollNhiemVuShowY;
    [SerializeField] private float scollNhiemVuOffY;
    
    private TypeChatSend typeChatSend;
    private int typechat;
    private RectTransform rectTransform;

    [SerializeField] private RectTransform bgrect;
    [SerializeField] private float bgrectDistance;
    [SerializeField] private Transform chatInputTrans;
    
    
    /// <summary>
    /// Holds the running slide tween so that a new slide, a channel change or a send can kill it
    /// before anything is moved.
    /// </summary>
    private Tween tweenMoving;

    /// <summary>
    /// The panel's snap x positions (from, to) that Onclick_BtnSize cycles between, set in the layout.
    /// </summary>
    [Serializable]
    public struct SnapRange
    {
        public float from;
        public float to;
    }

    [SerializeField] private SnapRange miniChatSnapX;

    /// <summary>
    /// Longest text Action_SendChat lets out; the sources give no value, so unless the layout sets
    /// one any length passes.
    /// </summary>
    [SerializeField] private int maxLengthChat = int.MaxValue;

    protected override void Start()
    {
        base.Start();
        // The saved channel is read as an int and used directly as an index into listBtnKenh, so
        // the button list order must match the TypeChatSend values.
        typechat = (int)GameManager.Instance.GetTypeChat();
        SetAvtiveBtn(listBtnKenh[typechat]);
        // Only the six listed channels are copied into typeChatSend; any other saved value leaves
        // it at its default.
        switch ((TypeChatSend)typechat)
        {
            case TypeChatSend.Server:
                typeChatSend = TypeChatSend.Server;
                break;
            case TypeChatSend.NPC:
                typeChatSend = TypeChatSend.NPC;
                break;
            case TypeChatSend.Clan_Level:
                typeChatSend = TypeChatSend.Clan_Level;
                break;
            case TypeChatSend.Group:
                typeChatSend = TypeChatSend.Group;
                break;
            case TypeChatSend.Mem_Log:
                typeChatSend = TypeChatSend.Mem_Log;
                break;
            case TypeChatSend.Battle_Royal:
                typeChatSend = TypeChatSend.Battle_Royal;
                break;
        }
        // The draft for the restored channel is taken from uiManager.myDataChat, indexed by the
        // channel's int value, so that array needs one slot per TypeChatSend value used here. If
        // myDataChat is null the box starts empty.
        inputField.text = uiManager.myDataChat != null ? uiManager.myDataChat[(int)typeChatSend].ToString() : "";
    }
    
    private void Update()
    {
    }

    
    #region Init 
    public override void Dispose()
    {
        _scroller = null;
        GameManager.Instance.ChatSystemRef.RemoveSub_ShowLogGuild(UpdateDataChat);
        base.Dispose();
    }
    
    public override void Init()
    {
        base.Init();
        // Cached once here and passed to every LoadData call in GetCellView.
        myId = GameManager.Instance.GetMyId();
        SetAvtiveBtn(btnAll);
        rectTransform = GetComponent<RectTransform>();
        inputField.onValueChanged.RemoveAllListeners();
        // Every edit is stored as the draft of the current channel, so myDataChat must be non-null
        // before the user types; OnClick_ChangeTypeChat also relies on this handler to store a
        // draft.
        inputField.onValueChanged.AddListener(v =>
        {
            uiManager.myDataChat[(int)typeChatSend] = v;
        });
        btnSize.onClick.RemoveAllListeners();
        btnSize.onClick.AddListener(Onclick_BtnSize);
        
        btnSize1.onClick.RemoveAllListeners();
        btnSize1.onClick.AddListener(Onclick_BtnSize);
        
        btnSize2.onClick.RemoveAllListeners();
        btnSize2.onClick.AddListener(Onclick_BtnSize);

        btnAll.onClick.RemoveAllListeners();
        btnLienMinh.onClick.RemoveAllListeners();
        btnTheGioi.onClick.RemoveAllListeners();

        btpk.onClick.RemoveAllListeners();

        btnToDoi.onClick.RemoveAllListeners();
        // These numbers become uiManager.lastClickButtonChat as the display filter. -1
        // is passed for the "all" tab.
        btnAll.onClick.AddListener(() => Onclick_Show(btnAll, -1));
        btnToDoi.onClick.AddListener(() => Onclick_Show(btnToDoi, 301));
        btnLienMinh.onClick.AddListener(() => Onclick_Show(btnLienMinh, 300));
        btnTheGioi.onClick.AddListener(() => Onclick_Show(btnTheGioi, 0));
        btpk.onClick.AddListener(() => Onclick_Show(btpk, 302));

        btnSendChat.onClick.RemoveAllListeners();
        btnSendChat.onClick.AddListener(Onclick_SendChat);
        btnDoiKenh.onClick.RemoveAllListeners();
        btnDoiKenh.onClick.AddListener(OnClick_ShowChangeTypeChat);
        // x copies i so each closure keeps its own index; capturing i directly would give every
        // button the value i has after the loop ends.
        for (int i = 0; i < listBtnKenh.Count; i++)
        {
            int x = i;
            listBtnKenh[x].onClick.RemoveAllListeners();
            listBtnKenh[x].onClick.AddListener(() => OnClick_ChangeTypeChat((TypeChatSend)x));
        }
        
        // From here on, chat updates arrive through UpdateDataChat, which also reloads the
        // scroller.
        GameManager.Instance.ChatSystemRef.AddSub(UpdateDataChat);
        FirstPlay();
    }

    private void FirstPlay()
    {
        // When no scroller was assigned in the layout, the first EnhancedScroller among the
        // children is used.
        if (_scroller == null)
        {
            _scroller = GetComponentInChildren<EnhancedScroller>();
            _scroller.Delegate = this;
        }
        // A scroller set in the layout is this panel's list too.
        _scroller.Delegate = this;
        // The reload calls GetNumberOfCells, so uiManager._dataAll must already be non-null at
        // this point.
        ReloadData();
    }

    #endregion


    #region Onclick

    public void Onclick_BtnSize()
    {
        tweenMoving?.Kill();
        // Three-way cycle on exact float equality: at x 0 the panel slides to miniChatSnapX.to, at
        // x equal to .to it slides to .from, and from any other x, including .from or a spot where
        // a killed tween stopped, it slides to -15, each over 0.3 seconds.
        tweenMoving = rectTransform.DOAnchorPosX(
            rectTransform.anchoredPosition.x == 0 ? miniChatSnapX.to :
            rectTransform.anchoredPosition.x == miniChatSnapX.to ? miniChatSnapX.from : -15,
            0.3f);
        // Each press flips the quest scroll between shown and hidden, whichever way the panel
        // moves.
        scollNhiemVu.gameObject.SetActive(!scollNhiemVu.gameObject.activeInHierarchy);
    }


    #endregion

    #region Update

    public void UpdateDataChat(List<ChatPB> chatPBs)
    {
        // The list reference is replaced, not copied, and the reload then asks the delegate again
        // for the count, the sizes and the views over the new list.
        uiManager._dataAll = chatPBs;
        _scroller.ReloadData();
    }



    private List<ChatPB> GetReverseDataForMiniChat(List<ChatPB> source)
    {
        return null;
    }
    

    #endregion

   

    #region ButtonTypeChat

    public void ReloadData()
    {
        _scroller.ReloadData();
    }

    /// <summary>
    /// Marks one button as current by making it non-interactable and re-enabling the previous one;
    /// tab buttons and channel buttons share LastBtn, so choosing either kind re-enables whichever
    /// button was chosen last.
    /// </summary>
    public void SetAvtiveBtn(Button btn)
    {
        if (LastBtn != null)
        {
            LastBtn.interactable = true;
        }

        btn.interactable = false;
        LastBtn = btn;
    }


    public void Onclick_Show(Button btn, int idShowChat)
    {
        // Only the filter value is recorded here; the row count still comes from the whole
        // _dataAll list.
        uiManager.lastClickButtonChat = idShowChat;
        SetAvtiveBtn(btn);
        ReloadData();
    }

    public void CloseAllBtnTypeChat()
    {
        foreach (var btn in listBtnKenh)
        {
            btn.gameObject.SetActive(false);
        }
    }


    public void OnClick_ShowChangeTypeChat()
    {
        // Opens the channel picker: every channel button except the current one is shown, and the
        // arrow is turned back to 0 degrees, while OnClick_ChangeTypeChat turns it to 180.
        for (int i = 0; i < listBtnKenh.Count; i++)
        {
            if (i != (int)typeChatSend)
            {
                listBtnKenh[i].gameObject.SetActive(true);
            }
            else
            {
                listBtnKenh[i].gameObject.SetActive(false);
            }
        }

        imageArrowDoiKenh.rectTransform.rotation = Quaternion.Euler(0, 0, 0);
    }

    public void OnClick_ChangeTypeChat(TypeChatSend typeChatSend)
    {
        // Stops any slide and moves the input box to the world origin before the channel changes.
        tweenMoving?.Kill();
        chatInputTrans.position = new Vector3(0, 0, 0);
        // this.typeChatSend still holds the old channel here because the parameter shadows the
        // field; a non-empty draft of the old channel is put back into the box.
        if (uiManager.myDataChat[(int)this.typeChatSend] != null && !uiManager.myDataChat[(int)this.typeChatSend].Equals(""))
        {
            inputField.text = uiManager.myDataChat[(int)this.typeChatSend];
        }

        // From here on, the field holds the new channel, which is also saved through GameManager
        // so that Start can restore it.
        this.typeChatSend = typeChatSend;
        GameManager.Instance.SetTypeChat((int)typeChatSend);
        txtBtnDoiKenh.text = GetChannelName(typeChatSend);
        SetAvtiveBtn(listBtnKenh[(int)typeChatSend]);
        imageArrowDoiKenh.rectTransform.rotation = Quaternion.Euler(0, 0, 180);
        ReloadData();
        
        
        // Writing the text again fires onValueChanged, whose handler now stores the box's text as
        // the new channel's draft; an empty box skips this step.
        if (inputField.text != "")
        {
            var value = inputField.text;
            inputField.text = "";
            inputField.text = value;
        }
    }

    /// <summary>
    /// The label of a sending channel, from the channel's own name; a channel without one shows its
    /// number.
    /// </summary>
    private static string GetChannelName(TypeChatSend type)
    {
        switch (type)
        {
            case TypeChatSend.THE_GIOI: return "Thế Giới";
            case TypeChatSend.CHAT_GAN: return "Chat Gần";
            case TypeChatSend.GIA_TOC: return "Gia Tộc";
            case TypeChatSend.TO_DOI: return "Tổ Đội";
            default: return ((int)type).ToString();
        }
    }

    #endregion

    #region ButtonSend

    public void Onclick_SendChat()
    {
        tweenMoving?.Kill();
        chatInputTrans.position = new Vector3(0, 0, 0);
        // An empty box ends here before any check runs.
        if (inputField.text.Equals("")) return;
        Action_SendChat();
    }

    private async void Action_SendChat()
    {
        // Text that is too long is cut to maxLengthChat and not sent, so the user must press send
        // again; with a limit of 100, a 130-character text keeps only its first 100 characters.
        if(inputField.text.Length > maxLengthChat)
        {
            CanvasNotice.Instance.ShowTextNotice("Nội dung không được vượt quá "+ maxLengthChat+" ký tự!");
            var s= inputField.text.Substring(0, maxLengthChat);
            inputField.text = s;
            return;
        }
        

        // The checks run in this order and the first one to fail ends the send; only the channel
        // check is awaited, and only the content check shows a notice from here.
        if (!await AccountChecker.Instance.CheckSendChat(typeChatSend))
        {
            return;
        }
        
        if (!AccountChecker.Instance.CheckChatBlock())
        {
            return;
        }

        if (!AccountChecker.Instance.CheckUseWorldChat())
        {
            return;
        }

        if (!AccountChecker.Instance.CheckChatValid(inputField.text))
        {
            CanvasNotice.Instance.ShowTextNotice("Nội dung chat không hợp lệ!");
            return;
        }

        TypeChatSend typechat = typeChatSend;
        // Messages on the NPC channel are sent on the Server channel.
        if (typechat == TypeChatSend.NPC) typechat = TypeChatSend.Server;
        // ChatPB carries no clan or rank, so only sender, text and channel go out.
        await GameManager.Instance.SendChat(GameManager.Instance.GetMyId(), GameManager.Instance.GetMyName(), inputField.text,
            (int)typechat);
        await UniTask.Delay(0);
    }

    #endregion
    
    #region DATA CELL VIEW
    
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        // Views come from the scroller's pool built from cellViewPrefab and are named after their
        // data index.
        var cellView = scroller.GetCellView(cellViewPrefab) as ItemPanelMiniChat;
        cellView.name = "Cell " + dataIndex;

        string companyChat = uiManager._dataAll[dataIndex].nameChat + " : ";
        string systemChat = uiManager._dataAll[dataIndex].Content?.Replace(";", "");
        string worldChat = uiManager._dataAll[dataIndex].Content;
        string message = Utils.FormatUrl("Hệ thống : " + uiManager._dataAll[dataIndex].Content?.Replace(";", ""));

        // Every listed Type loads the row the same way; NPC returns at once, and a Type not listed
        // gets no LoadData call.
        switch ((TypeChatSend)uiManager._dataAll[dataIndex].Type)
        {
            case TypeChatSend.Server:
                cellView.LoadData(myId, uiManager._dataAll[dataIndex]);
                break;
            case TypeChatSend.OutClan:
            case TypeChatSend.World:
                cellView.LoadData(myId, uiManager._dataAll[dataIndex]);
                break;
            case TypeChatSend.WorldNormal:
            {
                cellView.LoadData(myId, uiManager._dataAll[dataIndex]);
                break;   
            }
            case TypeChatSend.Clan_Level:
                cellView.LoadData(myId, uiManager._dataAll[dataIndex]);
                break;
            case TypeChatSend.Group:
                cellView.LoadData(myId, uiManager._dataAll[dataIndex]);
                break;
            case TypeChatSend.Mem_Log:
                {
                    cellView.LoadData(myId, uiManager._dataAll[dataIndex]);
                    break;
                }
            case TypeChatSend.NPC:
                cellView.LoadData(myId, uiManager._dataAll[dataIndex]);
                return cellView;
            case TypeChatSend.Battle_Royal:
            {
                cellView.LoadData(myId, uiManager._dataAll[dataIndex]);
                break;
            }
        }

        return cellView;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        string companyChat = uiManager._dataAll[dataIndex].nameChat + " : ";
        string systemChat = uiManager._dataAll[dataIndex].Content;
        string worldChat = uiManager._dataAll[dataIndex].Content;
        string message = Utils.FormatUrl("Hệ thống : " + uiManager._dataAll[dataIndex].Content);
        // Heights are measured on fakeitem, a second row view: each Type sets its message, then
        // GetSize plus 25 gives the height, so a GetSize of 60 yields 85.
        float size = 0;
        // A Type not listed sets no message, so fakeitem keeps the text of the row measured before
        // it.
        switch ((TypeChatSend)uiManager._dataAll[dataIndex].Type)
        {
            // Only Clan_Level and Group rows are measured with the "Hệ thống : " prefix added and
            // the text passed through Utils.FormatUrl.
            case TypeChatSend.Clan_Level:
            case TypeChatSend.Group:
                fakeitem.SetMessage(message);
                break;
            case TypeChatSend.OutClan:
            case TypeChatSend.World:
                fakeitem.SetMessage(worldChat);
                break;
            case TypeChatSend.Server:
                fakeitem.SetMessage(systemChat);
                // Server and WorldNormal rows also set the name sprite, which the other Types
                // leave as the last measured row had it.
                fakeitem.imgName.sprite = LoadPrefab.Instance.GetSpriteByIndex(13);
                break;
            case TypeChatSend.WorldNormal:
                fakeitem.SetMessage(worldChat);
                fakeitem.imgName.sprite = LoadPrefab.Instance.GetSpriteByIndex(13);
                break;
            case TypeChatSend.Mem_Log:
                fakeitem.SetMessage(uiManager._dataAll[dataIndex].Content);
                break;
            case TypeChatSend.NPC:
                fakeitem.SetMessage(worldChat);
                break;
            case TypeChatSend.Battle_Royal:
            {
                fakeitem.SetMessage(uiManager._dataAll[dataIndex].Content);
                break;
            }

        }

        size += fakeitem.GetSize(uiManager._dataAll[dataIndex]) + 25;

        var cellView = fakeitem;
        cellView.name = "Fake_" + dataIndex;

        return size;
    }

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        // The count covers the whole shared list, so the other delegate methods are asked for
        // indexes 0 to Count-1 of _dataAll.
        int amount = uiManager._dataAll.Count;
        return amount;
    }
    
    #endregion
}
