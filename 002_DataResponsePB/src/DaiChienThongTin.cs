/*
 * Shows an event's state by comparing NewEventController's TimeStart and TimeEnd with the current
 * Unix time in milliseconds. Show sets a one-off status line: not open before TimeStart, open from
 * TimeStart through TimeEnd, and closed after that. FixedUpdate then keeps the texts current. It
 * counts down to TimeStart, then shows a waiting message with 0 to 3 cycling dots for three
 * minutes, then counts down to TimeEnd.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DaiChienThongTin : PopupBase
{
    /// <summary>
    /// The popup's panel (scaled on open and close) and the canvas it lives on.
    /// </summary>
    [SerializeField]
    private GameObject panel;

    private Canvas Canvas;

    [SerializeField]
    TextMeshProUGUI txtStatus;
    [SerializeField]
    TextMeshProUGUI txtTime;
    [SerializeField]
    ItemSlotUI[] itemSlotUI;
    [SerializeField]
    private Button btnJoin;
    /// <summary>
    /// Seconds into the current dot cycle. It wraps back to 0 once it reaches 4.
    /// </summary>
    private float timeCount = 0;

    public override void Close()
    {
        base.Close();
        panel.GetComponent<RectTransform>().DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
    }

    public override void Dispose()
    {
        base.Dispose();
    }
    private void FixedUpdate()
    {
        // Milliseconds since 1970-01-01 UTC are taken from DateTime.UtcNow, so the comparison with
        // TimeStart uses the same clock and zone.
        DateTime date1 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        DateTime date2 = DateTime.UtcNow;
        long time = (long)(date2 - date1).TotalMilliseconds;

        // A TimeStart of 0 skips every update and leaves both texts as they were.
        if (NewEventController.Gi().TimeStart != 0)
        {
            // Before the start, the time text shows the remaining milliseconds. For example,
            // TimeStart - time = 90000 passes 90000 to the formatter.
            if (time < NewEventController.Gi().TimeStart)
                txtTime.SetText(Utilities.CountDownTimeattack(NewEventController.Gi().TimeStart - time));
            else if (time < NewEventController.Gi().TimeStart + 3 * 60 * 1000)
            {
                // This branch covers the first 180000 ms (3 * 60 * 1000) after TimeStart. The
                // countdown is cleared and the status text animates instead.
                txtTime.SetText("");
                // A value that only just passes 4 after the add casts to 4. It matches no case and
                // keeps the previous text for one step, then wraps here.
                if (timeCount >= 4)
                {
                    timeCount = 0;
                }
                // Inside FixedUpdate, Time.deltaTime gives the fixed timestep, so timeCount grows
                // by about one per second. With timeCount 2.5 the switch shows two dots.
                timeCount += Time.deltaTime;
                switch ((int)timeCount)
                {
                    case 0:
                        txtStatus.SetText("Đang chờ Sinh tử trường mở");
                        break;
                    case 1:
                        txtStatus.SetText("Đang chờ Sinh tử trường mở.");
                        break;
                    case 2:
                        txtStatus.SetText("Đang chờ Sinh tử trường mở..");
                        break;
                    case 3:
                        txtStatus.SetText("Đang chờ Sinh tử trường mở...");
                        break;
                }
            }
            else
            {
                // Once the three-minute window has passed, the countdown targets TimeEnd.
                txtTime.SetText(Utilities.CountDownTimeattack(NewEventController.Gi().TimeEnd - time));
            }
        }
    }
    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
    }

    public override void Show()
    {
        Canvas = uiManager.transform.parent.parent.GetComponent<Canvas>();
        base.Show();
        DateTime date1 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        DateTime date2 = DateTime.UtcNow;
        long time = (long)(date2 - date1).TotalMilliseconds;
        // Both bounds count as open: time equal to TimeStart or to TimeEnd gives the middle
        // message.
        if (time < NewEventController.Gi().TimeStart)
        {
            txtStatus.SetText("Sinh tử trường chưa mở cửa");
        }
        else if (time >= NewEventController.Gi().TimeStart && time <= NewEventController.Gi().TimeEnd)
        {
            txtStatus.SetText("Sinh tử trường đang mở cửa");
        }
        else
        {
            txtStatus.SetText("Sinh tử trường đã đóng cửa, hãy quay lại sau!");
        }
    }

    /// <summary>
    /// Takes any arguments, ignores them and does nothing.
    /// </summary>
    public void Setup(params object[] args)
    {
    }
}
