/*
 * Drives a boss popup with three header tabs: info, rank and guide. Init registers the popup's
 * parent with the forefront canvas, wires each tab button to OnClick_Header_Btn and clicks the
 * info tab once, so a panel is open from the start. Each click closes any open item popup and
 * moves the highlight to the clicked tab. It then closes all three panels through CloseAllTab and
 * opens only the panel whose name matches the button name without its _tab_btn suffix.
 * curentPbState, set by Show(TypeBattle), is passed to the info panel when its tab opens.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using DataResponsePB;
using DG.Tweening;
using Newtonsoft.Json;
using Spine.Unity;
using Spine;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Button = UnityEngine.UI.Button;
using Image = UnityEngine.UI.Image;


public class BossTg : PopupBase
{
    /// <summary>
    /// Written on every tab click with the button just clicked.
    /// </summary>
    private Button lastbtnHeader;
    [SerializeField] private List<Button> listBtnHeader = new List<Button>();
    [SerializeField] private BossTgThongTin bossTgThongTin;
    [SerializeField] private GameObject BossTgHuogDan;
    [SerializeField] private BossTgXh BossTgXh;
    /// <summary>
    /// Battle type handed to the info panel when the Info tab opens; a click before
    /// Show(TypeBattle) passes whatever value the field held then.
    /// </summary>
    public TypeBattle curentPbState;
    public override void Close()
    {
        StopAllCoroutines();
        this.gameObject.SetActive(false);
    }

    public override void Dispose()
    {
    }

    public override void Init(UiManager _uiManager)
    {
        _uiManager.CanvasWorldForefront.AddToListBb(transform.parent.gameObject);
        
        // Rebuilt on each Init, so any serialized entries are replaced by exactly the three
        // buttons added below, in the order of the Add calls.
        listBtnHeader = new List<Button>();
        base.Init(_uiManager);
        // Its info panel (its join button) gets the manager before the first tab shows it.
        bossTgThongTin.Init(_uiManager);

        var btnMoTaPhoBan = transform.Find("Info_tab_btn").GetComponent<Button>();
        var btnXepHang = transform.Find("Rank_tab_btn").GetComponent<Button>();
        var btnHuongDan = transform.Find("Guide_tab_btn").GetComponent<Button>();
    
    
   
          
       
        btnMoTaPhoBan.onClick.AddListener(() =>
        { 
            OnClick_Header_Btn(btnMoTaPhoBan);
        });
        btnXepHang.onClick.AddListener(() =>
        {
            OnClick_Header_Btn(btnXepHang);
        });
        btnHuongDan.onClick.AddListener(() =>
        {
            OnClick_Header_Btn(btnHuongDan); 
        });
        listBtnHeader.Add(btnMoTaPhoBan);
        listBtnHeader.Add(btnXepHang);
        listBtnHeader.Add(btnHuongDan);
        // Opens the Info tab as the default view through the same handler a user click runs, so
        // the click sound plays and the info panel gets the curentPbState held at this point.
        btnMoTaPhoBan.onClick.Invoke();
     
    }
  
    public override void Show()
    {
        Debug.Log("MaxPs1 <- Start");
        
        // An already active popup is closed first, which stops its coroutines, and then enabled
        // again below, so nothing started during the previous showing keeps running.
        if(gameObject.activeInHierarchy)
        {
            Close();
        }
        else
        {
            gameObject.SetActive(false);
            
        }
        
       
        
        this.gameObject.SetActive(true);
    }
    /// <summary>
    /// Stores the battle type before activating, so the next Info tab click passes it on; an info
    /// panel that is already open is not refreshed here.
    /// </summary>
    public void Show(TypeBattle phoBanActionState)
    {
        curentPbState =phoBanActionState ;
        this.gameObject.SetActive(true);
    }

    public void OnClick_Header_Btn(Button btn)
    {
        AudioManager.Instance.PlayClickUI();
        // An item detail popup left open as a child named Get_item_popup is closed before
        // switching tabs.
        var lastTranform =  this.transform.Find("Get_item_popup");
        if (lastTranform != null)
        {
            var lastPopup = lastTranform.gameObject.GetComponent<PopupShowInfoItem>();
            lastPopup.Close();
        }
        foreach (var tranbtn in listBtnHeader)
        {
            var transss = tranbtn.transform.Find("Highlight");
            transss.localScale =Vector3.zero;
        }
        // The clicked tab keeps its highlight, set after every highlight is reset.
        var transChild = btn.transform.Find("Highlight");
        transChild.localScale =Vector3.one;

        CloseAllTab();
      
        
        // The panel is chosen from the button's GameObject name; for example, Rank_tab_btn becomes
        // Rank. A name matching none of the three leaves every panel closed.
        var nameBtn =btn.transform.name.Replace("_tab_btn","");
        if (nameBtn == "Info")
        {
            bossTgThongTin.Show(curentPbState);
        }  
        else if (nameBtn == "Rank")
        {
            BossTgXh.Show();
        }
        else if (nameBtn == "Guide")
        {
            BossTgHuogDan.SetActive(true);
        }
        lastbtnHeader = btn;
    }
    

    /// <summary>
    /// Closes every panel, so only the one chosen by the click stays open afterwards.
    /// </summary>
    public void CloseAllTab()
    {
        bossTgThongTin.Close(); 
        BossTgXh.Close(); 
        BossTgHuogDan.SetActive(false);
    }



    /// <summary>
    /// Ignores its arguments and shows the popup again with the stored battle type.
    /// </summary>
    public void SetupThongTin(params object[] args)
    {
        Show(curentPbState);
    }
}
