using DG.Tweening;
using System;
using DataResponsePB;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Popup for the arena registration countdown. Setup must be called with the end time and a flag to
/// arm EndTime, the labels and the join button.
/// </summary>
public class DauTruongThongTin : PopupBase
{
    [SerializeField] private ItemSlotUI[] itemSlotUI;
    [SerializeField] private TextMeshProUGUI txtBaoDanh;
    [SerializeField] private TextMeshProUGUI txtDiem;
    [SerializeField] private TextMeshProUGUI txtTime;
    [SerializeField] private Button btnJoin;
    [SerializeField] private TextMeshProUGUI txtbtn;
    private float timeCount;
    private bool isBaoDanh = false;
    private DateTime EndTime;

    /// Unity Methods  
    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// Hàm giải phóng
    /// </summary>
    public override void Dispose()
    {
        uiManager.DismissLastState();
        
    }

    /// <summary>
    /// Runs every physics step. Once DateTime.Now reaches EndTime, both branches do the same thing,
    /// whatever isBaoDanh is, and EndTime is then set to DateTime.MaxValue so it runs once until
    /// the next Show. Before Setup assigns EndTime it holds DateTime.MinValue, so the condition is
    /// already true.
    /// </summary>
    private void FixedUpdate()
    {
        if (DateTime.Now >= EndTime && isBaoDanh)
        {
            EndTime = DateTime.MaxValue;
            // With DoanhTrai unlocked the top-button popup opens. Otherwise a confirm notice is
            // queued, and confirming it joins the normal arena.
            if (DoanhTrai.Instance.IsUnlocked())
            {
                uiManager.OpenPopup<PopupRanking>();
            }
            else
            {
                CanvasNotice.Instance.ShowNoticeYesNo("Thời gian đăng ký đã hết! Bạn sẽ tham gia Đấu Trường thường!", () =>
                    {
                        DauTruongManager.Instance.JoinDauTruongThuong();
                    });
            }
        }else if ( DateTime.Now >= EndTime && !isBaoDanh)
        {
            EndTime = DateTime.MaxValue;
            if (DoanhTrai.Instance.IsUnlocked())
            {
                uiManager.OpenPopup<PopupRanking>();
            }
            else
            {
                CanvasNotice.Instance.ShowNoticeYesNo("Thời gian đăng ký đã hết! Bạn sẽ tham gia Đấu Trường thường!", () =>
                    {
                        DauTruongManager.Instance.JoinDauTruongThuong();
                    });
            }
        }
    }

    /// <summary>
    /// Hàm khởi tạo từ ban đầu
    /// Nhận về ui manager để quản lý màn lớn
    /// </summary>
    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        // Clears the manager's cached player ranking every time this popup is initialised.
        DauTruongManager.Instance.userXepHang = null;
        // The registration count from the server (NUMBER_DK_VO_DAI) is shown from here on.
        uiManager.AddHandleSoLuongPLayerVoDai(UpdateNumberDk);
        
    }

    /// <summary>
    /// Show Popup
    /// </summary>
    public override void Show()
    {
        base.Show();
        // A time that has already run out counts again on each Show.
        if (EndTime == DateTime.MaxValue) EndTime = DateTime.MinValue;
        // Each Show adds another listener. Only Setup's RemoveAllListeners clears them.
        btnJoin.onClick.AddListener(() => Close());
    }
    public void UpdateNumberDk(PBInt pBInt)
    {
        string txtThoiGian = DateTime.Now.ToString("HH:mm:ss") + "  " + DateTime.Now.ToString("dd/MM/yyyy");
        string result = txtThoiGian + " (" + pBInt.Value + "/100) lượt đăng ký dự thi";
        txtBaoDanh.text = result;
    }
    private void Update()
    {
        
    }

    /// <summary>
    /// Setup
    /// </summary>
    /// <param name="args"></param>
    public void Setup(params System.Object[] args)
    {
        // args[0] must be a DateTime and args[1] a bool, or the casts throw InvalidCastException.
        // With fewer than two args it logs and returns, leaving the button as it was.
        if (args == null || args.Length < 2)
        {
            Debug.LogError("Setup PopupLoginMenu fail!");
            return;
        }

        var endTime = (DateTime) args[0];
        var removeTime = (bool) args[1];

        // Captured before the deferral, so the open/closed decision uses the time of this call,
        // not the time the deferred action runs.
        DateTime currentTime = DateTime.Now;

        if (!removeTime)
        {
            DOVirtual.DelayedCall(0f, () =>
            {
                if (gameObject != null)
                {
                    if (endTime > currentTime)
                    {
                        isBaoDanh = true;
                        txtbtn.text = "Đăng Ký";
                        DateTime now = DateTime.Now;
                        // Example: 26h 05m 07s left gives hour 26, minutes 5, seconds 7. Hours
                        // come from TotalHours, so whole days fold into them.
                        var total = endTime - now;
                        int hour = (int)total.TotalHours;
                        int seconds = total.Seconds;
                        int minutes = total.Minutes;
                        string txtTime = "Thời gian đăng ký còn lại :  ";
                        string result = txtTime + hour +"h" + " " + minutes +"p" + " " + seconds+ "s";
                        txtBaoDanh.text = result;

                        // Hours are folded into the minutes passed on. The countdown overwrites
                        // the label above, so 1h 05m 07s ticks down from "65p 07s".
                        SetBaoDanhTime(hour * 60 + minutes, seconds);
                        EndTime = endTime;

                        btnJoin.onClick.RemoveAllListeners();

                        btnJoin.onClick.AddListener(() =>
                        {
                            DauTruongManager.Instance.BaoDanhDauTruong();
                        });
                    }
                    else
                    {
                        isBaoDanh = false;
                        txtbtn.text = "Tham Gia";
                        string txtTime = "Thời gian đăng ký: ";
                        // The seconds part is the literal 00, which concatenates as "0s".
                        string result = txtTime + endTime.Hour +"h" + " " + endTime.Minute +"p" + " " + 00+ "s";
                        txtBaoDanh.text = result;
                        this.txtTime.text = "Thời gian thi đấu: Đang diễn ra";
                        uiManager.OpenPopup<PopupRanking>();

                        btnJoin.onClick.RemoveAllListeners();
                        EndTime = endTime;

                        btnJoin.onClick.AddListener(() =>
                        {
                            Close();
                        });
                    }
                }
            });
        }
        else
        {
            DauTruongManager.Instance.RemoveEvent();
            btnJoin.onClick.RemoveAllListeners();
            btnJoin.onClick.AddListener(() =>
            {
                Close();
            });
        }
    }

    /// <summary>
    /// Redraws once a second through TimerHelper.Wait and stops only when both parts format as
    /// "00". Example: (1, 0) shows "01p 00s", then calls (0, 60), which shows "00p 60s".
    /// </summary>
    private void SetBaoDanhTime(int phut, int time)
    {
        string d = phut.ToString("00");
        string s = time.ToString("00");
        string txtTime = "Thời gian đăng ký còn lại : ";
        string result = txtTime + d + "p" + " " + s+ "s";
        txtBaoDanh.text = result;
        
        // timeCount is only written here.
        timeCount = d == "00" && s == "00" ? 0 : time;
        if (time == 0)
        {
            phut--;
        }

        // A zero second count rolls to 60 for the next tick; otherwise it drops by one.
        time = time <= 0 ? 60 : --time;

        if (d == "00" && s == "00")
        {
            
        }
        else
        {
            DOVirtual.DelayedCall(1, () => SetBaoDanhTime(phut, time));
        }
    }
    
}
