using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
public class PopupPk : PopupBase
{
    public override void Close()
    {
        gameObject.SetActive(false);
    }
    public override void Dispose() { }
    /// <summary>The flag buttons pick the flag of their place in the row; close closes.</summary>
    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        for (int i = 0; i < btnAction.Count; i++)
        {
            int id = i;
            btnAction[i].onClick.RemoveAllListeners();
            btnAction[i].onClick.AddListener(() => Onclick_SetFlag(id));
        }
        btnClose.onClick.RemoveAllListeners();
        btnClose.onClick.AddListener(Close);
    }
    public override void Show()
    {
        gameObject.SetActive(true);
        SetupBtn();
    }
    /// <summary>The player's flag shows as the state; its own button is the one not offered.</summary>
    public void SetupBtn()
    {
        flagId = GameManager.Instance.MyPlayerRef.GetIdFlag();
        txtTrangThai.text = StringConfig.GetString("flag_" + flagId);
        for (int i = 0; i < btnAction.Count; i++)
        {
            btnAction[i].interactable = i != flagId;
        }
    }
    /// <summary>Asks the server for the flag of that id (SET_FLAG_ID) and closes.</summary>
    public void Onclick_SetFlag(int id)
    {
        NetworkManager.Instance.SendOut(new DataResponsePB.PBInt { Value = id }, NetworkManager.GameServerTarget, CMDClient.SET_FLAG_ID);
        Close();
    }

    /// <summary>
    /// Serialized fields are assigned in the Unity Inspector; renaming one drops its saved
    /// reference in scenes and prefabs. btnAction is a list, so the button row can change length
    /// without code changes.
    /// </summary>
    [SerializeField] private List<Button> btnAction;
    [SerializeField] private Button btnClose;
    [SerializeField] private TextMeshProUGUI txtTrangThai;
    private int flagId;
}
