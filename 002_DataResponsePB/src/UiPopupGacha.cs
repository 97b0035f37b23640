using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gacha popup's shared button group, whose equipment-rank buttons the market filter
/// (KyGuiBoLoc) binds: buttonE opens the rank row, equipRankRange holds one button per rank.
/// </summary>
public partial class UiPopupGacha : MonoBehaviour
{
    public PopupGachaGroupButton popup_gacha_group_button;
}

public partial class PopupGachaGroupButton : MonoBehaviour
{
    public Button buttonE;

    public GameObject[] equipRankRange;
}
