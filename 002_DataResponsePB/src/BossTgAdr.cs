/*
 * Runs the same three-tab boss popup as BossTg, but with its own info and ranking panel types.
 * Init registers the parent with the forefront canvas, binds the Info, Rank and Guide tab buttons
 * to OnClick_Header_Btn and clicks Info once, so the first panel opens. Each tab click closes a
 * child item popup if one is present and resets every highlight before lighting the clicked tab.
 * It then closes all panels and opens the one named by the button. The info panel is opened
 * through its parameterless Show, and SetupThongTin shows the popup for TypeBattle.AdVentDungeon.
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


public class BossTgAdr : PopupBase
{
    private Button lastbtnHeader;
    [SerializeField] private List<Button> listBtnHeader = new List<Button>();
    [SerializeField] private BossTgAdrThongTin bossTgThongTin;
    [SerializeField] private GameObject BossTgHuogDan;
    [SerializeField] private BossTgAdrXh BossTgXh;
   
    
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
        
        // Rebuilt on each Init, so the highlight loop only walks the three buttons added below.
        listBtnHeader = new List<Button>();
        base.Init(_uiManager);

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
        // Opens the Info tab as the default view through the same handler a user click runs,
        // including the click sound.
        btnMoTaPhoBan.onClick.Invoke();
     
    }
  
    public override void Show()
    {
        Debug.Log("MaxPs1 <- Start");
        
        // An already active popup is closed first, stopping its coroutines, then enabled again
        // below.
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
    /// Only activates the popup; the panel last opened by a tab click stays as it was.
    /// </summary>
    public void Show(TypeBattle phoBanActionState)
    {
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
      
        
        // The panel is chosen from the button's GameObject name; for example, Guide_tab_btn
        // becomes Guide. Any other name leaves every panel closed.
        var nameBtn =btn.transform.name.Replace("_tab_btn","");
        if (nameBtn == "Info")
        {
            bossTgThongTin.Show();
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
    /// Closes every panel, so only the one chosen by the click is open afterwards.
    /// </summary>
    public void CloseAllTab()
    {
        bossTgThongTin.Close(); 
        BossTgXh.Close(); 
        BossTgHuogDan.SetActive(false);
    }



    public void SetupThongTin(params object[] args)
    {
        // Shows the popup for the advent dungeon battle type, whatever arguments are passed.
        var phoBanActionType = TypeBattle.AdVentDungeon;
        Show(phoBanActionType);
    }
}
