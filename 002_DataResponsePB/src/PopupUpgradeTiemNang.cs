/*
 * Popup for spending remaining attribute points on one upgrade type. Show(type, point) opens it,
 * and LogInfo resets the stat texts, sets the title and fills the type's stat from the point
 * string. LogInfo also sets pointCanInput, the most that can be spent. The +/- buttons step the
 * input field between 0 and pointCanInput. Send asks for confirmation, then sends the type with
 * pointCanInput as a PBIntInt and closes.
 */
using UnityEngine;
using TMPro;
using System;
using UnityEngine.UI;

public class PopupUpgradeTiemNang : PopupBase
{
    /// <summary>
    /// Upper bound for the input, set per type by LogInfo. It is also the amount the Send
    /// confirmation shows and sends.
    /// </summary>
    private long pointCanInput;
    /// <summary>
    /// Last typed or stepped value. The step buttons clamp it to 0..pointCanInput, while onEndEdit
    /// stores any parsed value unclamped, or 0 when parsing fails.
    /// </summary>
    private long curentPoint;
    /// <summary>
    /// Type kept from Show(type, point) and sent as the request key.
    /// </summary>
    private int type;

    [SerializeField]
    private TextMeshProUGUI titlePopup;
    [SerializeField]
    private Button BtnClose;
    [SerializeField]
    private Button BtnClose1;
    [SerializeField]
    private TMP_InputField inputFieldValue;
    [SerializeField]
    private Button _btnTang, _btnGiam;
    [SerializeField]
    private Button _btnTangMax, _btnGiamMin;
    [SerializeField]
    private TextMeshProUGUI txtSatThuong, txtHp, txtMp, txtStChiMang, txtTlChiMang,
                            txtGiamSatThuong, txtGiap, txtNeTranh, txtChinhXac;
    [SerializeField]
    private Button BtnSend;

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
        // The confirmation text and the sent amount read pointCanInput when the button is clicked,
        // so both follow the last LogInfo.
        BtnSend.onClick.AddListener(() => {
            CanvasNotice.Instance.ShowNoticeYesNo($"Xác nhận сử dụng {pointCanInput} tiềm năng?", () => {
                onClick_SendUpgrade(type, pointCanInput);
            }, null, NoTxt: "Cancel");
        });
        BtnClose.onClick.AddListener(Close);
        BtnClose1.onClick.AddListener(Close);
        _btnTang.onClick.AddListener(() => OnClickTang(false));
        _btnGiam.onClick.AddListener(() => OnClickGiam(false));
        _btnTangMax.onClick.AddListener(() => OnClickTang(true));
        _btnGiamMin.onClick.AddListener(() => OnClickGiam(true));
        inputFieldValue.onEndEdit.AddListener(value => long.TryParse(value, out curentPoint));
    }

    /// <summary>
    /// Steps up by one, or straight to pointCanInput when max is set, and never goes past the cap.
    /// Unreadable text counts as 0. Example: with a cap of 5, a field of 5 stays 5 and "abc"
    /// becomes 1.
    /// </summary>
    private void OnClickTang(bool max)
    {
        if (!long.TryParse(inputFieldValue.text, out long value1)) value1 = 0;
        long value = max ? pointCanInput : value1 + 1;
        curentPoint = value;
        if (curentPoint > pointCanInput) curentPoint = pointCanInput;
        inputFieldValue.text = curentPoint.ToString();
    }

    /// <summary>
    /// Steps down by one, or to 0 when min is set, and never goes below 0. Unreadable text counts
    /// as 0.
    /// </summary>
    private void OnClickGiam(bool min)
    {
        if (!long.TryParse(inputFieldValue.text, out long value1)) value1 = 0;
        long value = min ? 0L : value1 - 1;
        curentPoint = value;
        if (curentPoint < 0L) curentPoint = 0L;
        inputFieldValue.text = curentPoint.ToString();
    }

    public void Show(int _type, long point)
    {
        type = _type;
        // Shown first, so LogInfo's Close (no points, or a type out of range) is the last word.
        Show();
        this.LogInfo(type, point.ToString());
    }

    public override void Show()
    {
        base.Show();
    }

    /// <summary>
    /// Closes at once when no points remain or the type is outside 0..4. Otherwise every stat text
    /// is reset to zero before the type's branch fills its own, so values from an earlier type
    /// never linger.
    /// </summary>
    public void LogInfo(int type, string _point)
    {
        long outvalue;
        long pIn = PlayerManager.Instance.MyAttributes.AttributesRemain;
        if (pIn == 0L || type > 4 || type < 0) { Close(); return; }
        pointCanInput = 0L;
        txtSatThuong.text = "0%";
        txtHp.text = "0";
        txtMp.text = "0";
        txtStChiMang.text = "0%";
        txtTlChiMang.text = "0%";
        txtGiamSatThuong.text = "0%";
        txtGiap.text = "0%";
        txtNeTranh.text = "0%";
        txtChinhXac.text = "0%";

        switch (type)
        {
            case 0:
                titlePopup.text = "Nhân Hóa Sát Thương";
                pointCanInput = (int)PlayerManager.Instance.MyAttributes.AttributesRemain;
                BtnSend.gameObject.SetActive(pointCanInput > 0);
                if (!long.TryParse(_point, out outvalue)) outvalue = 0;
                // The value is in tenths of a percent, so 125 shows as 12.5%.
                txtSatThuong.text = outvalue / 10f + "%";
                break;
            case 1:
                titlePopup.text = "Nhân Hóa Kỹ Năng";
                if (!long.TryParse(_point, out outvalue)) outvalue = 0;
                long maxPointSkill = 75;
                long point = PlayerManager.Instance.MyAttributes.AttributesRemain;
                // The allowance is 75 minus the points already spent, limited by the points
                // remaining. "0" is matched as a string and gives the full 75, and so does an
                // unparsable value. Example: "40" with 100 remaining gives min(35, 100) = 35.
                pointCanInput = Math.Min(_point.CompareTo("0") == 0 ? maxPointSkill : maxPointSkill - outvalue, point);
                BtnSend.gameObject.SetActive(pointCanInput > 0);
                // The display is capped at 75, shown as 7.5%, and the same figure fills all eight
                // stat texts.
                outvalue = Math.Min(outvalue, maxPointSkill);
                string num = (outvalue / 10f).ToString();
                txtHp.text = $"{num}%";
                txtMp.text = $"{num}%";
                txtStChiMang.text = $"{num}%";
                txtTlChiMang.text = $"{num}%";
                txtGiamSatThuong.text = $"{num}%";
                txtGiap.text = $"{num}%";
                txtNeTranh.text = $"{num}%";
                txtChinhXac.text = $"{num}%";
                break;
            case 2:
                // Types 2 and 3 allow every remaining point and show the raw value rather than a
                // percentage.
                titlePopup.text = "Khai Mở HP";
                if (!long.TryParse(_point, out outvalue)) outvalue = 0;
                pointCanInput = PlayerManager.Instance.MyAttributes.AttributesRemain;
                BtnSend.gameObject.SetActive(pointCanInput > 0);
                txtHp.text = outvalue.ToString();
                break;
            case 3:
                titlePopup.text = "Khai Mở MP";
                if (!long.TryParse(_point, out outvalue)) outvalue = 0;
                pointCanInput = PlayerManager.Instance.MyAttributes.AttributesRemain;
                BtnSend.gameObject.SetActive(pointCanInput > 0);
                txtMp.text = outvalue.ToString();
                break;
            case 4:
                // Type 4 expects entries like {id:value/...} separated by ","; the outer braces are
                // trimmed before the split. int.Parse throws on any entry that does not match, and
                // an entry without ':' throws on item1[1].
                string[] array = _point.Replace('[', ' ').Replace(']', ' ').Trim().Trim('{', '}').Split("},{");
                // Each entry sets the title and pointCanInput, so with several entries the last
                // matching id decides them.
                foreach (var item in array)
                {
                    string[] item1 = item.Split(':');
                    string[] item2 = item1[1].Split('/');

                    int n1 = int.Parse(item1[0]);
                    int n2 = int.Parse(item2[0]);
                    // An id with no case leaves the title and the Send button as they were.
                    switch (n1)
                    {
                        case 1:
                            titlePopup.text = "Nhân Hóa Chí Mạng";
                            if (!long.TryParse(item2[0], out outvalue)) outvalue = 0;
                            pointCanInput = PlayerManager.Instance.MyAttributes.AttributesRemain;
                            txtStChiMang.text = $"{outvalue / 10f}%";
                            BtnSend.gameObject.SetActive(pointCanInput > 0);
                            break;
                        case 2:
                            titlePopup.text = "Nhân Hóa Sát Thương";
                            if (!long.TryParse(item2[0], out outvalue)) outvalue = 0;
                            pointCanInput = PlayerManager.Instance.MyAttributes.AttributesRemain;
                            txtSatThuong.text = outvalue / 10f + "%";
                            BtnSend.gameObject.SetActive(pointCanInput > 0);
                            break;
                        case 3:
                            titlePopup.text = "Nhân Hóa Xuyên Thấu";
                            if (!long.TryParse(item2[0], out outvalue)) outvalue = 0;
                            pointCanInput = PlayerManager.Instance.MyAttributes.AttributesRemain;
                            txtGiamSatThuong.text = $"{outvalue / 10f}%";
                            BtnSend.gameObject.SetActive(pointCanInput > 0);
                            break;
                        case 4:
                        case 7:
                        case 9:
                            // Ids 4 and 7 cap at 500 (50%) and id 9 at 300 (30%). The allowance is
                            // the cap minus the current value, limited by remaining points.
                            // Example: id 7 at 420 with 200 remaining gives min(200, 80) = 80. A
                            // value past the cap makes the allowance negative, which hides Send.
                            long maxPoint = n1 == 9 ? 300 : 500;
                            long outvalue1 = n2;
                            pointCanInput = Math.Min(PlayerManager.Instance.MyAttributes.AttributesRemain, maxPoint - outvalue1);
                            BtnSend.gameObject.SetActive(pointCanInput > 0);
                            outvalue1 = Math.Min(outvalue1, maxPoint);
                            string numText = (outvalue1 / 10f).ToString();
                            if (n1 == 4)
                            {
                                titlePopup.text = "Nhân Hóa Phòng Ngự";
                                txtGiap.text = $"{numText}%";
                            }
                            else if (n1 == 7)
                            {
                                titlePopup.text = "Nhân Hóa Né";
                                txtNeTranh.text = $"{numText}%";
                            }
                            else if (n1 == 9)
                            {
                                titlePopup.text = "Nhân Hóa Chính Xác";
                                txtChinhXac.text = $"{numText}%";
                            }
                            break;
                        // Ids 80 and 81 follow types 2 and 3 for HP and MP.
                        case 80:
                            titlePopup.text = "Khai Mở HP";
                            if (!long.TryParse(item2[0], out outvalue)) outvalue = 0;
                            pointCanInput = PlayerManager.Instance.MyAttributes.AttributesRemain;
                            BtnSend.gameObject.SetActive(pointCanInput > 0);
                            txtHp.text = outvalue.ToString();
                            break;
                        case 81:
                            titlePopup.text = "Khai Mở MP";
                            if (!long.TryParse(item2[0], out outvalue)) outvalue = 0;
                            pointCanInput = PlayerManager.Instance.MyAttributes.AttributesRemain;
                            BtnSend.gameObject.SetActive(pointCanInput > 0);
                            txtMp.text = outvalue.ToString();
                            break;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Sends the type as Key and the value narrowed to int as Value, using the UPGRADE_POINT
    /// command to the game server. The popup closes right away without waiting for a reply.
    /// </summary>
    public void onClick_SendUpgrade(int type, long value)
    {
        DataResponsePB.PBIntInt pB = new DataResponsePB.PBIntInt();
        pB.Value = (int)value;
        pB.Key = type;
        NetworkManager.Instance.SendOut(pB, NetworkManager.GameServerTarget, CMDClient.UPGRADE_POINT);
        Close();
    }
}
