/*
 * Shows one server entry in a server list. Init fills in the name and the new-server icon from a
 * ServerInfo. A click on the attached Button hands that same ServerInfo to
 * StartMenuManager.Instance.SellectServer, so Init must run before the first click.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BtnSellectServer : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    BtnState _btnState;
    public Image _stateIcon;
    public Text _txtNameServer;
    public Button _thisButton;
    /// <summary>
    /// Set only by Init; ChooseServer passes it on unchanged.
    /// </summary>
    ServerInfo _serverInfo;

    void Start()
    {
        _btnState = BtnState.idle;
        _thisButton.onClick.AddListener(() =>
        {
            ChooseServer();
        });
    }

    public void Init(ServerInfo info)
    {
        _serverInfo = info;
        _txtNameServer.text = info.serverName;
        // Only serverNew equal to 1 shows the icon; 0, 2 or any other value hides it.
        ChangeState(info.serverNew == 1);
    }

    void ChangeState(bool isNew)
    {
        _stateIcon.gameObject.SetActive(isNew);
    }

    public void ChooseServer()
    {
        StartMenuManager.Instance.SellectServer(_serverInfo);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {

    }


    public void OnPointerExit(PointerEventData eventData)
    {

    }


    public void OnPointerClick(PointerEventData eventData)
    {

    }
    /// <summary>
    /// clicked: nút đã được chọn
    /// idle: trạng thái nút ở trang thái mặc định
    /// highlight: trạng thái khi rol chuột vào nút
    /// </summary>
    private enum BtnState
    {
        clicked,
        idle,
        hightlight
    }
}
