using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All fields are assigned in the Inspector, and nothing in this class checks for a missing
/// reference.
/// </summary>
public class PackBuyItem : MonoBehaviour
{
	public int id;

	[SerializeField]
	private Image Icon;

	[SerializeField]
	private Image BG;

	[SerializeField]
	private TextMeshProUGUI txtPrice;

	[SerializeField]
	private TextMeshProUGUI txtPrice2;

	[SerializeField]
	private GameObject vndObj;

	[SerializeField]
	private GameObject diamondObj;

	[SerializeField]
	private List<ItemSlotUI> slots;

	/// <summary>
	/// This is a prefab reference, separate from the scene instances listed in slots.
	/// </summary>
	[SerializeField]
	private ItemSlotUI itemSlotUIPrefabs;

	[SerializeField]
	private Transform contentPack;

	[SerializeField]
	private Button btnBuy;

	[SerializeField]
	private Button btnBuy2;

	[SerializeField]
	private GameObject colected;

	[SerializeField]
	private Sprite[] goiHoTroNgayIcon;

	[SerializeField]
	private Sprite[] goiNangDongNgayIcon;

	[SerializeField]
	private Sprite[] goiKmTuanBG;
}
