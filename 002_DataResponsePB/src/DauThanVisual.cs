/*
 * Shows a DauThanPB record in one of two modes, picked in Init from IsTranformSkin. In skinned
 * mode a Spine skeleton gets a skin named after the level. In counter mode a number label starts
 * from the level tables. FixedUpdate reads the record that Init stores, so Init must run first.
 * When IncreaseOverTime is set, FixedUpdate grows the number by GetHatPerMin for each elapsed
 * minute, caps it with GetMaxHat, and formats the time left until Time as a short countdown.
 * SetActive toggles the GameObject, subject to the counting guard.
 */
using DG.Tweening;
using Spine.Unity;
using TMPro;
using UnityEngine;

public class DauThanVisual : MonoBehaviour
{
    [SerializeField] private TMP_Text _timeRemain;
    [SerializeField] private TMP_Text _number;
    [SerializeField] private int hanhTinh;
    [SerializeField] private GameObject obj;

    public DataResponsePB.DauThanPB _dauThanPB { get; private set; }

    private int _value;

    [SerializeField] private BoxCollider2D _collider;

    private float _currentTimer;
    private bool _isCounting;
    
    public void Init(DataResponsePB.DauThanPB pb)
    {
        _dauThanPB = pb;
        _timeRemain.gameObject.SetActive(false);
        _number.gameObject.SetActive(false);
        _value = 0;
        // In skinned mode the number stays hidden; the countdown label shows only when the value
        // grows over time.
        if (_dauThanPB.IsTranformSkin)
        {
            if (_dauThanPB.IncreaseOverTime)
                _timeRemain.gameObject.SetActive(true);

            if (_dauThanPB.IconCollectionItem > 0)
            {
                // The skeleton sits at a fixed child path. If the path, the renderer or its
                // skeleton is missing, the skin step is skipped without error.
                var skpl = transform.Find("Visual/States/SKIN_DEFAULT/SKIN/long_bat_1");
                
                if (skpl != null)
                {
                    var renderer = skpl.GetComponent<SkeletonRenderer>();
                    if (renderer != null)
                    {
                        // Initialize(true) rebuilds the skeleton, so SetSkin acts on a fresh
                        // instance.
                        renderer.Initialize(true);

                        if (renderer.skeleton != null)
                        {
                            var skeleton = renderer.skeleton;
                            // Skin name comes from the upgrade level, e.g. Lv 3 gives
                            // "Skin_3".
                            skeleton.SetSkin("Skin_"+pb.Lv);
                            // Resetting slots to the setup pose makes the new skin's attachments
                            // show at once.
                            skeleton.SetSlotsToSetupPose();
                        }
                    }
                }
            }
        }
        else
        {
            _number.gameObject.SetActive(true);
            
            // The start value comes from the level table (Lv 3 gives 20). When the value grows
            // over time, the record's Number replaces it.
            _value = AddHat(_dauThanPB.Lv);
            if (_dauThanPB.IncreaseOverTime)
                _value = _dauThanPB.Number;

            _number.text = _value+"";
        }
    }

    private void FixedUpdate()
    {
        if (_dauThanPB.IncreaseOverTime)
        {
            // Both limits depend on the level; for example, Lv 2 gives a cap of 200 and 4 per
            // minute.
            var maxhat = GetMaxHat(_dauThanPB.Lv);
            var hatpermin = GetHatPerMin(_dauThanPB.Lv);

            if (!_isCounting)
            {
                if (_dauThanPB.IsTranformSkin)
                {
                    if (_value < maxhat)
                    {
                        _isCounting = true;
                    }
                }
                else
                {
                    // Time is multiplied by 1000 before the comparison, so it is read as Unix
                    // seconds, while getTimeNow(0) and LastTimeRetrieveHat are in milliseconds.
                    // Before Time, the gain counts from the last retrieval up to now; for example,
                    // 4 per minute over 150000 ms adds (int)(4*150000/60000) = 10.
                    if (double.Parse(_dauThanPB.Time + "") * 1000 > Utilities.getTimeNow(0))
                    {
                        _value += (int)(hatpermin * (Utilities.getTimeNow(0) -
                                                     _dauThanPB.LastTimeRetrieveHat) / 60000);
                        
                    }
                    else
                    {
                        // Once Time has passed, the gain counts only up to Time, so the value
                        // stops growing at that moment.
                        _value += (int)(hatpermin * (double.Parse(_dauThanPB.Time + "")*1000 -
                                                     _dauThanPB.LastTimeRetrieveHat) / 60000);
                    }

                    // The result is clamped to the level cap before it is shown.
                    if (_value > maxhat) _value = maxhat;
                    _number.text = _value+"";
                }
            }

            if (double.Parse(_dauThanPB.Time + "")*1000 > Utilities.getTimeNow(0))
            {
                // The remaining span is the Unix time converted to the local clock, minus local
                // now.
                var time = System.DateTimeOffset.FromUnixTimeSeconds((long)(double.Parse(_dauThanPB.Time+""))).LocalDateTime  - System.DateTime.Now;
                
                if (time.TotalSeconds > 0)
                {
                    string timeString = "";
                    // Shows the two largest units (1d 3h, 2h 5m, 4m 10s) or just seconds; under
                    // one second the label is empty.
                    timeString = time.Days > 0 ? $"{time.Days}d {time.Hours}h" : time.Hours > 0 ? $"{time.Hours}h {time.Minutes}m" : time.Minutes > 0 ? $"{time.Minutes}m {time.Seconds}s" : time.Seconds > 0 ? $"{time.Seconds}s" : "";
                    
                    _timeRemain.text = $"{timeString}";
                }
                else
                {
                    _timeRemain.text = "";
                }
            }
            else
            {
                _timeRemain.text = "";
            }
        }
    }

    public void SetActive(bool active)
    {
        // While counting, with the timer above zero, show and hide requests are ignored and the
        // counting flag is kept.
        if(_currentTimer > 0f && _isCounting)
            return;
        
        // Any show or hide that gets past the guard also clears the counting flag.
        _isCounting = false;
        
        if (!active)
            gameObject.SetActive(false);
        else
        {
            gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Each of the three tables maps levels 0 to 5, and any other level (above 5 or negative) takes
    /// the level-5 value. This one gives the start value.
    /// </summary>
    private int AddHat(int lv)
    {
        switch (lv)
        {
            case 0: return 0;
            case 1: return 5;
            case 2: return 10;
            case 3: return 20;
            case 4: return 30;
            case 5: return 100;
            default: return 100;
        }
    }
    
    /// <summary>
    /// Cap on the value for each level.
    /// </summary>
    private int GetMaxHat(int lv)
    {
        switch (lv)
        {
            case 0: return 50;
            case 1: return 100;
            case 2: return 200;
            case 3: return 300;
            case 4: return 400;
            case 5: return 1000;
            default: return 1000;
        }
    }
    /// <summary>
    /// Growth per minute for each level.
    /// </summary>
    private int GetHatPerMin(int lv)
    {
        switch (lv)
        {
            case 0: return 1;
            case 1: return 2;
            case 2: return 4;
            case 3: return 6;
            case 4: return 8;
            case 5: return 12;
            default: return 12;
        }
    }
}
