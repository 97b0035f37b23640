/*
 * Shows one guild's details and lets the player act on the guild according to their own position
 * in it. LoadData fills the texts and flag icon from a GuildInfoPBResponse, then setupBtn wires
 * and shows or hides the action buttons. Each action first opens a CanvasNotice dialog. The
 * dialog's confirm callback sends a request through NetworkManager, and the reply comes back to a
 * handler that Init registered with MessageCenter. Most of the reply handlers only show a notice;
 * the guild-config reply reloads the popup from the returned guild data. Init and Dispose must
 * register and remove the same five handlers, otherwise replies keep reaching a destroyed popup.
 * The popup is added to UiManager.Queue at most once, whether it is shown directly or behind a
 * dialog.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using DataResponsePB;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using Newtonsoft.Json;
using protocol = DataResponsePB;
using UnityEngine.Events;

/// <summary>
/// Guild details popup. Which action buttons are visible depends on the player's own guild
/// position, and every action opens a dialog before sending its request through NetworkManager.
/// </summary>
public class GiaTocThongTin : PopupBase
{
    /// <summary>
    /// The guild info given to the last LoadData call; the shown code only stores it.
    /// </summary>
    private DataResponsePB.GuildInfoPBResponse guildinfo;
    
    public TextMeshProUGUI txtRank;
    public TextMeshProUGUI txtName;
    public TextMeshProUGUI txtName1;
    public TextMeshProUGUI txtMasterName;
    public TextMeshProUGUI txtMember;
    public TextMeshProUGUI txtLevel;
    public TextMeshProUGUI txtLevel1;
    public TextMeshProUGUI txtExp;
    public TextMeshProUGUI txtBankCount;
    public TextMeshProUGUI txtDungeonCount;
    public TextMeshProUGUI txtDayCreate;
    public TextMeshProUGUI txtTitle;
    public Image iconBang;
    public GameObject reqJoindObj;
    public TextMeshProUGUI reqJoinAmount;

    public Button btnThongBao;
    public Button btnDongGop;
    public Button btnNangCap;
    public Button btnGiaiTan;
    public Button btnThoat;
    public Button btnReqJoinAmount;

    // Texts, inputs and buttons TabGiaToc fills from the guild info.
    public TextMeshProUGUI txtGiaTocNhanThuat;
    public TextMeshProUGUI txtNameGiaToc;
    public TextMeshProUGUI txtNumberMember;
    public TextMeshProUGUI txtTaiSanHienTai;
    public TextMeshProUGUI txtPhucLoiHoatDong;
    public TextMeshProUGUI txtMessage;
    public TMP_InputField dropInputFieldNamePro;
    public TMP_InputField dropInputFieldMessage;
    public Button btnGiao;
    public Button btnOut;
    public Button btnDelete;
    public GameObject btn0;
    public GameObject btn1;
    public ScrollRect pane;
    public ScrollSnap scrollSnap;

    /// <summary>
    /// Removes the popup from the queue and drops its MessageCenter handlers before the GameObject
    /// is destroyed, so no reply arrives after destruction.
    /// </summary>
    public override void Close()
    {
        UiManager.Instance.Queue.Remove(gameObject);
        this.Dispose();
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Removes exactly the handlers that Init adds, then lets PopupBase do its own cleanup.
    /// </summary>
    public override void Dispose()
    {
        MessageCenter.Instance.RemoveHandler(CMDClient.GUILD_DISBAND, OnGuildDisband);
        MessageCenter.Instance.RemoveHandler(CMDClient.GUILD_UP_LEVEL, OnGuildUpLevel);
        MessageCenter.Instance.RemoveHandler(CMDClient.UPGRADE_GUILD_GOLD, OnUpgradeGuildGold);
        MessageCenter.Instance.RemoveHandler(CMDClient.UPDATE_GUILD_CONFIG, OnUpdateGuildConfig);
        MessageCenter.Instance.RemoveHandler(CMDClient.SEND_MESSAGE_GUILD, OnSendMessageGuild);
        base.Dispose();
    }

    /// <summary>
    /// Must run before the popup is used: it sets uiManager, which the donation dialog and
    /// OnUpdateGuildConfig read, and registers the reply handlers.
    /// </summary>
    public override void Init(UiManager _uiManager)
    {
        this.uiManager = _uiManager;
        MessageCenter.Instance.AddHandler(CMDClient.GUILD_DISBAND, OnGuildDisband);
        MessageCenter.Instance.AddHandler(CMDClient.GUILD_UP_LEVEL, OnGuildUpLevel);
        MessageCenter.Instance.AddHandler(CMDClient.UPGRADE_GUILD_GOLD, OnUpgradeGuildGold);
        MessageCenter.Instance.AddHandler(CMDClient.UPDATE_GUILD_CONFIG, OnUpdateGuildConfig);
        MessageCenter.Instance.AddHandler(CMDClient.SEND_MESSAGE_GUILD, OnSendMessageGuild);
        
        // Asks for the minimum combat power needed to join and sends it as a PBIntLong keyed
        // GUILD_JOIN_POWER on UPDATE_GUILD_CONFIG.
        btnReqJoinAmount.onClick.RemoveAllListeners();
        btnReqJoinAmount.onClick.AddListener(() =>
        {
            CanvasNotice.Instance.ShowNoticeInputFieldYesNo("Yêu cầu gia nhập tộc\n" +
                "Số lực chiến tối thiểu:", (string input1) =>
                {

                    PBIntLong intProperties = new PBIntLong();
                    intProperties.Key = (int)PropertiesConst.GUILD_JOIN_POWER;
                    intProperties.Value = int.Parse(input1);
                    
                    // Entries shorter than four characters are refused with a notice and nothing
                    // is sent. For example, "999" is refused and "1000" is sent with Value 1000.
                    if (input1.Length < 4)
                    {
                        CanvasNotice.Instance.ShowTextNotice("Yêu cầu điểm lực chiến tối thiểu\n là 500.");
                    }
                    else
                    {
                        NetworkManager.Instance.SendOut(
                            intProperties, NetworkManager.GameServerTarget, CMDClient.UPDATE_GUILD_CONFIG);
                    }
                    
                }, (string _) =>{}, 0, TMP_InputField.ContentType.IntegerNumber, 15f, "Xác nhận", "Huỷ");
            // Adds the popup to the queue and registers its rect only when it is not already
            // queued, so opening several dialogs does not add it twice.
            if (!UiManager.Instance.Queue.Contains(this.gameObject))
            {
                UiManager.Instance.Queue.Enqueue(this.gameObject);

                UiManager.Instance.addRect(GetComponent<RectTransform>());
            }   
        });
    }

    public override void Show()
    {
        base.Show();
    }
    
    /// <summary>
    /// Loads the data before activating the object, so the popup never appears with stale texts.
    /// OnUpdateGuildConfig also calls this method to reload the popup.
    /// </summary>
    public void Show(DataResponsePB.GuildInfoPBResponse guildInfoPBResponse)
    {
        LoadData(guildInfoPBResponse);
        this.gameObject.SetActive(true);
        if (!UiManager.Instance.Queue.Contains(this.gameObject))
        {
            UiManager.Instance.Queue.Enqueue(this.gameObject);

            UiManager.Instance.addRect(GetComponent<RectTransform>());
        }
    }
    
    /// <summary>
    /// Fills every text from info and picks the flag icon. It then wires and shows the buttons for
    /// info.typeMember and sets the visibility of the join-request row.
    /// </summary>
    public void LoadData(DataResponsePB.GuildInfoPBResponse info)
    {
        this.guildinfo = info;
        txtRank.text = info.Rank.ToString();
        txtName.text = info.Name.ToString();
        txtName1.text = info.Name.ToString();
        txtMember.text = info.currentMember.ToString() + "/" + info.maxMember.ToString();
        txtLevel.text = info.Level.ToString();
        txtLevel1.text = info.Level.ToString();
        // timeCreate is a yyyyMMdd number string. For example, 20240315 gives 2024, 03 and 15.
        // A non-numeric string throws here.
        txtDayCreate.text = string.Format("{0}-{1}-{2}", int.Parse(info.timeCreate) / 10000, int.Parse(info.timeCreate) / 100 % 100, int.Parse(info.timeCreate) % 100);

        // The last config entry whose Key equals flagId sets the icon. If no entry matches, the
        // previous sprite stays.
        int capacity = GlobalValue.ListGuildTypeFlagInfoCfg.Count;
        for (int i = 0; i < capacity; ++i)
        {
            var item = GlobalValue.ListGuildTypeFlagInfoCfg[i];
            if (item.Key == info.flagId)
            {
                this.iconBang.sprite = GlobalValue.GetSpriteFromCfg(item.Value.icon);
            }
        }
        // typeMember is read as the viewer's own position in this guild.
        setupBtn((ChucVuGiaToc)info.typeMember);

        // The join-request row shows only when IsRequestJoin and typeMember are both 0.
        if (info.IsRequestJoin == 0 && info.typeMember == 0)
        {
            reqJoindObj.SetActive(true);
        }
        else
        {
            reqJoindObj.SetActive(false);
        }
        
        Debug.LogError("DATA: INFOR:" + info.IsRequestJoin);
    }
    
    /// <summary>
    /// Always rewires the listeners first, then shows or hides each button for the given position.
    /// A position matched by none of the cases changes no visibility.
    /// </summary>
    public void setupBtn(ChucVuGiaToc chucVuGiaToc)
    {
        SetupButtonListeners();
        switch (chucVuGiaToc)
        {
            // BANG_CHU and PHO_BANG show the same buttons and leave btnThoat in whatever state it
            // already had.
            case ChucVuGiaToc.BANG_CHU:
                btnThongBao.gameObject.SetActive(true);
                btnGiaiTan.gameObject.SetActive(true);    
                btnNangCap.gameObject.SetActive(true);
                btnDongGop.gameObject.SetActive(true);
                btnReqJoinAmount.gameObject.SetActive(true);    
                break;
            case ChucVuGiaToc.PHO_BANG:
                btnThongBao.gameObject.SetActive(true);
                btnGiaiTan.gameObject.SetActive(true);    
                btnNangCap.gameObject.SetActive(true);
                btnDongGop.gameObject.SetActive(true);
                btnReqJoinAmount.gameObject.SetActive(true);    
                break;
            case ChucVuGiaToc.HoTong:
                btnThongBao.gameObject.SetActive(true);
                btnThoat.gameObject.SetActive(true);
                btnGiaiTan.gameObject.SetActive(false);    
                btnNangCap.gameObject.SetActive(true);
                btnDongGop.gameObject.SetActive(true);
                btnReqJoinAmount.gameObject.SetActive(true);    
                break;
            case ChucVuGiaToc.TRUONG_LAO:
                btnThongBao.gameObject.SetActive(true);
                btnThoat.gameObject.SetActive(true);
                btnGiaiTan.gameObject.SetActive(false);    
                btnNangCap.gameObject.SetActive(true);
                btnDongGop.gameObject.SetActive(true);
                btnReqJoinAmount.gameObject.SetActive(true);    
                break;
            // MEMBER sees only leave and contribute. The announce, upgrade and join-requirement
            // buttons are hidden, and so is disband, as for HoTong and TRUONG_LAO.
            case ChucVuGiaToc.MEMBER:
                btnThongBao.gameObject.SetActive(false);
                btnThoat.gameObject.SetActive(true);
                btnGiaiTan.gameObject.SetActive(false);    
                btnNangCap.gameObject.SetActive(false);
                btnDongGop.gameObject.SetActive(true);
                btnReqJoinAmount.gameObject.SetActive(false);    
                break;
        }
    }
    
    /// <summary>
    /// Opens a text dialog. Confirming sends the announcement, and SEND_MESSAGE_GUILD's reply shows
    /// the success notice.
    /// </summary>
    public void Onclick_ThongBao()
    {
            CanvasNotice.Instance.ShowNoticeInputFieldYesNo("Thông báo tộc\n" + "Nội dung thông báo:", (string inputContent)       
                =>
                {
                    Debug.LogError("DEV: OKKKKKKKK");
                    // Content shorter than three characters is refused with a notice and nothing
                    // is sent. For example, "ab" is refused and "abc" is sent.
                    if (inputContent.Length < 3)
                    {
                        CanvasNotice.Instance.ShowTextNotice("Bạn chưa nhập thông báo nào");
                    }
                    else
                    {
                        SendThongBao(inputContent);
                    }
                }
                , (string _)=>  { Debug.LogError("DEV: NOOOOOOOOO"); }, 0, TMP_InputField.ContentType.Standard, 15f, "Xác nhận", "Huỷ");
        if (!UiManager.Instance.Queue.Contains(this.gameObject))
        {
            UiManager.Instance.Queue.Enqueue(this.gameObject);

            UiManager.Instance.addRect(GetComponent<RectTransform>());
        }
    }

    /// <summary>
    /// Sends the text as a PBString on SEND_MESSAGE_GUILD; OnSendMessageGuild handles the reply.
    /// </summary>
    public void SendThongBao(string txt)
    {
        NetworkManager.Instance.SendOut(new PBString { Value = txt }, NetworkManager.GameServerTarget, CMDClient.SEND_MESSAGE_GUILD);
    }

    /// <summary>
    /// Reply to SEND_MESSAGE_GUILD (registered with MessageCenter in Init).
    /// </summary>
    private void OnSendMessageGuild(object resp)
    {
                CanvasNotice.Instance.ShowTextNotice("Đã gửi thông báo tộc thành công");
    }

    /// <summary>
    /// Reply to UPDATE_GUILD_CONFIG (registered with MessageCenter in Init): the server's reply
    /// carries the updated guild data, so the popup reloads from it rather than from the typed value.
    /// </summary>
    private void OnUpdateGuildConfig(object resp)
    {
                                CanvasNotice.Instance.ShowTextNotice("Đổi yêu cầu gia nhập tộc thành công.");
                                uiManager.CloseDiaLog();
                                Show((DataResponsePB.GuildInfoPBResponse)resp);
                                Debug.LogError("DEV: OKKKKKKKK");
    }
    
    /// <summary>
    /// Returning from the confirm dialog reopens this one (InputDongGop is the back action).
    /// </summary>
    public void InputDongGop(string txt)
    {
        Debug.LogError("DEV: 1");

        // Uses two dialogs: an integer input, then a yes/no confirm for the amount. The confirm's
        // back action calls this method again, so the player can go back and forth between them.
        CanvasNotice.Instance.ShowNoticeInputFieldYesNo(
            "Đóng góp tộc\n" +
"Bạn có thể đóng góp Cong công để tăng điểm cống hiến cho tộc. Điểm cống hiến cao sẽ được ưu tiên đề bạc thăng chức trong tộc.",
            (string inputContent) =>
            {
                long value = 0;
                // Entries over ten characters are refused before parsing. At most ten digits
                // (9,999,999,999) times 100 is about 10^12, which fits easily in a long.
                if (inputContent.Length > 10)
                {
                    CanvasNotice.Instance.ShowTextNotice("Giá trị nhập quá lớn");
                }
                else
                {
                    try {
                        value = long.Parse(inputContent);
                    }
                    catch (Exception)
                    {
                        CanvasNotice.Instance.ShowTextNotice("Giá trị nhập không hợp lệ");
                        return;
                    }

                    // The entered number is in units of 100 Cong. For example, an entry of 25
                    // needs MoneyGold of at least 2500, and 2500 is the value sent.
                    if (value * 100 > GameManager.Instance._myInventory.MoneyGold)
                    {
                        CanvasNotice.Instance.ShowTextNotice("Bạn không đủ Cong công");
                    }
                    else
                    {
                        CanvasNotice.Instance.ShowNoticeYesNo("Bạn muốn đóng góp " + value * 100 + " Cong?",
                            () =>
                            {
                                this.SendDongGop(value * 100);
                            },
                            () => InputDongGop(txt), 15f, "Xác nhận", "Quay lại"
                            
                        );
                    }
                }
            },
            null, 0, TMP_InputField.ContentType.IntegerNumber, 15f, "Xác nhận",
            uiManager.CheckGiaTocPopup() != null ? "Quay lại": "Huỷ"
        );
    }

    /// <summary>
    /// Sends the already multiplied amount as a PBLong on UPGRADE_GUILD_GOLD; OnUpgradeGuildGold
    /// shows the notice.
    /// </summary>
    public void SendDongGop(long value)
    {
        NetworkManager.Instance.SendOut(new PBLong { Value = value }, NetworkManager.GameServerTarget, CMDClient.UPGRADE_GUILD_GOLD);
    }

    /// <summary>
    /// Reply to UPGRADE_GUILD_GOLD (registered with MessageCenter in Init).
    /// </summary>
    private void OnUpgradeGuildGold(object resp)
    {
        CanvasNotice.Instance.ShowTextNotice("Đóng góp Cong thành công");
    }
    
    public void Onclick_DongGop()
    {
        InputDongGop("");
    }

    /// <summary>
    /// After confirmation, sends GUILD_UP_LEVEL with no payload; OnGuildUpLevel handles the reply.
    /// </summary>
    public void Onclick_NangCap()
    {   
            CanvasNotice.Instance.ShowNoticeYesNo("Nâng cấp tộc\n" + "Nâng thêm cấp cho tộc:", () =>
            {
                NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.GUILD_UP_LEVEL);
            }, () =>
            {
                Debug.LogError("DEV: NOOOOOOOOO");
            }, 15f, "Xác nhận", "Huỷ");
        if (!UiManager.Instance.Queue.Contains(this.gameObject))
        {
            UiManager.Instance.Queue.Enqueue(this.gameObject);

            UiManager.Instance.addRect(GetComponent<RectTransform>());
        }
    }

    /// <summary>
    /// The dialog only describes when a guild can be disbanded; this client does not check the
    /// member count before sending.
    /// </summary>
    public void Onclick_GiaiTan()
    {
            CanvasNotice.Instance.ShowNoticeYesNo("Xoá tộc\n" +
"Giải tán tộc khi tộc hiện không có bất kì thành viên nào, ngoại trừ chức vụ Tộc trưởng.",
                () =>
                {
                    GiaiTanBang();
                }, null, 15f,
                "Tiếp tục", "Quay lại"
            );
        if (!UiManager.Instance.Queue.Contains(this.gameObject))
        {
            UiManager.Instance.Queue.Enqueue(this.gameObject);

            UiManager.Instance.addRect(GetComponent<RectTransform>());
        }
    }

    /// <summary>
    /// Leaving and disbanding both call GiaiTanBang, which means both send the same GUILD_DISBAND
    /// request.
    /// </summary>
    public void OnclickRoiBang()
    {
            CanvasNotice.Instance.ShowNoticeYesNo("Rời tộc\n" +
"Bạn đang trong một tộc, nếu bạn vẫn muốn rời khỏi tộc thì hãy bấm \"tiếp tục\" bên dưới.",
                () =>
                {
                    GiaiTanBang();
                }, null, 15f,
                "Tiếp tục", "Quay lại"
            );
        if (!UiManager.Instance.Queue.Contains(this.gameObject))
        {
            UiManager.Instance.Queue.Enqueue(this.gameObject);

            UiManager.Instance.addRect(GetComponent<RectTransform>());
        }
    }

    /// <summary>
    /// Sends GUILD_DISBAND with no payload; OnGuildDisband shows the notice for either action.
    /// </summary>
    public void GiaiTanBang()
    {
        NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.GUILD_DISBAND);
    }

    /// <summary>
    /// Reply to GUILD_DISBAND (registered with MessageCenter in Init).
    /// </summary>
    private void OnGuildDisband(object resp)
    {
                    CanvasNotice.Instance.ShowTextNotice("Rời giáo tộc thành công");
    }

    /// <summary>
    /// Reply to GUILD_UP_LEVEL (registered with MessageCenter in Init).
    /// </summary>
    private void OnGuildUpLevel(object resp)
    {
                        CanvasNotice.Instance.ShowTextNotice("Nâng cấp tộc thành công");
    }
    
    
    /// <summary>
    /// Clears each button's listeners before adding one, so repeated LoadData calls leave exactly
    /// one handler per button.
    /// </summary>
    private void SetupButtonListeners()
    {
        this.btnThongBao.onClick.RemoveAllListeners();
        this.btnThongBao.onClick.AddListener(this.Onclick_ThongBao);
        this.btnGiaiTan.onClick.RemoveAllListeners();
        this.btnGiaiTan.onClick.AddListener(this.Onclick_GiaiTan);
        this.btnNangCap.onClick.RemoveAllListeners();
        this.btnNangCap.onClick.AddListener(this.Onclick_NangCap);
        this.btnDongGop.onClick.RemoveAllListeners();
        this.btnDongGop.onClick.AddListener(this.Onclick_DongGop);
        this.btnThoat.onClick.RemoveAllListeners();
        this.btnThoat.onClick.AddListener(this.OnclickRoiBang);
    }

    /// <summary>
    /// Falls back to UiManager.Instance when Init has not set uiManager, then hides panelThongBao
    /// if it exists.
    /// </summary>
    private void EnsureUiManager()
    {
        if (uiManager == null)
        {
            uiManager = UiManager.Instance;
        }

        if (uiManager.panelThongBao != null)
        {
            uiManager.panelThongBao.SetActive(false);
        }
    }
}

public class JsonGuildFlagInfo
{
    public int id;
    public int priceType;
    public long price;
    public int typeBuff;
    public int valueBuff;
}

public class JsonGuidInfo
{
    public int level;
    public long expRequire;
    public long pointRequire;
    public int maxMember;
}
