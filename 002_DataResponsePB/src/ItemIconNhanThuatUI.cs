/*
 * Shows one skill slot of a character as an icon. SetupIcon stores the manager and the slot index
 * and binds the button, so a click asks the manager to show the upgrade pop-up for that index.
 * Setup then fills the slot from a learned skill and enables the button. SetupLockedSkill blanks
 * the labels, sets the id to -1 and disables the button.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ItemIconNhanThuatUI : MonoBehaviour
{
	[NonSerialized]
	public UiManager uiManager;

	private int id;

	[SerializeField]
	private TextMeshProUGUI nameSkill;

	[SerializeField]
	private TextMeshProUGUI level;

	[SerializeField]
	private Image LevelBg;

	[SerializeField]
	private Image icon;

	[SerializeField]
	private Sprite LevelBgOff;

	[SerializeField]
	private GameObject IsBiDongObj;

	private Sprite LevelBgOn;

	public Button BtnClick;

	[SerializeField]
	private int index;

	private bool _watchOnly;

	private SkillProperties _watchSkill;

	private void Start()
	{
	}

	public Sprite GetSpriteLevelBgOn()
	{
		return null;
	}

	public void Setup(int idChar, int levelChar, SkillProperties skillProperties)
	{
		id = skillProperties.IdSkill;
		nameSkill.text = skillProperties.NameSkill;
		level.text = skillProperties.LevelSkill.ToString();
		BtnClick.interactable = true;
	}

	public void SetupLockedSkill(int idChar, int levelChar, int indexSkill, int typeSkill = 0)
	{
		// -1 marks a slot that holds no skill.
		id = -1;
		nameSkill.text = string.Empty;
		level.text = string.Empty;
		BtnClick.interactable = false;
	}

	public void SetupIcon(UiManager _uimanager, int idchar, int _index)
	{
		uiManager = _uimanager;
		index = _index;
		// Removing the old listeners first leaves a single click handler when the slot is set up
		// again.
		BtnClick.onClick.RemoveAllListeners();
		BtnClick.onClick.AddListener(OnClickShowUI);
	}

	public void SetupWatchOnly(UiManager _uiManager, SkillProperties skillProperties)
	{
	}

	public void ClearWatchOnly()
	{
	}

	public void OnClickShowUI()
	{
		uiManager.ShowPopUpUpgradeSkill(index);
	}
}
