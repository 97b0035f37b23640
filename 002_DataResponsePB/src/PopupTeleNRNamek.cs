/*
 * Offers seven teleport buttons. Each one sends a join request for map 701 to 707 in order, with
 * GameManager.HOME_MAP as the second argument, and then closes every popup. Show activates the
 * popup and its background.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupTeleNRNamek : PopupBase
{
    [SerializeField] private Button[] btnNR;
    [SerializeField] private Button btnClose;
    [SerializeField] private GameObject panelBG;
    public override void Close()
    {
        uiManager.CloseAllPopup();
    }

    public override void Dispose()
    {
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        // btnNR needs at least seven entries: Init indexes 0 to 6 directly, and a shorter array
        // throws during wiring.
        btnNR[0].onClick.RemoveAllListeners();
        btnNR[0].onClick.AddListener(delegate
        {
            GameManager.Instance.SendJoinMapById(701, GameManager.HOME_MAP);
            uiManager.CloseAllPopup();
        });
        btnNR[1].onClick.RemoveAllListeners();
        btnNR[1].onClick.AddListener(delegate
        {
            GameManager.Instance.SendJoinMapById(702, GameManager.HOME_MAP);
            uiManager.CloseAllPopup();
        });
        btnNR[2].onClick.RemoveAllListeners();
        btnNR[2].onClick.AddListener(delegate
        {
            GameManager.Instance.SendJoinMapById(703, GameManager.HOME_MAP);
            uiManager.CloseAllPopup();
        });
        btnNR[3].onClick.RemoveAllListeners();
        btnNR[3].onClick.AddListener(delegate
        {
            GameManager.Instance.SendJoinMapById(704, GameManager.HOME_MAP);
            uiManager.CloseAllPopup();
        });
        btnNR[4].onClick.RemoveAllListeners();
        btnNR[4].onClick.AddListener(delegate
        {
            GameManager.Instance.SendJoinMapById(705, GameManager.HOME_MAP);
            uiManager.CloseAllPopup();
        });
        btnNR[5].onClick.RemoveAllListeners();
        btnNR[5].onClick.AddListener(delegate
        {
            GameManager.Instance.SendJoinMapById(706, GameManager.HOME_MAP);
            uiManager.CloseAllPopup();
        });
        btnNR[6].onClick.RemoveAllListeners();
        btnNR[6].onClick.AddListener(delegate
        {
            GameManager.Instance.SendJoinMapById(707, GameManager.HOME_MAP);
            uiManager.CloseAllPopup();
        });
    }

    public override void Show()
    {
        // Both the popup and its separate background are activated.
        gameObject.SetActive(true);

        panelBG.SetActive(true);

    }
}
