/*
 * Draws one scroller row of up to two area slots. Each slot shows the area id, a group label, a
 * buff percentage, a population and a fill-level sprite. LoadData stores the UI manager, map id,
 * map type and the row's areas, then calls Start to repaint the slots. A slot click goes through
 * OnclickMove, which checks the blur and the current map before sending the area change and
 * switching the map music.
 */
using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DataResponsePB;

public class PopupKhuVucItem : EnhancedScrollerCellView
{
    private UiManager uiManager;

    public UnityEngine.UI.Button[] Btns;
    public Image[] StatusImg;
    public TextMeshProUGUI[] TxtIndexs;
    public TextMeshProUGUI[] TxtDanSo;
    public TextMeshProUGUI[] TxtNhom;
    public TextMeshProUGUI[] TxtBuff;

    [SerializeField] Sprite ClearRoomSprite;
    [SerializeField] Sprite HalfRoomSprite;
    [SerializeField] Sprite FullRoomSprite;
    private EnhancedUI.SmallList<AreaInfoPB> data;
    private int currentIdMap;
    private int currentTypeMap;
    private int state;


    /// <summary>
    /// Fills the first slot from data[0] and, when LoadData supplied a second entry, the second from data[1].
    /// </summary>
    void Start()
    {
        Btns[0].onClick.RemoveAllListeners();
        Btns[0].onClick.AddListener(delegate
        {
            OnclickMove(data[0].idArea);
        });
        StatusImg[0].sprite = GetStatusImage(data[0].numberPlayer, data[0].maxPlayer);

        TxtIndexs[0].text = data[0].idArea.ToString();
        // Group label: an id divisible by 1000 gives id/1000 plus "A", and any other id gives
        // id/1000 - 1 plus "B". So 3000 shows "3A" and 3001 shows "2B".
        TxtNhom[0].text = (data[0].idArea % 1000) == 0 ? (data[0].idArea / 1000).ToString() + "A" : (data[0].idArea / 1000 - 1).ToString() + "B";

        TxtBuff[0].text = "Tiềm năng : " + data[0].AdditionalCharacteristicvalue.ToString() + "%";

        TxtDanSo[0].text = data[0].numberPlayer.ToString() + "/" + data[0].maxPlayer.ToString();

        // The list's last row holds a single area when their count is odd: its second slot is hidden.
        Btns[1].gameObject.SetActive(data.Count > 1);
        if (data.Count < 2)
        {
            return;
        }
        Btns[1].onClick.RemoveAllListeners();
        Btns[1].onClick.AddListener(delegate
        {
            OnclickMove(data[1].idArea);
        });
        StatusImg[1].sprite = GetStatusImage(data[1].numberPlayer, data[1].maxPlayer);
        TxtIndexs[1].text = data[1].idArea.ToString();
        TxtNhom[1].text = (data[1].idArea % 1000) == 0 ? (data[1].idArea / 1000).ToString() + "A" : (data[1].idArea / 1000 - 1).ToString() + "B";
        TxtBuff[1].text = "Tiềm năng : " + data[1].AdditionalCharacteristicvalue.ToString() + "%";
        TxtDanSo[1].text = data[1].numberPlayer.ToString() + "/" + data[1].maxPlayer.ToString();
    }



    public void OnclickMove(int id)
    {
        GameManager dataMgr = GameManager.Instance;
        // While a blur is showing, a click is only logged and nothing is sent.
        if (!uiManager.isBlur)
        {
            // Refuses the move when this row's map id and type match the player's current map and
            // type.
            if (currentIdMap == dataMgr.IdMapCurrent && currentTypeMap == (int)dataMgr.TypeMapCurrent && state != 1)
            {
                CanvasNotice.Instance.ShowTextNotice("Bạn đang trong map này");
                return;
            }


            if (state == 1)
            {
                CanvasNotice.Instance.ShowTextNotice("Khu vực đã đạt giới hạn tối đa");
                return;
            }
            else
            {
                // Shows the blur and closes the area popup, then sends the map, area id and type,
                // and finally plays the music named "SoundMap" plus the map id.
                this.uiManager.showBlur();
                UiManager.Instance.GetPopupKhuVuc().Close();
                GameManager.Instance.SendDoiKhuVuc(currentIdMap, id, currentTypeMap);
                AudioManager.Instance.PlayBgMusic("SoundMap" + currentIdMap, true);
            }
        }
        else Debug.LogError("Uimanager " + (uiManager == null));
    }

   
    /// <summary>
    /// Must run before any slot click, since it sets every field that Start and OnclickMove read.
    /// </summary>
    public void LoadData(ref EnhancedUI.SmallList<AreaInfoPB> _data, int startingIndex, int mapId,int typeMap, UiManager _uiManager)
    {
        uiManager = _uiManager;
        currentIdMap = mapId;
        currentTypeMap = typeMap;
        data = _data;
        // Start is called directly so that each LoadData repaints the slots with the new row.
        Start();
    }


    public void OnclickItem(int index)
    {
        Debug.LogError("OnclickItem" + index);
    }
    public Sprite GetStatusImage(int value, int max)
    {
        // Integer thresholds: with max 40, 40 or more is full, 20 to 39 is half and below 20 is
        // clear.
        return value >= max ? FullRoomSprite : value >= max/2 ? HalfRoomSprite : ClearRoomSprite;
    }
}
