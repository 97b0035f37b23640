using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UiNhanThuat : PopupBase
{
	public void reloadData(Dictionary<int, SkillProperties> listdata)
	{
	}

	private void OnBiThuatUpdated(SkillProperties current, SkillProperties next, SkillProperties max, TypeCharacter tc)
	{
	}

	private void OnNewBiThuatUnlocked()
	{
	}

	[SerializeField]
	private List<ItemIconNhanThuatUI> itemSkill;

	/// <summary>
	/// Unity does not serialize Dictionary fields, so this and itemBiDongs stay null until code
	/// assigns them, even though they are public.
	/// </summary>
	public Dictionary<int, ItemIconBiThuatUi> itemChuDongs;

	public Dictionary<int, ItemIconBiThuatUi> itemBiDongs;

	/// <summary>
	/// Not marked SerializeField, so the Inspector cannot set it; it must be assigned in code
	/// before use.
	/// </summary>
	private GameObject itemIconBiThuatUiPrefabs;

	public Transform contentChuDong;

	public Transform contentBiDong;

	[SerializeField]
	private TextMeshProUGUI DiemNangCap;

	[SerializeField]
	private TextMeshProUGUI timeNangCap;

	private string nameskillCooldown;

	private float timeDurationCoolDown;

	[SerializeField]
	private Button btnKiNang;

	[SerializeField]
	private Button btnNoiTai;

	[SerializeField]
	private Transform equipBiThuatHolder;

	private Button LastBtn;

	private TypeCharacter typeCharacter;
}
