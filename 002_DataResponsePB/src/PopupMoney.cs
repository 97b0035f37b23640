/*
 * A money popup with tabbed buttons. The button for the active tab is disabled to mark it.
 * Clicking a tab destroys whatever sits under tabContent, re-enables every tab button, and then
 * disables the clicked one. GetTabNapThe returns the TabNapThe found under tabContent, or creates
 * a new empty one there.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupMoney : PopupBase
{
    [SerializeField] private Button btnCLose1;
    [SerializeField] private List<Button> btnTab;
    [SerializeField] private Transform tabContent;
    private TabNapThe tabNapThe;
    public override void Close()
    {
        base.Close();
    }
    public override void Dispose()
    {
    }

    public override void Init(UiManager _uiManager)
    {
        for (int i = 0; i < btnTab.Count; i++)
        {
            // The copy is needed because every lambda would otherwise share the single loop
            // variable and see btnTab.Count after the loop ends.
            int j = i;
            btnTab[i].onClick.AddListener(() =>
            {
                ActiveAllBtnTab();
                Onclick_ShowTab(j);
            });
        }
        btnCLose1.onClick.AddListener(Close);
        // Init needs btnTab to hold at least one button.
        Onclick_ShowTab(0);
    }

    public override void Show()
    {
        base.Show();
        for (int i = 0; i < btnTab.Count; i++)
        {
            btnTab[i].interactable = true;
        }
        // Show resets the highlight to tab 0 but leaves any existing tab content in place.
        btnTab[0].interactable = false;
    }

    public void ActiveAllBtnTab()
    {
        UnActiveAllTab();
        for (int i = 0; i < btnTab.Count; i++)
        {
            btnTab[i].interactable = true;
        }
    }

    public void UnActiveAllTab()
    {
        foreach (Transform item in tabContent)
        {
            // Destroy takes effect at the end of the frame, so these children remain under
            // tabContent until then.
            GameObject.Destroy(item.gameObject);
        }
    }

    public TabNapThe GetTabNapThe()
    {
        foreach (Transform item in tabContent)
        {
            // TryGetComponent sets the field to null for each child that lacks the component, so a
            // search that finds nothing leaves it null.
            if (item.TryGetComponent(out tabNapThe))
            {
                return tabNapThe;
            }
        }
        // If tabContent has no children, the field keeps its old value. Unity's == still treats a
        // destroyed object as null, so that case creates a new tab.
        if (tabNapThe == null)
        {
            GameObject tabItem = new GameObject("Tab", typeof(RectTransform));
            tabItem.transform.SetParent(tabContent);
            tabItem.transform.position = Vector3.zero;
            tabItem.transform.localScale = Vector3.one;
            tabNapThe = tabItem
            .AddComponent<TabNapThe>();
        }
        return tabNapThe;
    }

    public void Onclick_ShowTab(int id)
    {
        // Only ids 0 to 3 mark a button, and btnTab must have that index. Any other id does
        // nothing.
        switch (id)
        {
            case 0:
                OnClickSelectBtn(btnTab[0]);
                return;
            case 1:
                OnClickSelectBtn(btnTab[1]);
                return;
            case 2:
                OnClickSelectBtn(btnTab[2]);
                return;
            case 3:
                OnClickSelectBtn(btnTab[3]);
                return;
            default:
                return;
        }
    }

    public void OnClickSelectBtn(Button button1)
    {
        button1.interactable = false;
    }
}
