/*
 * A PopupBase subclass for a wish panel: Show(int) rewires every button in btnWish so that a click
 * activates obj. CountdownTimer is a coroutine that writes a seconds countdown into timeDemNguoc.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PopupUocRongThan : PopupBase
{
    [SerializeField] List<Button> btnWish;
    [SerializeField] GameObject obj;
    [SerializeField] List<ListDieuUoc> listDieuUocs;
    [SerializeField] TextMeshProUGUI timeDemNguoc;
    [SerializeField] Button prefabBtn;
    [SerializeField] Transform content;
    GiftDieuUoc[] listQua;

    public override void Close()
    {
        gameObject.SetActive(false);
    }



    public override void Dispose()
    {
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
    }

    public override void Show()
    {



    }

    private IEnumerator DelayShow()
    {
        yield return this;
    }


    IEnumerator CountdownTimer(int remainingTime)
    {
        while (remainingTime > 0)
        {
            // Splits the seconds into parts, so 3725 gives 1 : 2 : 5, with no zero padding.
            int hours = remainingTime / 3600;
            int minutes = (remainingTime % 3600) / 60;
            int seconds = remainingTime % 60;
            // Under an hour the hours are dropped, so 125 shows 2 : 5.
            if (hours > 0)
                timeDemNguoc.text = $"{hours} : {minutes} : {seconds} ";
            else
                timeDemNguoc.text = $"{minutes} : {seconds} ";
            // The text updates once per second, and the loop stops at zero without writing a zero
            // value.
            yield return new WaitForSeconds(1f);
            remainingTime--;
        }
    }


    #region Show
    public void Show(int type)
    {
        foreach (var item in btnWish)
        {
            // Clears old handlers first, so repeated Show calls add no duplicate listeners.
            item.onClick.RemoveAllListeners();
            int index = type;
            item.onClick.AddListener(() =>
            {
                obj.gameObject.SetActive(true);
            });

        }
    }
    #endregion
}
