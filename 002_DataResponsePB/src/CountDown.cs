/*
 * Keeps TextMeshPro labels counting down to their end times. Add binds a label, or rebinds it with
 * a new end time, and draws it at once; Update redraws every bound label each frame through
 * Refresh. A label leaves the table once its time is up or the label is gone. The singleton lives
 * on its own object that survives scene loads.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// Keeps bound labels showing the time left until their end time (milliseconds since the epoch,
/// as the consignment listings carry it) and refreshes them every frame.
/// </summary>
public class CountDown : MonoBehaviour
{
    public enum CountDownType
    {
        /// <summary>
        /// Hours:minutes:seconds.
        /// </summary>
        Hour24
    }

    private static CountDown _instance;

    public static CountDown Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("CountDown");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<CountDown>();
            }
            return _instance;
        }
    }

    private readonly Dictionary<TextMeshProUGUI, long> _ends = new Dictionary<TextMeshProUGUI, long>();

    public void Add(TextMeshProUGUI text, long endTime, CountDownType type)
    {
        _ends[text] = endTime;
        Refresh(text, endTime);
    }

    public void Remove(TextMeshProUGUI text)
    {
        _ends.Remove(text);
    }

    private void Update()
    {
        // Walks a copy, because Refresh can remove entries, and removing from a dictionary while
        // enumerating it throws.
        foreach (KeyValuePair<TextMeshProUGUI, long> pair in new List<KeyValuePair<TextMeshProUGUI, long>>(_ends))
        {
            Refresh(pair.Key, pair.Value);
        }
    }

    private void Refresh(TextMeshProUGUI text, long endTime)
    {
        if (text == null)
        {
            _ends.Remove(text);
            return;
        }
        // Milliseconds become whole seconds by integer division: 10 500 ms left gives 10.
        long left = (endTime - Utilities.getTimeNow(0)) / 1000;
        text.text = Utilities.ConvertIntToTimeStringTimeOnl((int)left);
        if (left <= 0) _ends.Remove(text);
    }
}
