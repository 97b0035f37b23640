/*
 * Shows or hides a red dot by matching the codes in ListActionCheck against the shared notice
 * list, UiManager.Instance.listRedDoteNotice. OnEnable checks the shared list, and UpdateData
 * checks a list the caller passes. A dot with isFinal ignores the passed list and checks the
 * shared one. Its button runs Onclick_CheckNotice, which removes its codes from the shared list,
 * saves through UIManager.Instance.noticeData and hides this object. An empty shared list hides
 * the dot and shows the button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RedDotNotice : MonoBehaviour
{
    [SerializeField]
    bool isFinal;
    [SerializeField]
    GameObject redot;
    [SerializeField]
    Button buttonCheck;
    [SerializeField]
    private List<Enum_RedDoteNotice> ListActionCheck;
    UiManager uiManager;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {

    }

    private void OnEnable()
    {
        // Without a button nothing changes on enable, and the dot keeps its last state.
        if (buttonCheck == null) return;
        int count = UiManager.Instance.listRedDoteNotice.Count;
        var noticeDataNews = UiManager.Instance.listRedDoteNotice;
        if (redot != null)
        {
            if (count == 0)
            {
                buttonCheck.gameObject.SetActive(true);
                redot.gameObject.SetActive(false);
            }
            else
            {
                if (ActionCheck(noticeDataNews) == true)
                {
                    redot.gameObject.SetActive(true);
                }
                else
                {
                    redot.gameObject.SetActive(false);
                }

                if (isFinal == true)
                {
                    // Clearing first keeps repeated enables from stacking handlers, so a click
                    // runs Onclick_CheckNotice once.
                    buttonCheck.onClick.RemoveAllListeners();
                    buttonCheck.onClick.AddListener(Onclick_CheckNotice);
                }
            }
        }


      
    }

    public void UpdateData(List<int> data)
    {
        if (redot != null)
        {
            if (UiManager.Instance.listRedDoteNotice.Count == 0)
            {
                buttonCheck.gameObject.SetActive(true);
                redot.gameObject.SetActive(false);
            }
            else
            {
                if (ActionCheck(data) == true)
                {
                    redot.gameObject.SetActive(true);
                }
                else
                {
                    redot.gameObject.SetActive(false);
                }
            }

        }
    }


    bool ActionCheck(List<int> data)
    {
        if (ListActionCheck == null)
            return false;
        bool check = false;
        if (isFinal == true)
        {
            return ListActionCheck.Exists(x => UiManager.Instance.listRedDoteNotice.Contains((int)x));
        }
        else if (data != null)
        {
            for (int i = 0; i < data.Count; i++)
            {
                for (int j = 0; j < ListActionCheck.Count; j++)
                {
                    // Example: data [3, 7] with code 7 in ListActionCheck gives true; the loops go
                    // on after a match, but the result stays true.
                    if (data[i] == (int)ListActionCheck[j])
                    {
                        check = true;
                    }
                }
            }
        }
        return check;
    }

    public void Onclick_CheckNotice()
    {
        if (uiManager == null)
        {
            uiManager = UiManager.Instance;
        }

        for (int i = 0; i < UiManager.Instance.listRedDoteNotice.Count; i++)
        {
            bool check = false;
            for (int j = 0; j < ListActionCheck.Count; j++)
            {
                // While OLDEVENTS is in the shared list nothing matches, so nothing is removed,
                // though the object still hides.
                if (UiManager.Instance.listRedDoteNotice[i] == (int)ListActionCheck[j] && UiManager.Instance.listRedDoteNotice.Contains((int)Enum_RedDoteNotice.OLDEVENTS) == false)
                {
                    check = true;
                    break;
                }
            }
            if (check == true)
            {
                UiManager.Instance.listRedDoteNotice.Remove(UiManager.Instance.listRedDoteNotice[i]);
                UIManager.Instance.noticeData.SetDataSave();
                // Removal shifts the next code into slot i, and stepping back makes the loop check
                // it: in [5, 9] with 5 matching, 9 moves to index 0 and is checked next.
                i--;
            }
        }
        this.gameObject.SetActive(false);
    }
}
