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
/// position, and every action opens a dialog before sending its request over WSNetwork.
/// </summary>
public class GiaTocThongTin : PopupBase
{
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
    /// Removes itself from the UiManager queue before destroying, so the queue never holds a
    /// destroyed GameObject.
    /// </summary>
    public override void Close()
    {
        UiManager.Instance.Queue.Remove(gameObject);
        this.Dispose();
        Destroy(this.gameObject);
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    /// <summary>
    /// Init only wires the minimum-power button; the other buttons are rewired in setupBtn each
    /// time data is loaded.
    /// </summary>
    public override void Init(UiManager _uiManager)
    {
        this.uiManager = _uiManager;
        
        btnReqJoinAmount.onClick.RemoveAllListeners();
        btnReqJoinAmount.onClick.AddListener(() =>
        {
            uiManager.showDialog("Yêu cầu gia nhập tộc",
                "Số lực chiến tối thiểu:", "Xác nhận", "Huỷ", () =>
                {
                    // The dialog's input field is found by the "NHAP" tag and taken as the first
                    // TMP_InputField under it, so the dialog layout must keep that field first.
                    var dialogCanvas = GameObject.FindGameObjectWithTag("NHAP");
                    var input1 = dialogCanvas.GetComponentsInChildren<TMP_InputField>()[0];

                    IntProperties intProperties = new IntProperties();
                    intProperties.Key = (int)PropertiesConst.GUILD_JOIN_POWER;
                    // int.Parse runs before the length check, so a blank or non-numeric entry
                    // throws here and the length check never runs.
                    intProperties.Value = int.Parse(input1.text);
                    
                    // This is a digit-count check, not a value check: "999" is rejected and "1000"
                    // passes. The message's 500 is not what the code enforces.
                    if (input1.text.Length < 4)
                    {
                        CanvasNotice.Instance.ShowTextNotice("Yêu cầu điểm lực chiến tối thiểu\n là 500.");
                    }
                    else
                    {
                        WSNetwork.Instance.Send(
                            this.uiManager.socialHttpClient.UpdateGuildConfig(
                                (int)ConfigTypeGuildConst.GUILD_NEED_POWER_JOIN, new List<IntProperties>() { intProperties }),
                            (CResponse resp) =>
                            {
                                CanvasNotice.Instance.ShowTextNotice("Đổi yêu cầu gia nhập tộc thành công.");
                                uiManager.CloseDiaLog();
                                // The server's reply carries the updated guild data, so the popup
                                // reloads from it rather than from the typed value.
                                Show(resp.data);
                                Debug.LogError("DEV: OKKKKKKKK");
                            },
                            CResponse.ParseFrom
                        );
                    }
                    
                }, () =>{});
            // This enqueues the popup only once, so repeated clicks never add duplicate queue
            // entries or rects.
            if (!UiManager.Instance.Queue.Contains(this.gameObject))
            {
                UiManager.Instance.Queue.Enqueue(this.gameObject);

                UiManager.Instance.addRect(GetComponent<RectTransform>());
            }   
        });
    }

    public override void Show()
    {
        
    }
    
    /// <summary>
    /// Loads the data first and then activates the popup, so the texts are already filled when it
    /// first shows.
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

        int capacity = GlobalValue.ListGuildTypeFlagInfoCfg.Count;
        for (int i = 0; i < capacity; ++i)
        {
            var item = GlobalValue.ListGuildTypeFlagInfoCfg[i];
            // There is no break here, so if keys repeat the last matching flag wins. If no key
            // matches, the previous sprite stays.
            if (item.Key == info.flagId)
            {
                this.iconBang.sprite = GlobalValue.GetSpriteFromCfg(item.Value.icon);
            }
        }
        // Listeners are reset on every load, so calling LoadData repeatedly never stacks click
        // handlers.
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
    /// Positions not listed in the switch leave every button in its previous state. The leader
    /// cases never set btnThoat, so it keeps whatever state it had.
    /// </summary>
    public void setupBtn(ChucVuGiaToc chucVuGiaToc)
    {
        SetupButtonListeners();
        switch (chucVuGiaToc)
        {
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
    
    public void Onclick_ThongBao()
    {
        // In HomeScene a custom prefab collects the title and an hour/minute start time. Other
        // scenes send a plain text message instead.
        if (HomeScene._instance == ManagerScene.Instance.currentScene)
        {
            var dialogCanvas = GameObject.FindGameObjectWithTag("NHAP");
            
            UnityAction<GameObject> acceptAction = (gameObject) =>
            {
                var thongbao = gameObject.GetComponent<MasterGiaTocThongBao>();
                if (int.TryParse(thongbao.startTime.arr[0].options[thongbao.startTime.arr[0].index].text, out int hour)
                && int.TryParse(thongbao.startTime.arr[1].options[thongbao.startTime.arr[1].index].text, out int minus))
                {
                    var jsonobj = new BossCreate()
                    {
                        Title = thongbao.name.text,
                        Content = thongbao.content.text,
                        contentColor = "ffffe8",
                        colorBg = "7A88B9",
                        color = "000000",
                        style = 1,
                        blink = 1,
                        start_time = hour * 10000 + minus * 100,
                        loop = 0,
                        start_date = 0,
                        end_date = 0,
                        etags = 0,
                        inter_num = 1,
                        num_at_min = 2,
                        effec = "",
                        sound = "",
                        type = "guild_broadcast"
                    };

                    var jsonString = JsonConvert.SerializeObject(jsonobj);
                    Debug.LogError("Bang:" + jsonString);
                    WSNetwork.Instance.Send(
                        uiManager.socialHttpClient.ContactMasterGuild(2, 0, jsonString),
                        (CResponse resp) =>
                        {
                            uiManager.CloseDiaLog();
                            CanvasNotice.Instance.ShowTextNotice("Đã đăng ký thông báo tộc thành công");
                        },
                        CResponse.ParseFrom
                    );
                }
                else
                {
                    CanvasNotice.Instance.ShowTextNotice("Số không hợp lệ");
                }
            };

            uiManager.showCustomDiaLog(CrossSceneData.Instance.masterGiaTocThongBaoPrefab, 0, acceptAction, null);
        }
        else
        {
            uiManager.showDialog("Thông báo tộc", "Nội dung thông báo:", "Xác nhận", "Huỷ", ()       
                =>
                {
                    var dialogCanvas = GameObject.FindGameObjectWithTag("NHAP");
                    var inputContent = dialogCanvas.GetComponentsInChildren<TMP_InputField>()[0];
                    Debug.LogError("DEV: OKKKKKKKK");
                    // Text shorter than 3 characters is treated as empty.
                    if (inputContent.text.Length < 3)
                    {
                        CanvasNotice.Instance.ShowTextNotice("Bạn chưa nhập thông báo nào");
                    }
                    else
                    {
                        SendThongBao(inputContent.text);
                    }
                }
                , ()=>  { Debug.LogError("DEV: NOOOOOOOOO"); } );
        }
        if (!UiManager.Instance.Queue.Contains(this.gameObject))
        {
            UiManager.Instance.Queue.Enqueue(this.gameObject);

            UiManager.Instance.addRect(GetComponent<RectTransform>());
        }
    }

    public void SendThongBao(string txt)
    {
        WSNetwork.Instance.Send(
            this.uiManager.socialHttpClient.SendMessageForGuild(txt),
            (CResponse resp) =>
            {
                CanvasNotice.Instance.ShowTextNotice("Đã gửi thông báo tộc thành công");
            },
            CResponse.ParseFrom
        );
    }
    
    /// <summary>
    /// txt pre-fills the input, so returning from the confirm dialog can reopen this one
    /// (InputDongGop is passed as the back action).
    /// </summary>
    public void InputDongGop(string txt)
    {
        Debug.LogError("DEV: 1");

        uiManager.showCustomDiaLog(
            "Đóng góp tộc",
"Bạn có thể đóng góp Cong công để tăng điểm cống hiến cho tộc. Điểm cống hiến cao sẽ được ưu tiên đề bạc thăng chức trong tộc.", "Xác nhận",
            uiManager.isPopupGiaToc? "Quay lại": "Huỷ",
            txt,
            () =>
            {
                var dialogCanvas = GameObject.FindGameObjectWithTag("NHAP");
                var inputContent = dialogCanvas.GetComponentsInChildren<TMP_InputField>()[0];
                long value = 0;
                // More than 10 characters is rejected before parsing, which keeps value * 100 well
                // inside long range.
                if (inputContent.text.Length > 10)
                {
                    CanvasNotice.Instance.ShowTextNotice("Giá trị nhập quá lớn");
                }
                else
                {
                    try {
                        value = long.Parse(inputContent.text);
                    }
                    catch (Exception)
                    {
                        CanvasNotice.Instance.ShowTextNotice("Giá trị nhập không hợp lệ");
                        return;
                    }

                    // Each entered unit costs 100 Cong. For example, entering 5 donates and checks
                    // 500.
                    if (value * 100 > UiManager.Instance.PlayerData.getCong())
                    {
                        CanvasNotice.Instance.ShowTextNotice("Bạn không đủ Cong công");
                    }
                    else
                    {
                        uiManager.showDialog("Xác nhận", "Bạn muốn đóng góp " + value * 100 + " Cong?", "Xác nhận", "Quay lại",
                            () =>
                            {
                                this.SendDongGop(value * 100);
                            },
                            InputDongGop
                            
                        );
                    }
                }
            },
            (action) =>
            {
                // The tip text and alert id depend on the scene: id 1 and "DONGGOPTOIC" in
                // HomeScene, id 2 and "TUTIEN_TIP_54" elsewhere.
                str_config._571 tipConfig = null;
                int id = 2;
                if (HomeScene._instance == ManagerScene.Instance.currentScene)
                {
                    id = 1;
                }
                
                if (HomeScene._instance == ManagerScene.Instance.currentScene)
                {
                    tipConfig = GetSmallTextFromFile("DONGGOPTOIC");
                }
                else
                {
                    tipConfig = GetSmallTextFromFile("TUTIEN_TIP_54");
                }

                run_alert(tipConfig.content, () =>
                {
                    StopCoroutine("ControllerHideTip");
                }, "XÁC NHẬN", "", action, id);
            }
        );
    }

    public void SendDongGop(long value)
    {
        WSNetwork.Instance.Send(
            this.uiManager.socialHttpClient.ProvideForGuild(value),
            (CResponse resp) =>
            {
                uiManager.CloseDiaLog();
                CanvasNotice.Instance.ShowTextNotice("Đóng góp Cong thành công");
            },
            CResponse.ParseFrom
        );
    }
    
    public void Onclick_DongGop()
    {
        InputDongGop("");
    }

    public void Onclick_NangCap()
    {   
        // In HomeScene the upgrade sends the flag id picked in the prefab. Elsewhere it sends
        // UpgradeGuild with no argument.
        if (HomeScene._instance == ManagerScene.Instance.currentScene)
        {
            var dialogCanvas = GameObject.FindGameObjectWithTag("NHAP");
            
            UnityAction<GameObject> acceptAction = (gameObject) =>
            {
                var nangCap = gameObject.GetComponent<MasterGiaTocNangCap>();
                // The flag id is parsed from the selected option's display text, so the options
                // must be numeric.
                if (int.TryParse(nangCap.flagId.options[nangCap.flagId.index].text, out int id))
                {
                    WSNetwork.Instance.Send(
                        this.uiManager.socialHttpClient.UpgradeGuild((long)id),
                        (CResponse resp) =>
                        {
                            uiManager.CloseDiaLog();
                            CanvasNotice.Instance.ShowTextNotice("Nâng cấp tộc thành công");
                        },
                        CResponse.ParseFrom
                    );
                }
                else
                {
                    CanvasNotice.Instance.ShowTextNotice("Cờ giáo phái không hợp lệ");
                }
            };

            uiManager.showCustomDiaLog(CrossSceneData.Instance.masterGiaTocNangCapPrefab, 0, acceptAction, null);
        }
        else
        {
            uiManager.showDialog("Nâng cấp tộc", "Nâng thêm cấp cho tộc:", "Xác nhận", "Huỷ", () =>
            {
                WSNetwork.Instance.Send(
                    this.uiManager.socialHttpClient.UpgradeGuild(),
                    (CResponse resp) =>
                    {
                        uiManager.CloseDiaLog();
                        CanvasNotice.Instance.ShowTextNotice("Nâng cấp tộc thành công");
                    },
                    CResponse.ParseFrom
                );
            }, () =>
            {
                Debug.LogError("DEV: NOOOOOOOOO");
            });
        }
        if (!UiManager.Instance.Queue.Contains(this.gameObject))
        {
            UiManager.Instance.Queue.Enqueue(this.gameObject);

            UiManager.Instance.addRect(GetComponent<RectTransform>());
        }
    }

    public void Onclick_GiaiTan()
    {
        if (HomeScene._instance == ManagerScene.Instance.currentScene)
        {
            UnityAction onAccept = () =>
            {
                GiaiTanBang();
            };
            
            uiManager.showDialog("Xoá giáo phái",
                "Bạn có muốn xoá giáo phái hay không?",
                "Tiếp tục", "Quay lại",
                onAccept,  null);
        }
        else
        {
            uiManager.showDialog("Xoá tộc",
"Giải tán tộc khi tộc hiện không có bất kì thành viên nào, ngoại trừ chức vụ Tộc trưởng.",
                "Tiếp tục", "Quay lại",
                () =>
                {
                    GiaiTanBang();
                }, null
            );
        }
        if (!UiManager.Instance.Queue.Contains(this.gameObject))
        {
            UiManager.Instance.Queue.Enqueue(this.gameObject);

            UiManager.Instance.addRect(GetComponent<RectTransform>());
        }
    }

    /// <summary>
    /// Leaving and disbanding both call GiaiTanBang, which means both send the same GuildRemove
    /// request.
    /// </summary>
    public void OnclickRoiBang()
    {
        if (HomeScene._instance == ManagerScene.Instance.currentScene)
        {
            UnityAction onAccept = () =>
            {
                GiaiTanBang();
            };
            
            uiManager.showDialog("Rời giáo phái",
"Bạn đang trong một giáo phái, nếu bạn vẫn muốn rời khỏi giáo phái thì hãy bấm \"chấp thuận\" bên dưới.",
                "Tiếp tục", "Quay lại",
                onAccept,  null);
        }
        else
        {
            uiManager.showDialog("Rời tộc",
"Bạn đang trong một tộc, nếu bạn vẫn muốn rời khỏi tộc thì hãy bấm \"tiếp tục\" bên dưới.",
                "Tiếp tục", "Quay lại",
                () =>
                {
                    GiaiTanBang();
                }, null
            );
        }
        if (!UiManager.Instance.Queue.Contains(this.gameObject))
        {
            UiManager.Instance.Queue.Enqueue(this.gameObject);

            UiManager.Instance.addRect(GetComponent<RectTransform>());
        }
    }

    public void GiaiTanBang()
    {
        WSNetwork.Instance.Send(
            this.uiManager.socialHttpClient.GuildRemove(),
            (CResponse resp) =>
            {
                // In HomeScene, after a successful removal the player confirms a dialog that loads
                // GameScene. Other scenes only close the dialog.
                if (HomeScene._instance == ManagerScene.Instance.currentScene)
                {
                    CanvasNotice.Instance.ShowTextNotice("Rời giáo phái thành công");
                    this.uiManager.showDialog2("Thông báo", "Cảm ơn bạn đã tham gia giáo phái, hãy tận hưởng những phút giây vui vẻ nhé !", "NÚT/agree", "NÚT/disagree", () =>
                    {
                        SceneManager.LoadScene("GameScene");
                    }, null);
                }
                else
                {
                    uiManager.CloseDiaLog();
                    CanvasNotice.Instance.ShowTextNotice("Rời giáo tộc thành công");
                }
            },
            CResponse.ParseFrom
        );
    }
    
    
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

/// <summary>
/// These are plain data holders for guild flag and guild level config entries.
/// </summary>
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
