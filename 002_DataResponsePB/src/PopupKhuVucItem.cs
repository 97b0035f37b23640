using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DataResponsePB;

/// <summary>
/// One row of the area list, filling two slots from its data.
/// </summary>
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
    /// Reads data[0] and data[1], so LoadData must first supply at least two entries.
    /// </summary>
    void Start()
    {
        Btns[0].onClick.RemoveAllListeners();
        Btns[0].onClick.AddListener(delegate
        {
            OnclickMove(data[0].Areaid);
        });
        Btns[1].onClick.RemoveAllListeners();
        Btns[1].onClick.AddListener(delegate
        {
            OnclickMove(data[1].Areaid);
        });
        StatusImg[0].sprite = GetStatusImage(data[0].Player, data[0].Max);
        StatusImg[1].sprite = GetStatusImage(data[1].Player, data[1].Max);

        TxtIndexs[0].text = data[0].Areaid.ToString();
        TxtIndexs[1].text = data[1].Areaid.ToString();
        // Group label: an id divisible by 1000 gives "<id/1000>A", else "<id/1000 - 1>B"; 3000
        // shows "3A", 3005 shows "2B".
        TxtNhom[0].text = (data[0].Areaid % 1000) == 0 ? (data[0].Areaid / 1000).ToString() + "A" : (data[0].Areaid / 1000 - 1).ToString() + "B";
        TxtNhom[1].text = (data[1].Areaid % 1000) == 0 ? (data[1].Areaid / 1000).ToString() + "A" : (data[1].Areaid / 1000 - 1).ToString() + "B";

        TxtBuff[0].text = "Tiềm năng : " + data[0].AdditionalCharacteristicvalue.ToString() + "%";
        TxtBuff[1].text = "Tiềm năng : " + data[1].AdditionalCharacteristicvalue.ToString() + "%";

        TxtDanSo[0].text = data[0].Player.ToString() + "/" + data[0].Max.ToString();
        TxtDanSo[1].text = data[1].Player.ToString() + "/" + data[1].Max.ToString();
    }



    public void OnclickMove(int id)
    {
        DataManager dataMgr = DataManager.Instance;
        // Clicks are ignored while the blur overlay is up.
        if (!uiManager.isBlur)
        {
            // Rejects moving to the map and type the player is already on.
            if (currentIdMap == dataMgr.mapID && currentTypeMap == dataMgr.areaType && state != 1)
            {
                uiManager.ShowPanelMessage("Bạn đang trong map này");
                return;
            }


            if (state == 1)
            {
                uiManager.ShowPanelMessage("Khu vực đã đạt giới hạn tối đa");
                return;
            }
            else
            {
                this.uiManager.showBlur();
                UiManager.Instance.pop_khuvuc.Close();
                Client.Instance.SetRoom(id, currentIdMap);
                SoundManager.Instance.PlayBackgroundSound("SoundMap" + currentIdMap, true);
            }
        }
        else Debug.LogError("Uimanager " + (uiManager == null));
    }

   
    public void LoadData(ref EnhancedUI.SmallList<AreaInfoPB> _data, int startingIndex, int mapId,int typeMap, UiManager _uiManager)
    {
        uiManager = _uiManager;
        currentIdMap = mapId;
        currentTypeMap = typeMap;
        data = _data;
    }


    public void OnclickItem(int index)
    {
        Debug.LogError("OnclickItem" + index);
    }
    /// <summary>
    /// Full at or above max, half at or above max/2 with integer division: 5 of 10 shows half.
    /// </summary>
    public Sprite GetStatusImage(int value, int max)
    {
        return value >= max ? FullRoomSprite : value >= max/2 ? HalfRoomSprite : ClearRoomSprite;
    }
}
