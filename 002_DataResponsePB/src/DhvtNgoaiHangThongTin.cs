/*
 * Shows the registration side of the arena. While the sign-up window is open, it counts down to
 * the window's end and the join button registers the player. After the window closes, the button
 * only closes the popup and the ranking popup opens. Setup takes the end time and a flag, decides
 * which of these phases applies and stores EndTime. SetBaoDanhTime reschedules itself each second
 * to redraw the countdown. FixedUpdate watches EndTime and, once it has passed, either opens the
 * ranking popup or offers the normal arena.
 */
using DG.Tweening;
using System;
using DataResponsePB;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DhvtNgoaiHangThongTin : PopupBase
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

    private void FixedUpdate()
    {
        // Both branches do the same thing, so isBaoDanh does not change the outcome. EndTime is
        // default(DateTime) until Setup assigns it, so the condition is already true before Setup
        // runs, and this method never changes EndTime.
        if (DateTime.Now >= EndTime && isBaoDanh)
        {
            // With DoanhTrai unlocked the top-button (ranking) popup opens. Otherwise confirming the
            // notice joins the normal arena.
            if (DoanhTrai.Instance.IsUnlocked())
            {
                uiManager.ShowPopupRanking();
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
            if (DoanhTrai.Instance.IsUnlocked())
            {
                uiManager.ShowPopupRanking();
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

    }

    /// <summary>
    /// Show Popup
    /// </summary>
    public override void Show()
    {
        base.Show();
        // Adds a close listener next to whatever Setup registered. A later Setup call drops it
        // through RemoveAllListeners.
        btnJoin.onClick.AddListener(() => Close());
        
    }
    public void UpdateNumberDk(PBInt pBInt)
    {
        string txtThoiGian = DateTime.Now.ToString("HH:mm:ss") + "  " + DateTime.Now.ToString("dd/MM/yyyy");
        string result = txtThoiGian + " (" + pBInt.Value + "/100) lượt đăng ký dự thi";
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
        // Expects args[0] to be a DateTime end time and args[1] a bool. The unboxing casts throw
        // if either one has another type.
        if (args == null || args.Length < 2)
        {
            Debug.LogError("Setup PopupLoginMenu fail!");
            return;
        }

        var endTime = (DateTime) args[0];
        var removeTime = (bool) args[1];

        // This is taken before the deferred call, so the phase is decided against the time Setup
        // ran, while the countdown below uses the later now.
        DateTime currentTime = DateTime.Now;

        if (!removeTime)
        {
            // A zero-delay DOTween call runs the block on a later tween update rather than inline.
            DOVirtual.DelayedCall(0f, () =>
            {
                if (gameObject != null)
                {
                    if (endTime > currentTime)
                    {
                        isBaoDanh = true;
                        txtbtn.text = "Đăng Ký";
                        DateTime now = DateTime.Now;
                        var total = endTime - now;
                        // Uses whole hours from the truncated total plus the minute and second
                        // parts, so 1h 05m 07s left shows "1h 5p 7s".
                        int hour = (int)total.TotalHours;
                        int seconds = total.Seconds;
                        int minutes = total.Minutes;
                        string txtTime = "Thời gian còn lại :  ";
                        string result = txtTime + hour +"h" + " " + minutes +"p" + " " + seconds+ "s";
                        txtBaoDanh.text = result;

                       // The countdown replaces this label; it counts the whole minutes left, so
                       // hours show as minutes (2h 05m gives 125p).
                       SetBaoDanhTime((int)total.TotalMinutes, seconds);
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
                        // The int literal 00 concatenates as "0", so an end time of 09:05 shows
                        // "9h 5p 0s".
                        string result = txtTime + endTime.Hour +"h" + " " + endTime.Minute +"p" + " " + 00+ "s";
                        txtBaoDanh.text = result;
                        this.txtTime.text = "Thời gian thi đấu: Đang diễn ra";
                        uiManager.ShowPopupRanking();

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
            // With removeTime set, EndTime and the labels stay as they were and the button only
            // closes the popup.
            btnJoin.onClick.RemoveAllListeners();
            btnJoin.onClick.AddListener(() =>
            {
                Close();
            });
        }
    }

    /// <summary>
    /// Ticks once a second through TimerHelper.Wait until both parts format as "00". Example: (1,
    /// 0) shows "01p 00s", then calls (0, 59).
    /// </summary>
    private void SetBaoDanhTime(int phut, int time)
    {
        string d = phut.ToString("00");
        string s = time.ToString("00");
        string txtTime = "Thời gian đăng ký còn lại : ";
        string result = txtTime + d + "p" + " " + s+ "s";
        txtBaoDanh.text = result;
        
        // timeCount keeps the seconds shown, or 0 once both parts read 00.
        timeCount = d == "00" && s == "00" ? 0 : time;
        if (time == 0)
        {
            phut--;
        }

        // Zero rolls to 59; otherwise the count drops by one.
        time = time <= 0 ? 59 : --time;

        // The countdown stops when both parts format as 00. For example, (0,1) shows "00p 01s" and
        // calls (0,0), which shows "00p 00s" and schedules nothing. By then phut has dropped to
        // -1, but it is not used.
        if (d == "00" && s == "00")
        {
           
        }
        else
        {
            // The closure takes phut and time after the updates above, so each call receives the
            // next second's values.
            DOVirtual.DelayedCall(1, () => SetBaoDanhTime(phut, time));
        }
    }
    
}
