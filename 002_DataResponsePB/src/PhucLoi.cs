/*
 * Hosts a popup with six tabs and animates it in and out. Init passes the UiManager to every tab.
 * Onclick_ShowTab hides all tabs and shrinks every tab button, then activates one tab and enlarges
 * its button. Show and Close either play animator IN/OUT triggers on the popup, the active
 * achievement tabs and each achievement row, or, when no animator is set, scale the popup root
 * with a DOTween tween that is killed before each new one so opening and closing never overlap.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PhucLoi : PopupBase
{
    [SerializeField]
    private Animator animator;
    [SerializeField]
    private List<Button> btnTab;
    [SerializeField]
    private PhucLoiOnl phucLoiOnl;
    
    [SerializeField]
    private SyvazaTuu syvazaTuu;  
    
    [SerializeField]
    private  SyvazaTuuNgocLinhHon syvazaTuuNgocLinhHon;
    
    [SerializeField]
    private  DiemDanh diemDanh;

    [SerializeField]
    private TabGifcode gifcode;
    
    [SerializeField]
    private TabGioiThieu tabGioiThieu;
    
    [SerializeField]
    private Button btnClose;
    [SerializeField]
    private Transform popupRoot;
    /// <summary>
    /// Current open or close scale tween, kept so the next Show or Close can kill it first.
    /// </summary>
    private Tween scalePopupTween;

    public override void Close(){
        // With an animator the popup closes through triggers and is hidden on the next frame; the
        // scale tween below is skipped.
        if(animator!=null){
            animator.SetTrigger("OUT");
            if (syvazaTuuNgocLinhHon!=null && syvazaTuuNgocLinhHon.gameObject.activeSelf){
                syvazaTuuNgocLinhHon.animator.SetTrigger("OUT");
            }
            if (syvazaTuu!=null && syvazaTuu.gameObject.activeSelf){
                syvazaTuu.animator.SetTrigger("OUT");
                foreach (var item in syvazaTuu.ItemSyvazaTuus){
                    item.animator.SetTrigger("OUT");
                }
            }
            StartCoroutine(WaitOut());
            return;
        }
        
        //scale doi tuong 
        var popup = popupRoot ?? GetPopupRoot();
        if (popup != null)
        {
            scalePopupTween?.Kill();
            // Shrinks to 0.35 scale over 0.25 s, then hides the popup and clears the current popup
            // only after the tween completes.
            scalePopupTween = popup.DOScale(0.35f, 0.25f).SetEase(Ease.InQuad).OnComplete(delegate
            {
                this.gameObject.SetActive(false);
                PopupBase.currentPopup = null;
            });
            return;
        }
        gameObject.SetActive(false);
        PopupBase.currentPopup = null;
    }

    /// <summary>
    /// Hides the popup on the frame after the OUT trigger is set.
    /// </summary>
    private System.Collections.IEnumerator WaitOut(){
        yield return null;
        gameObject.SetActive(false);
    }
    
    
    
    private bool _runningScale = false;

    /// <summary>
    /// Returns the assigned popupRoot, or else the nearest transform, starting from this one, whose
    /// name contains Popup, Window or Panel. The walk stops below the scene root, so the topmost
    /// ancestor is never checked. With no match this transform is used, so the result is never
    /// null.
    /// </summary>
    private Transform GetPopupRoot()
    {
        if (popupRoot != null) return popupRoot;

       
        Transform p = transform;
        while (p != null)
        {
           
            if (p.name.Contains("Popup") || p.name.Contains("Window") || p.name.Contains("Panel"))
            {
                return p;
            }

            p = p.parent;
            
            if (p != null && p.parent == null)
                break;
        }
        
        return transform;
    }

    public override void Dispose(){
        
    }

    /// <summary>
    /// Each tab is initialized with the same UiManager, so all six serialized tab references must
    /// be assigned before Init runs.
    /// </summary>
    public override void Init(UiManager _uiManager){
        base.Init(_uiManager);
      
        //tab onl
        phucLoiOnl.Init(_uiManager);
        
        //tab syvaza tuu
        syvazaTuu.Init(_uiManager);
        
        //tab syvaza tuu ngoc linh hon
        syvazaTuuNgocLinhHon.Init(_uiManager);
        
        //tab syvaza tuu diem danh
        diemDanh.Init(_uiManager);
        
        gifcode.Init(_uiManager);
        
        tabGioiThieu.Init(_uiManager);
        
    }

    public void UnActiveAllTab(){
        // Each tab is checked before hiding, so a missing reference is skipped here.
        if (phucLoiOnl)
            phucLoiOnl.gameObject.SetActive(false);
            
        if (syvazaTuu)
            syvazaTuu.gameObject.SetActive(false);
        
        if (syvazaTuuNgocLinhHon)
            syvazaTuuNgocLinhHon.gameObject.SetActive(false);
        
        if (diemDanh)
            diemDanh.gameObject.SetActive(false);

        if (gifcode)
            gifcode.gameObject.SetActive(false);

            
        if (tabGioiThieu)
            tabGioiThieu.gameObject.SetActive(false);

    }
    
    
    /// <summary>
    /// The id is both the switch case and the btnTab index: 0 phucLoiOnl, 1 syvazaTuu, 2
    /// syvazaTuuNgocLinhHon, 3 diemDanh, 4 gifcode, 5 tabGioiThieu. An id outside btnTab throws at
    /// the button lookup, after the tabs have already been hidden.
    /// </summary>
    public void Onclick_ShowTab(int id){
        ActiveAllBtnTab();
        UnActiveAllTab();
        switch (id)
        {
            case 0:
                
                phucLoiOnl.gameObject.SetActive(true);
                break;
            case 1:
                syvazaTuu.gameObject.SetActive(true);
                break;

            case 2 :
                syvazaTuuNgocLinhHon.gameObject.SetActive(true);
                break; 
            
            // diemDanh is opened through its own Show method instead of only being activated.
            case 3 :
                diemDanh.Show();
                break;
            case 4:
                gifcode.gameObject.SetActive(true);
                break;

            case 5:
                tabGioiThieu.gameObject.SetActive(true);
                break;
        }
        OnClickSelectBtn(btnTab[id]);
    }


    public void ShowGioiThieu(){
        ActiveAllBtnTab();
        UnActiveAllTab();
        
        tabGioiThieu.gameObject.SetActive(true);
        
        OnClickSelectBtn(btnTab[5]);
        
    }
    

    /// <summary>
    /// Resets all six tab buttons to the unselected look, with 0.1 scale and the first child
    /// hidden; btnTab needs at least six entries.
    /// </summary>
    public void ActiveAllBtnTab(){
        //unactive
        btnTab[0].transform.localScale=Vector3.one*0.1f;
        btnTab[1].transform.localScale=Vector3.one*0.1f;
        btnTab[2].transform.localScale=Vector3.one*0.1f;
        btnTab[3].transform.localScale=Vector3.one*0.1f;
        btnTab[4].transform.localScale=Vector3.one*0.1f;
        btnTab[5].transform.localScale=Vector3.one*0.1f;
        

        btnTab[0].transform.GetChild(0).gameObject.SetActive(false);
        btnTab[1].transform.GetChild(0).gameObject.SetActive(false);
        btnTab[2].transform.GetChild(0).gameObject.SetActive(false);
        btnTab[3].transform.GetChild(0).gameObject.SetActive(false);
        btnTab[4].transform.GetChild(0).gameObject.SetActive(false);
        btnTab[5].transform.GetChild(0).gameObject.SetActive(false);
        
        
    }
    /// <summary>
    /// Gives the matching button full scale and shows its first child as the selected marker, then
    /// asks UiManager to refresh notices through CallReddotNotice.
    /// </summary>
    public void OnClickSelectBtn(Button button1){
       
        for (int i = 0; i < btnTab.Count; i++){
            if (button1 == btnTab[i]){
                button1.transform.localScale=Vector3.one; 
                btnTab[i].transform.GetChild(0).gameObject.SetActive(true);

            }
        }
        
        UiManager.Instance.CallReddotNotice();
    }

    public override void Show(){
        
        
        //scale doi tuong 
        var popup = popupRoot ?? GetPopupRoot();
        if (popup != null)
        {
            scalePopupTween?.Kill();

            // Only a hidden popup starts from 0.35 scale; an already visible one tweens from its
            // current scale to 1 over 0.4 s with an OutBack overshoot.
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
                popup.localScale = Vector3.one * 0.35f;
            }
            
                

            scalePopupTween = popup.DOScale(1f, 0.4f)
                .SetEase(Ease.OutBack);
        }
        else
        {
            gameObject.SetActive(true);
        }
        
        UiManager.Instance.CallReddotNotice();

        // Achievement tabs and their rows replay IN only if they are active when the popup opens.
        if(animator!=null){
            animator.SetTrigger("IN");
            if (syvazaTuuNgocLinhHon!=null && syvazaTuuNgocLinhHon.gameObject.activeSelf){
                syvazaTuuNgocLinhHon.animator.SetTrigger("IN");
            }
               
            if (syvazaTuu!=null && syvazaTuu.gameObject.activeSelf){
                syvazaTuu.animator.SetTrigger("IN");
                foreach (var item in syvazaTuu.ItemSyvazaTuus){
                    item.animator.SetTrigger("IN");
                }
            }
        }
    }
}
