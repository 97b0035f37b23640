/*
 * A PopupBase subclass holding item slots, three labels, a join button with its label, a float
 * counter, a flag and an end time; its overrides and handlers have empty bodies and do not call
 * the base class.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TieuDoiChienThongTin : PopupBase
{
	[SerializeField]
	private ItemSlotUI[] itemSlotUI;

	[SerializeField]
	private TextMeshProUGUI txtBaoDanh;

	[SerializeField]
	private TextMeshProUGUI txtDiem;

	[SerializeField]
	private TextMeshProUGUI txtTime;

	[SerializeField]
	private Button btnJoin;

	[SerializeField]
	private TextMeshProUGUI txtbtn;

	private float timeCount;

	private bool isBaoDanh;

	private DateTime EndTime;

	/// <summary>
	/// FixedUpdate and Update are declared with empty bodies, so Unity's per-frame calls do nothing
	/// here.
	/// </summary>
	private void FixedUpdate()
	{
	}

	public override void Close()
	{
	}

	public override void Dispose()
	{
	}

	public override void Init(UiManager _uiManager)
	{
	}

	public override void Show()
	{
	}

	public void UpdateNumberDk(DataResponsePB.PBInt pBInt)
	{
	}

	private void Update()
	{
	}

	public void Setup(params object[] args)
	{
	}

	private void SetBaoDanhTime(int phut, int time)
	{
	}
}
