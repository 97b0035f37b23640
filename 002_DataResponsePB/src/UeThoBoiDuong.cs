/*
 * A Unity popup that shows upgrade panels for one disciple (DeTuData): the inherent-skill text
 * taken from its NhanThuat skill tree, plus rank-up, star-up and split sections. Show(deTuData)
 * stores the disciple and hands it to UdpateData, which first runs SetupDataNhanThuat for each
 * NhanThuat tree and then the four Setup methods for the other sections in a fixed order. Plain
 * data classes for cost rows, star stats, buff tables and inherent-skill descriptions follow the
 * popup. SpaceBtnUeTho rebuilds a row of disciple buttons and marks the last used one.
 */
using System;


using System.Collections.Generic;

using Cysharp.Threading.Tasks;

using DG.Tweening;

using Newtonsoft.Json;

using TMPro;


using UnityEngine;


using UnityEngine.UI;





public class UeThoBoiDuong : PopupBase

{

    /// <summary>
    /// The disciple currently shown; both Show and UdpateData overwrite it before any section is
    /// set up.
    /// </summary>
    private DeTuData curDeTuData;



    private List<ThucTinhReqData> thucTinhReqDatas;

    private List<ThucTinhChiSo> thucTinhChiSos;

    private List<ChiSoLenSao> chiSoLenSaos;





    [SerializeField]

    private ItemSlotUI nangBacItemReq;

    [SerializeField]

    private TextMeshProUGUI txtnangBacItemReq;

    [SerializeField]

    private TextMeshProUGUI txtCurBac;

    [SerializeField]

    private TextMeshProUGUI txtNextBac;

    [SerializeField]

    private TextMeshProUGUI txtBacBuff;

    [SerializeField]

    private TextMeshProUGUI rateNangBac;

    [SerializeField]

    private TextMeshProUGUI ryoNangBac;

    [SerializeField]

    private TextMeshProUGUI kcNangBac;

    [SerializeField]

    private Button btnCoMayManNangBac;

    [SerializeField]

    private Button btnXuNangBac;

    [SerializeField]

    private Button btnRyoNangBac;

    [SerializeField]

    private Button btnNangBac;



    private bool IsuseCoMayManNangBac = false;

    private bool IsuseXuNangBac = false;

    private ThucTinhReqData curentThucTinhReqData;

    private ThucTinhChiSo curentThucTinhChiSo;









    [SerializeField]

    private TextMeshProUGUI txtStarCur;

    [SerializeField]

    private TextMeshProUGUI txtStarNex;



    [SerializeField]

    private Image iconCharUpStar;



    [SerializeField]

    private Image iconCharUpStar1;



    [SerializeField]

    private ItemSlotUI NangSaoItemReq;

    [SerializeField]

    private ItemSlotUI NangSaoCoMMItemReq;

    [SerializeField]

    private TextMeshProUGUI txtNangSaoItemReq;

    [SerializeField]

    private TextMeshProUGUI txtCoMMNangSaoItemReq;

    [SerializeField]

    private TextMeshProUGUI txtNangSaoBuff;

    [SerializeField]

    private TextMeshProUGUI rateNangSao;

    [SerializeField]

    private Button btnCoMayManNangSao;

    [SerializeField]

    private Button btnNangSao;

    private bool IsuseCoMayManNangSao = false;

    private bool IsuseXuNangSao = false;





    [SerializeField]

    private TextMeshProUGUI txtStarCurInfo;

    [SerializeField]

    private TextMeshProUGUI txtStarNextInfo;

    [SerializeField]

    private TextMeshProUGUI txtCurInfo;

    [SerializeField]

    private TextMeshProUGUI txtNextInfo;

    [SerializeField]

    private Image iconNoiTai50;



    [SerializeField]

    private TextMeshProUGUI nameNoiTai50;

    [SerializeField]

    private TextMeshProUGUI noiTai50;

    [SerializeField]

    private TextMeshProUGUI noiTai50Next;

    [SerializeField]

    private GameObject noitaiObj;



    [SerializeField]

    private Image iconNoiTai;



    [SerializeField]

    private TextMeshProUGUI nameNoiTai;

    [SerializeField]

    private TextMeshProUGUI noiTai;

    [SerializeField]

    private TextMeshProUGUI noiTaiNext;

    [SerializeField]

    private ItemSlotUI itemReq1;

    [SerializeField]

    private TextMeshProUGUI txtItemReq1;



    [SerializeField]

    private ItemSlotUI itemReq2;



    [SerializeField]

    private Button btnTayNoiTai;

    [SerializeField]

    private ItemIconNhanThuatDeTuUI itemIconNhanThuatUis;



    private SkillProperties skillPropNoiTai;

    /// <summary>
    /// Inspector-filled rows of id and description. InitTayNoiTai rewrites the row with id 5, and
    /// SetupDataNhanThuat picks the row whose id equals a tree's resBuildInfos count.
    /// </summary>
    [SerializeField]

    private List<TayNoiTai> _listTayNoiTai;

    private DeTuData data1;

    private long numberTheTay;



    #region BREAKLIMIT

    public void InitTayNoiTai()

    {

        foreach (TayNoiTai tn in _listTayNoiTai)

        {

            // Only rows with id 5 get the localized "NoiTaiMax" text; every other row keeps its
            // inspector description. If several rows share id 5, all of them are overwritten.
            tn.des = tn.id == 5 ? StringConfig.GetString("NoiTaiMax") : tn.des;

        }

    }



    #endregion



    #region SKILL

    [SerializeField]

    private TextMeshProUGUI txtStar;

    public void SetupData(TreeSkilData treeSkilData, SkillProperties skillProperties)

    {

    }



    /// <summary>
    /// Counts the tree's COMPLETE build entries. Four or more hide the inherent-skill block and
    /// blank the rank-up section; otherwise the description text is chosen from _listTayNoiTai.
    /// </summary>
    public void SetupDataNhanThuat(TreeSkilData treeSkilData)

    {

        // A null tree returns at once and leaves every label as it was.
        if (treeSkilData == null)

        {

            return;

        }

        int numberResBuild = 0;

        // resBuildInfos is read without a null check, so a null list throws here.
        foreach (var item in treeSkilData.resBuildInfos)

        {

            if (item.status == ResBuildStatus.COMPLETE)

            {

                numberResBuild += 1;

            }

        }



        // Example: 4 of 6 entries COMPLETE gives 4, so the section is hidden and the method
        // returns; with 3 COMPLETE it falls through to the description lookup.
        if (numberResBuild >= 4)

        {

            noiTai50.text = "";

            noitaiObj.SetActive(false);



            // The item slot and the buttons for sending and lucky clover are hidden, while
            // btnXuNangBac and btnRyoNangBac are left as they are.
            nangBacItemReq.gameObject.SetActive(false);

            txtnangBacItemReq.text = "";

            txtCurBac.text = "";

            txtNextBac.text = "";

            txtBacBuff.text = "";

            rateNangBac.text = "";

            ryoNangBac.text = "";

            kcNangBac.text = "";

            btnNangBac.gameObject.SetActive(false);

            btnCoMayManNangBac.gameObject.SetActive(false);

            return;

        }

        // The lookup key is the total entry count, not the completed count: 5 entries with 2
        // COMPLETE select the row with id 5. The first match wins because of the break, and if no
        // row matches, noiTai50 keeps its earlier text.
        foreach (var item in _listTayNoiTai)

        {

            if (item.id == treeSkilData.resBuildInfos.Count)

            {

                noiTai50.text = item.des;

                break;

            }
        }

    }



    public void SetupTayNoiTai(DeTuData deTuData)

    {

    }



    private string setupBuffText(string txt1, string txt2)

    {

        return "";

    }

    private void SetupItemReqTayNoiTaiTxt(long curr, long req)

    {

    }

    public void OnClick_TayNoiTai()

    {

    }



    #endregion



    #region PHAN_TACH



    private void InitPhanTach()

    {

    }



    [SerializeField]

    private ItemSlotUI PhanTachItem;

    [SerializeField]

    private TextMeshProUGUI txtPhanTach;

    public void SetupPhanTach(DeTuData deTuData)

    {

    }

    [SerializeField]

    private Button btnPhanTach;



    [SerializeField]

    private Image iconCharPhanTach;



    public void Onlclick_Phantach()

    {

    }



    #endregion





    #region NANG BAC

    public void InitNangBac()

    {

    }



    private void Onclick_SendNangBac()

    {

    }

    private void Onclick_CoMayManNangBac()

    {

    }

    private void Onclick_UseXuNangBac()

    {

    }



    private void Onclick_UseRyoNangBac()

    {

    }



    public void SetupNangBac(DeTuData deTuData)

    {

    }

    private void SetupItemReqTxt(long curr, long req)

    {

    }

    #endregion



    #region NANG SAO



    public void InitNangSao()

    {

    }

    private void Onclick_SendNangSao()

    {

    }

    private void Onclick_CoMayManNangSao()

    {

    }





    public void SetupNangSao(DeTuData deTuData)

    {

    }



    public void UpdateRateItemReq()

    {

    }



    private void SetupItemReqNangSaoTxt(long curr, long req)

    {

    }

    private void SetupItemCoMMReqNangSaoTxt(long curr, long req)

    {

    }

    #endregion

    #region BASE UI

    /// <summary>
    /// Closes through the base popup.
    /// </summary>
    public override void Close()

    {

        base.Close();

    }

    public override void Dispose()

    {

        base.Dispose();

    }



    public override void Init(UiManager _uiManager)

    {

        base.Init(_uiManager);

    }

    public override void Show()

    {

        base.Show();

    }

    /// <summary>
    /// This overload does not call base.Show().
    /// </summary>
    public void Show(DeTuData deTuData)

    {

        // curDeTuData is set here and set again by UdpateData, so either entry point leaves the
        // same state.
        curDeTuData = deTuData;

        UdpateData(deTuData);

    }



    /// <summary>
    /// Refreshes every section from the given disciple. GetDeTuInfo() must return an object whose
    /// treeSkilDatas list is not null.
    /// </summary>
    public void UdpateData(DeTuData deTuData)

    {

        curDeTuData = deTuData;

        // Every NhanThuat tree is processed in list order, so when there are several, the last one
        // decides the text. Nothing in this method reactivates noitaiObj once an earlier tree has
        // hidden it.
        foreach (var treeSkilData in curDeTuData.GetDeTuInfo().treeSkilDatas)

        {

            if (treeSkilData.treeType == TreeType.NhanThuat)

            {

                SetupDataNhanThuat(treeSkilData);

            }

        }

        // The inherent-skill setup runs after the skill-tree text is filled, followed by rank-up,
        // star-up and split, in that order.
        SetupTayNoiTai(curDeTuData);

        SetupNangBac(curDeTuData);

        SetupNangSao(curDeTuData);

        SetupPhanTach(curDeTuData);

    }

    #endregion


    /// <summary>
    /// The row of disciple buttons of the training panel.
    /// </summary>
    public SpaceBtnUeTho spaceBtnUeTho;
}



/// <summary>
/// Cost row for one level: amounts of each currency or material, a success rate, and
/// isUseLuckySeeds stored as a long rather than a bool.
/// </summary>
public class ThucTinhReqData

{

    public int level;



    public long numberPhaLe;



    public long numberKimCuong;



    public long numberRyo;



    public long numberXu;



    public long rate;



    public long isUseLuckySeeds;

}



public class ChiSoLenSao

{

    /// <summary>
    /// Star level that the hp, atk and ki values below belong to.
    /// </summary>
    public int star;

    public int hp;

    public int atk;

    public int ki;



}



public class ThucTinhChiSo

{

    public int infoId;

    /// <summary>
    /// Raw per-level buff strings. The public property reads and writes this field directly, with
    /// no copying or parsing.
    /// </summary>
    private string[] _listBuffByLevelString;

    public string[] listBuffByLevelString

    {

        get

        {

            return _listBuffByLevelString;

        }

        set

        {

            _listBuffByLevelString = value;

        }

    }

    /// <summary>
    /// Buff lists keyed by a float level. Nothing in this class fills it apart from the empty
    /// LoadMapBuff.
    /// </summary>
    public Dictionary<float, List<InfoBuff>> mapBuffByLevel;



    public void LoadMapBuff()

    {



    }

}



public class TayNoiTai

{

    public int id;

    public string des;

}

/// <summary>
/// Row of disciple buttons: one ItemSelectUeTho per disciple, the last used one selected.
/// </summary>
public class SpaceBtnUeTho : MonoBehaviour
{
    [SerializeField]
    private ItemSelectUeTho itemPrefab;

    [SerializeField]
    private Transform content;

    private readonly List<ItemSelectUeTho> items = new List<ItemSelectUeTho>();

    /// <summary>
    /// Destroys the buttons from the previous call, then creates one button under content for each
    /// disciple, in list order. An empty list leaves the row with no buttons.
    /// </summary>
    public void UpdateList(List<DeTuData> deTuDatas, long lastUsed)
    {
        foreach (ItemSelectUeTho item in items)
        {
            // Unity's Destroy takes effect at the end of the frame, so the old buttons still exist
            // briefly while the new ones are added.
            UnityEngine.Object.Destroy(item.gameObject);
        }
        // Clearing drops the references to the destroyed objects, so the next call does not try to
        // destroy them a second time.
        items.Clear();
        foreach (DeTuData deTuData in deTuDatas)
        {
            ItemSelectUeTho item = UnityEngine.Object.Instantiate(itemPrefab, content);
            // The second argument is passed as null, so no callback object is handed to the button
            // here.
            item.Init(deTuData, null);
            // A button is selected only when its id equals lastUsed. If no disciple matches, none
            // is selected; if several share that id, all of them are.
            item.SetupSelect(deTuData.id == lastUsed);
            items.Add(item);
        }
    }
}
