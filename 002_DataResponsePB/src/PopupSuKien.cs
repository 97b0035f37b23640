/*
 * Extends PopupBase with serialized references to a close button, a list of tab buttons and a tab
 * content parent, plus fields for four VongQuay panels and several other panel types.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public class PopupSuKien : PopupBase
{
    [SerializeField]
    private Button btnCLose1;

    [SerializeField]
    private List<Button> btnTab;

    [SerializeField]
    private Transform tabContent;

    private VongQuay vongQuayThienPhu;

    private VongQuay vongQuayDiaBoc;

    private VongQuay vongQuayPhiLoi;

    private VongQuay vongQuayQuaiVat;

    private KhoBauBiThuat khoBauBiThuat;

    /// <summary>
    /// This is the one public panel field; every other field here is private.
    /// </summary>
    public PhucLoi phucLoi;

    private SieuKhuyenMai sieuKhuyenMai;

    private CuaHangKhoBau cuaHangKhoBau;

    private NapTien napTien;
}
