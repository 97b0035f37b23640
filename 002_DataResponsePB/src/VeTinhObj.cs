/*
 * Displays one VeTinh entry. Init stores the finish callback, then stops unless both the VeTinh
 * entry and its icon are found. It loads the icon sprite by coroutine, colours the text by icon
 * type, and sets the text from valPercentStr, or from reduceVal and plusVal when that string is
 * "0". With no minutes left the callback fires at once; otherwise the minutes are shown and, if
 * the object is active, counted down once per real-time minute until the callback fires. Dispose
 * stops every coroutine, the icon load included.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class VeTinhObj : MonoBehaviour
{
    [SerializeField] private TMP_Text _text;
    [SerializeField] private TMP_Text _textTimeLeft;
    [SerializeField] private SpriteRenderer _veTinh;

    private long _timeLeft;
    private long _idVeTinh;
    private UnityAction _actionFinish;

    public void Init(VeTinhInfo info, UnityAction action)
    {
        _actionFinish = action;
        if (!GameManager.Instance.GetVeTinhByID(info.Data.infoId, out VeTinhMap vetinh)) return;
        if (!GameManager.Instance.GetIconVeTinhByID(vetinh.icon_id,out IconVeTinhInfo icon)) return;
        StartCoroutine(GameManager.Instance.LoadIconVeTinh(icon.icon, (s) => _veTinh.sprite = s));
        switch (icon.type)
        {
            case IconVeTinhType.Mất:
                _text.color = Color.red;
                break;
            case IconVeTinhType.Cộng:
                _text.color = Color.green;
                break;
            case IconVeTinhType.Nhân:
                _text.color = Color.blue;
                break;
            default:
                _text.color = Color.white;
                break;
        }

        if (info.Data.valPercentStr != "0")
        {
            _text.text = info.Data.valPercentStr;
        }
        else
        {
            if (info.Data.reduceVal > 0) _text.text = "-" + info.Data.reduceVal;
            // When both values are positive, the plus text overwrites the minus text.
            if (info.Data.plusVal > 0) _text.text = "+" + info.Data.plusVal;

        }

        if (info.Data.timeMinLeft == 0)
        {
             if(_actionFinish != null) _actionFinish();
           
        }
        else
        {
            _timeLeft = info.Data.timeMinLeft;
            _textTimeLeft.text = _timeLeft + " Phút";
            if (gameObject.activeInHierarchy) StartCoroutine(CountingShutdown());
        }
        
        

    }

    /// <summary>
    /// With 3 minutes left, this shows 2, 1 and 0 at one-minute steps and fires the callback after
    /// the third step.
    /// </summary>
    IEnumerator CountingShutdown()
    {
        var wait = new WaitForSecondsRealtime(60f);
        while (true)
        {
            yield return wait;
            _timeLeft--;
            _textTimeLeft.text = _timeLeft + " Phút";
            if (_timeLeft <= 0)
            {
                if (_actionFinish != null) _actionFinish();
                break;
            }
        }
    }

    public void Dispose()
    {
        StopAllCoroutines();
    }
}
