/*
 * Switches between two panels with header buttons: each click highlights its button through child
 * 1, and the button's GameObject name picks whether the SonThuyThongTin panel or the
 * daiChienHuongDan panel is shown. Show selects the first header by invoking its click, and
 * SetupThongTin passes arguments on to the info panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SonThuyPK : PopupBase
{
    private Button lastbtnHeader;
    [SerializeField] private List<Button> listBtnHeader;
    [SerializeField] SonThuyThongTin sonthuyThongTin;
    [SerializeField] private GameObject daiChienHuongDan;
    

    public override void Close()
    {
        base.Close();
    }

    public override void Dispose()
    {

    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
    
        for (int i = 0; i < listBtnHeader.Count; i++)
        {
            // btn is a fresh local each iteration, so every listener keeps its own button; names
            // other than the two cases only move the highlight.
            var btn = listBtnHeader[i];
            btn.onClick.AddListener(() =>
            {
                OnClick_Header_Btn(btn);
                switch (btn.name)
                {
                    case "Btn_DCHD":
                        sonthuyThongTin.gameObject.SetActive(false);
                        daiChienHuongDan.SetActive(true);
                        break;
                    case "Btn_SonThuy":
                        daiChienHuongDan.SetActive(false);
                        sonthuyThongTin.gameObject.SetActive(true);
                        break;
                }
            });
        }
    }

    public override void Show()
    {
        // Simulates a click on the first header, so listBtnHeader must be non-empty, and that
        // button's panel opens by default.
        listBtnHeader[0].onClick?.Invoke();
    }

    public void OnClick_Header_Btn(Button btn)
    {
        AudioManager.Instance.PlayClickUI();
        if (lastbtnHeader != null)
        {
            var lastscale = lastbtnHeader.gameObject.transform.GetChild(1);
            lastscale.gameObject.SetActive(false);
        }
        lastbtnHeader = btn;
        var scale = btn.gameObject.transform.GetChild(1);
        scale.gameObject.SetActive(true);
        scale.localScale = Vector3.one;  
    }
    public void CloseAllTab()
    {
        // Hides every header's highlight; lastbtnHeader is kept as it was.
        foreach (var item in listBtnHeader)
        {
            var scale = item.gameObject.transform.GetChild(1);
            scale.gameObject.SetActive(false);
        }
    }

    public void SetupThongTin(params object[] args)
    {
        var ui = sonthuyThongTin;
        // The Unity null check also skips a destroyed panel.
        if (ui != null)
        ui.Setup(args);
    }
}
