/*
 * Boss popup with two header tabs, rank and guide, built on the same tab pattern as BossTg. Init
 * registers the parent with the forefront canvas, binds both tab buttons and clicks the rank tab
 * once to open it. Each tab click first clears the shared RankingUtils maps RankADData,
 * RankDataTime and RankLineCurent. It then closes any child item popup, moves the highlight,
 * closes every panel and opens the one named by the button. SetupThongTin opens the ranking panel
 * directly, without going through a tab click.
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


public class BossTgFide : PopupBase
{
    private Button lastbtnHeader;
    [SerializeField] private List<Button> listBtnHeader = new List<Button>();
    [SerializeField] private BossTgFideThongTin bossTgThongTin;
    [SerializeField] private GameObject BossTgHuogDan;
    [SerializeField] private BossTgFideXh BossTgXh;
    
    
    
    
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
        // Rebuilt on each Init with the two buttons added below, so the highlight loop only walks
        // those.
        listBtnHeader = new List<Button>();
        base.Init(_uiManager);
        
       
        var btnXepHang = transform.Find("Rank_tab_btn").GetComponent<Button>();
     
        var btnHuongDan = transform.Find("Guide_tab_btn").GetComponent<Button>();
    
       
        btnXepHang.onClick.AddListener(() =>
        {
            // Clearing the shared RankingUtils maps on each click drops any rank data stored
            // there, including RankLineCurent lines recorded by ranking cells.
            RankingUtils.RankADData.Clear();
            RankingUtils.RankDataTime.Clear();
            RankingUtils.RankLineCurent.Clear();
            OnClick_Header_Btn(btnXepHang);
        });
        btnHuongDan.onClick.AddListener(() =>
        {
            RankingUtils.RankADData.Clear();
            RankingUtils.RankDataTime.Clear();
            RankingUtils.RankLineCurent.Clear();
            OnClick_Header_Btn(btnHuongDan); 
        });
        listBtnHeader.Add(btnXepHang);
        listBtnHeader.Add(btnHuongDan);
        // Opens the Rank tab as the default view; because this runs the handler, the shared maps
        // are also cleared once during Init.
        btnXepHang.onClick.Invoke();
     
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
    /// Only activates the popup; the tab last opened stays as it was.
    /// </summary>
    public void Show(TypeBattle phoBanActionState)
    {

        this.gameObject.SetActive(true);
    }

    public void OnClick_Header_Btn(Button btn)
    {
        AudioManager.Instance.PlayClickUI();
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
        // Rank.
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

        // Shows the ranking panel without a tab click, so the shared maps are not cleared and the
        // highlight stays where it was.
        BossTgXh.Show();
    }
}
