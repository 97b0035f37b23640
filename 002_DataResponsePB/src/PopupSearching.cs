/*
 * A popup whose open, close, init, dispose and ShowReceive calls return at once with no effect,
 * keeping inspector-assigned references to a close button, a text label and a
 * HuongDanClickableText component.
 */
using TMPro;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;
using UnityEngine.EventSystems;
public class PopupSearching : PopupBase
{
    public override void Init(UiManager _uiManager) { }
    public override void Show() { }
    public override void Close() { }
    public override void Dispose() { }
    public void ShowReceive(string description) { }

    [SerializeField] private Button btnCloseReceive;
    [SerializeField] private TextMeshProUGUI txtReceive;
    [SerializeField] private HuongDanClickableText huongDanClickableText;
}
