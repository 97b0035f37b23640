/*
 * Fills a fixed row of skill icon slots from the player's skill id list. Init prepares each slot's
 * icon for the player's character and subscribes to skill upgrades, and Show maps list position to
 * slot and passes that map to reloadData. The upgrade handler calls Show only while the popup is
 * active, and a hidden popup rebuilds from GameManager on its next Show.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UiNhanThuat : PopupBase
{
	public override void Init(UiManager _uiManager)
	{
		base.Init(_uiManager);
		for (int i = 0; i < itemSkill.Count; i++)
		{
			itemSkill[i].SetupIcon(uiManager, (int)GameManager.Instance.GetMyCharacter(), i);
		}
		// The handler ignores its four arguments and rebuilds everything from GameManager state.
		uiManager.AddHandleUpgradeSkill((skills, current, next, max) =>
		{
			if (gameObject.activeSelf)
				Show();
		});
	}

	/// <summary>
	/// Shows the player's unlocked skills (SKILL_DATA) in slot order, with their rows from the skill table.
	/// </summary>
	public override void Show()
	{
		base.Show();
		Dictionary<int, SkillProperties> skills = new Dictionary<int, SkillProperties>();
		// A missing skill list counts as empty, so every slot ends up locked.
		List<long> ids = GameManager.Instance.listSkill ?? new List<long>();
		for (int i = 0; i < ids.Count; i++)
		{
			// Slot i takes the i-th id. When the table has no row for it, a bare SkillProperties
			// holding only the id keeps the slot shown as unlocked.
			skills[i] = GameManager.Instance.GetSkillAttackDataById((int)ids[i]) ?? new SkillProperties { IdSkill = (int)ids[i] };
		}
		reloadData(skills);
	}

	public void reloadData(Dictionary<int, SkillProperties> listdata)
	{
		// Slots past the list stay locked. With three ids and five slots, slots 0 to 2 get Setup
		// and slots 3 and 4 get SetupLockedSkill. Ids past the last slot are not shown.
		for (int i = 0; i < itemSkill.Count; i++)
		{
			if (listdata.TryGetValue(i, out SkillProperties skill))
				itemSkill[i].Setup((int)GameManager.Instance.GetMyCharacter(), 0, skill);
			else
				itemSkill[i].SetupLockedSkill((int)GameManager.Instance.GetMyCharacter(), 0, i);
		}
	}

	private void OnBiThuatUpdated(SkillProperties current, SkillProperties next, SkillProperties max, TypeCharacter tc)
	{
	}

	private void OnNewBiThuatUnlocked()
	{
	}

	[SerializeField]
	private List<ItemIconNhanThuatUI> itemSkill;

	public Dictionary<int, ItemIconBiThuatUi> itemChuDongs;

	public Dictionary<int, ItemIconBiThuatUi> itemBiDongs;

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
