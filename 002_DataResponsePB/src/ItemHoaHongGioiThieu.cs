/*
 * A scroller cell row that Init fills with the stt number, the HoaHongChildPB's nameMain and its
 * Value formatted by Utils.FormatNumber.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

public class ItemHoaHongGioiThieu : EnhancedScrollerCellView
{
    public TMP_Text txtSTT;
    public TMP_Text txtName;
    public TMP_Text txtValueKC;
    /// <summary>
    /// Init leaves bg and the img sprite array untouched.
    /// </summary>
    public Image bg;
    public Sprite[] img;
    /// <summary>
    /// Set by TabGioiThieu when it hands out the row.
    /// </summary>
    public UiManager uiManager;

    public void Init(int stt,DataResponsePB.HoaHongChildPB pb)
    {
        txtSTT.text = stt.ToString();
        txtName.text = pb.nameMain;
        txtValueKC.text = Utils.FormatNumber(pb.Value);
    }
}
