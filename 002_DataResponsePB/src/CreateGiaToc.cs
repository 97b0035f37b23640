/*
 * Guild creation form. The player picks a flag button, which moves a marker onto it and shows that
 * flag's buff and gold price from ListGuildFlagInfoCfg, then types a name and presses create.
 * Onclick_SendCreate checks the name length, then the flag index, then the gold, in that order. It
 * sends a GuildCreateMessage only when all three pass, and each failure shows a notice or the
 * resource prompt instead. A button's index is also its index into flagDataJson.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataResponsePB;
using DG.Tweening;
using I2.Loc;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup for founding a guild: a name, a flag chosen from BtnIconBuffs, and gold equal to that
/// flag's price.
/// </summary>
public class CreateGiaToc : PopupBase
{
	public TMP_InputField nameInput;

	public TextMeshProUGUI txtNameInput;

	public Button btnCreate;

	public Button btnClose;

	[SerializeField]
	private GameObject infoObj;

	[SerializeField]
	private GameObject infoObj2;

	public TextMeshProUGUI txtMoney;

	public TextMeshProUGUI txtBuff;

	public Button[] BtnIconBuffs;

	private int buffid;

	private List<JsonGuildFlagInfo> flagDataJson;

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
		int num;
		base.Init(_uiManager);
		this.flagDataJson = GameManager.Instance.ListGuildFlagInfoCfg.ToList();
		for (num = 0; num < this.BtnIconBuffs.Length; num++)
		{
            // The loop variable is copied on each pass so each listener keeps its own index.
            // Capturing num directly would give every button the value left after the loop ends.
            int i = num;
            this.BtnIconBuffs[num].onClick.AddListener(delegate
            {
                this.SelectIconBuff(i);
            });
        }
		TextMeshProUGUI componentInChildren = btnCreate.GetComponentInChildren<TextMeshProUGUI>();
		componentInChildren.text = LocalizationManager.GetTranslation("btn_create");
		componentInChildren.GetComponent<TermsBase>().Term = "btn_create";
		btnClose.onClick.AddListener(Close);
        btnCreate.onClick.AddListener(this.Onclick_SendCreate);
	}

	public override void Show()
	{
		base.Show();
		Vector2 vector = new Vector2(0f, 300f);
		RectTransform component = base.transform.GetComponent<RectTransform>();
		component.anchoredPosition = vector;
		component.DOAnchorPos(new Vector2(0f, 0f), 0.3f).SetEase(Ease.Linear).SetEase(Ease.Linear)
			.SetDelay(0f);
		// Only the name is cleared, so buffid and the price and buff texts keep the last
		// selection.
		nameInput.text = "";
	}

	public void SelectIconBuff(int id)
	{
		AudioManager.Instance.PlayClickUI();
		buffid = id;
		for (int i = 0; i < BtnIconBuffs.Length; i++)
		{
			if (i == id)
			{
				// Moves the marker onto the selected button's local position over 0.25 seconds.
				infoObj.transform.DOLocalMove(BtnIconBuffs[i].GetComponent<RectTransform>().localPosition, 0.25f).SetEase(Ease.Linear);
			}
		}
		ShowTextBuffUp(id);
		SetPriceText(id);
	}

	public void ShowTextBuffUp(int id)
	{
		// Only ids 0, 1 and 2 have a case, and any other id leaves the text unchanged. Each case
		// puts the info box at its own x with y -196 and writes valueBuff in red before a
		// translated label. For example, valueBuff 10 gives "+10%" followed by the text for
		// Num_pop_creatgiatoc.
		switch (id)
		{
		case 0:
			infoObj2.transform.localPosition = new Vector3(-70f, -196f);
			txtBuff.text = "<color=red>+" + flagDataJson[id].valueBuff + "%</color> " + LocalizationManager.GetTranslation("Num_pop_creatgiatoc");
			break;
		case 1:
			infoObj2.transform.localPosition = new Vector3(-2f, -196f);
			txtBuff.text = "<color=red>+" + flagDataJson[id].valueBuff + "%</color> " + LocalizationManager.GetTranslation("Num_pop_creatgiatoc_exp");
			break;
		case 2:
			infoObj2.transform.localPosition = new Vector3(62f, -196f);
			txtBuff.text = "<color=red>+" + flagDataJson[id].valueBuff + "%</color> " + LocalizationManager.GetTranslation("Num_pop_creatgiatoc_tien");
			break;
		}
	}

	public void SetPriceText(int id)
	{
		txtMoney.text = Utilities.FormatNumber(flagDataJson[id].price);
	}

	public void Onclick_SendCreate()
	{
		AudioManager.Instance.PlayClickUI();
		// Reads the length of nameInput.text, not of the displayed text, so length checks follow
		// what the player typed.
		switch (nameInput.text.Length)
		{
		case 0:
		{
			CanvasNotice.Instance.ShowTextNotice("alert_empty_guild_name");
			break;
		}
		// Only lengths 1 to 4 reach this case, because 0 was matched above. "abcd" is refused,
		// while "abcde" goes on.
		case < 5:
		{
			CanvasNotice.Instance.ShowTextNotice("alert_invalid_guild_name");
			break;
		}
		default:
		{
			// Only flag indices 0 to 3 pass this check.
			if (buffid < 0 || buffid >= 4)
			{
				CanvasNotice.Instance.ShowTextNotice("alert_empty_guild_flag");
				break;
			}
			JsonGuildFlagInfo jsonGuildFlagInfo = flagDataJson[buffid];
			// Gold below the flag's price opens the resource check for that price and stops here.
			// Gold equal to the price is enough.
			if (GameManager.Instance._myInventory.MoneyGold < jsonGuildFlagInfo.price)
			{
				uiManager.CheckResource(StringConfig.Money_Vang, jsonGuildFlagInfo.price);
				break;
			}
                SendData<GuildCreateMessage>.Create()
                .SetName(nameInput.text.Replace(" ", string.Empty))
                .SetFlagId(buffid + 1)
                .Send();
            break;
		}
		}
	}
}
