/*
 * Displays a time given in seconds as an HH:MM:SS string in txtTime1.
 */
using System;
using UnityEngine;
using TMPro;

public class PhoBanTimeCountUI : MonoBehaviour
{
    [SerializeField] private GameObject time1Obj;
    [SerializeField] private GameObject time2Obj;
    private float time;
    [SerializeField] private TextMeshProUGUI txtTime1;
    [SerializeField] private TextMeshProUGUI txtTime2;

    void FixedUpdate()
    {
        
    }


    public  void SetupTime(float _time)
    {
        // Negative input is clamped, so -5 shows 00:00:00.
        if (_time <= 0)
            _time = 0;
        
        time = _time;
        var t = TimeSpan.FromSeconds(this.time);
        // Hours leaves out whole days, so 90061 s (1 d 1 h 1 min 1 s) shows 01:01:01.
        string answer = string.Format("{0:D2}:{1:D2}:{2:D2}", 
            t.Hours, 
            t.Minutes, 
            t.Seconds );
        this.txtTime1.text = answer;
    }
}
