/*
 * Serialized references for a UI screen with a fill bar and its text, a clear-data button, and
 * logo image and Spine graphic, plus parallel bundle name and size lists.
 */
using System.Collections.Generic;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CheckTime : MonoBehaviour
{
	[SerializeField]
	private TMP_Text _txtFill;

	[SerializeField]
	private RectTransform _fill;

	[SerializeField]
	private Button btnclearData;

	private int numberComp;

	[SerializeField]
	private Image _bglogo;

	[SerializeField]
	private SkeletonGraphic _spineLogo;

	private List<string> listBundle;

	private List<float> listBundleMb;
}
