/*
 * A PopupBase holding tab buttons, four tab components and a close button. It also keeps a root
 * Transform, plus a DOTween tween and a flag for scaling that root.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SieuKhuyenMai : PopupBase
{
	[SerializeField]
	private List<Button> btnTab;

	[SerializeField]
	private TabNapTuan tabNapTuan;

	[SerializeField]
	private TabhoTroNgay tabhoTroNgay;

	[SerializeField]
	private TabNapHoanTra tabNapHoanTra;

	[SerializeField]
	private TabNapTanBinh tabNapTanBinh;

	[SerializeField]
	private Button btnClose;

	[SerializeField]
	private Transform popupRoot;

	private Tween scalePopupTween;

	private bool _runningScale;
}
