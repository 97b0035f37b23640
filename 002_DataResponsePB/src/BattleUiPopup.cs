/*
 * Shows a boss banner with the map name, a countdown and a registration count. Show with State 1
 * starts the timer from Time. FixedUpdate then moves the timer toward zero, redraws it on each
 * step and calls Hide at zero, which resets the texts. Any other State hides the banner at once.
 */
using TMPro;
using UnityEngine;

public class BattleUiPopup : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI txtMapName, txtState, txtTime, txtInfo;
    private bool _isCountTime = false;
    private float _timeCountDown = 0;

    public void Show(int State, int Time, int Type, string nameMap)
    {
        if (State == 1)
        {
            txtState.text = "Boss đã xuất hiện ";
            _isCountTime = true;
            // The timer counts up toward zero, so Time is read as a negative number of seconds. A
            // value of zero or more ends the countdown on the next fixed step.
            _timeCountDown = Time;
            if(Type == 1)
            {
                txtMapName.text = "- " + nameMap+" -";
            }
            else if (Type == 3)
            {
                txtMapName.text = "- " + nameMap + " -";
            }
            else
            {
                txtMapName.text = "- " + nameMap + " -";
            }
        }
        else
        {
            Hide();
        }
    }
    public void UpdateCountRegis(int countPlayer)
    {
        // Counts below 10 are shown exactly, and larger ones are put into buckets: 37, for
        // example, shows "20+".
        if(countPlayer < 10)
        {
            txtInfo.text = "Số người đăng ký" + " : " + countPlayer;
        }
        else if (countPlayer < 20)
        {
            txtInfo.text = "Số người đăng ký" + " : " + "10+";
        }
        else if (countPlayer < 50)
        {
            txtInfo.text = "Số người đăng ký" + " : " + "20+";
        }
        else if (countPlayer < 100)
        {
            txtInfo.text = "Số người đăng ký" + " : " + "50+";
        }
        else
        {
            txtInfo.text = "Số người đăng ký" + " : " + "100+";
        }
    }
    private void FixedUpdate()
    {
        if (_isCountTime)
        {
            DrawTime(_timeCountDown);
            // Adds 90 times the fixed step on each tick. With a 0.02 s step the timer gains 1.8
            // per tick, so -120 reaches zero after about 67 ticks.
            _timeCountDown += Time.fixedDeltaTime * 90;
            if (_timeCountDown >= 0)
            {
                Hide();
            }
        }
    }

    private void DrawTime(float time)
    {
        // Works on absolute whole seconds: -125.7 truncates to -125, which is drawn as 02:05.
        int minute = Mathf.Abs((int)time) / 60;
        int second = Mathf.Abs((int)time) % 60;

        string minuteText = string.Format("{0:D2}", minute);
        string secondText = string.Format("{0:D2}", second);
        txtTime.text = minuteText + ":" + secondText;
    }

    private void Hide()
    {
        _isCountTime = false;
        txtState.text = "Boss sẽ xuất hiện sau ";
        txtTime.text = "00:00";
        txtInfo.ToString();
    }
}
