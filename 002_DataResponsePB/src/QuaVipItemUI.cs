/*
 * Fills one milestone row from its config, the player's progress, and its claimed and reachable
 * flags. It also wires the claim button to report the milestone id.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class QuaVipItemUI : MonoBehaviour
{
	// ================= DATA =================
	[Header("UI")]
	[SerializeField] private TextMeshProUGUI txtThoiVangMoc;
	[SerializeField] private TextMeshProUGUI txtProgress;
	[SerializeField] private Image fillBarValue;

	// ================= STATE =================
	[Header("State")]
	[SerializeField] private GameObject objDaNhan;
	[SerializeField] private GameObject objChuaNhan;
	[SerializeField] private Button btnNhan;

	// ================= ITEMS =================
	[Header("Reward")]
	[SerializeField] private System.Collections.Generic.List<ItemSlotUI> itemSlotUis;

	// ================= SETUP =================
	public void Setup(QuaVipThoiVangJson data, long currentThoiVang, bool daNhan, bool duDieu, Action<int> onClickNhan)
	{
		int id = data.id;

		// Thỏi vàng mốc
		txtThoiVangMoc.text = FormatNumber(data.thoiVang);

		// Progress bar
		float progress = data.thoiVang > 0
			? Mathf.Clamp01((float)currentThoiVang / (float)data.thoiVang)
			: 1f;
		// The ratio is clamped to 0..1, and a zero threshold counts as full. For example, 3000 of
		// 5000 gives 0.6 with the text "3K / 5K", and 8000 of 5000 still fills to 1.
		fillBarValue.fillAmount = progress;
		txtProgress.text = $"{FormatNumber(currentThoiVang)} / {FormatNumber(data.thoiVang)}";

		// Items – clear slot cũ rồi gán mới
		// Hiện những slot được set
		for (int i = 0; i < itemSlotUis.Count; i++)
		{
			// Slot i is shown only when the milestone has more than i gifts, so slots beyond the
			// gift count are hidden.
			if(data.gifts.Length > i)
			{
				itemSlotUis[i].InitShowSmallInfo(data.gifts[i].infoId, data.gifts[i].number, data.gifts[i].level, data.gifts[i].descript);
				itemSlotUis[i].gameObject.SetActive(true);
			}
			else
			{
				itemSlotUis[i].gameObject.SetActive(false);
			}
		}

		// State
		if (daNhan)
		{
			objDaNhan.SetActive(true);
			objChuaNhan.SetActive(false);
		}
		else
		{
			objDaNhan.SetActive(false);
			objChuaNhan.SetActive(true);

			btnNhan.gameObject.SetActive(true);
			btnNhan.interactable = duDieu;

			// Listeners are cleared before adding, so one click reports the milestone once; id is
			// a local copy captured by the lambda.
			btnNhan.onClick.RemoveAllListeners();
			btnNhan.onClick.AddListener(() => onClickNhan?.Invoke(id));
		}
	}

	// Format số cho dễ đọc: 10000 → "10K", 1000000 → "1M"
	private static string FormatNumber(long n)
	{
		// At most one decimal is shown: 1500 gives "1.5K", 1234 gives "1.2K", 2500000 gives
		// "2.5M", and values under 1000 print unchanged.
		if (n >= 1_000_000) return $"{n / 1_000_000f:0.#}M";
		if (n >= 1_000)     return $"{n / 1_000f:0.#}K";
		return n.ToString();
	}
}
