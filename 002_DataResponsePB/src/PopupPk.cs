using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
public class PopupPk : PopupBase
{
    public override void Close() { }
    public override void Dispose() { }
    public override void Init(UiManager _uiManager) { }
    public override void Show() { }
    public void SetupBtn() { }
    public void Onclick_SetFlag(int id) { }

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
