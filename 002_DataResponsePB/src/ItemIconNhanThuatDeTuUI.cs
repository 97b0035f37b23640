using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Disciple passive skill icon; the static helpers resolve the sprite and level text for both
/// unlocked and locked states.
/// </summary>
public class ItemIconNhanThuatDeTuUI : MonoBehaviour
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

	/// <summary>
	/// Kept apart from the icon image so the sprite survives Dispose.
	/// </summary>
	private Sprite iconSprite;

	/// <summary>
	/// Public so the inspector can supply fallback text when no skill is bound.
	/// </summary>
	public string nameDefault;

	[SerializeField]
	private Sprite LevelBgOff;

	private Sprite LevelBgOn;

	public Button BtnClick;

	private int index;

	// The tree node this icon marks as reached (set by UeThoNhanThuat.SetupDataNhanThuat).
	public bool isSelect;

	// Shown on every icon but the selected one.
	public GameObject tabChuyenTong;

	private void Awake()
	{
	}

	private void Start()
	{
	}

	public Sprite GetSpriteLevelBgOn()
	{
		return null;
	}

	/// <summary>
	/// preferOff asks for the locked variant of the sprite for the same character and skill slot.
	/// </summary>
	private static Sprite ResolveSkillIcon(int idChar, int indexSkill, bool preferOff)
	{
		return null;
	}

	private static string FormatLevelText(SkillProperties skillProperties)
	{
		return null;
	}

	private static string FormatLockedLevelText(int indexSkill, int typeSkill)
	{
		return null;
	}

	public void Setup(UiManager _uiManager, SkillProperties skillProperties)
	{
		uiManager = _uiManager;
		nameSkill.text = skillProperties.NameSkill;
		level.text = skillProperties.LevelSkill.ToString();
	}

	public void SetupIcon(UiManager _uimanager, int _index)
	{
	}

	public void SetupIcon(UiManager _uimanager, int idChar, int _index)
	{
	}

	public void Dispose()
	{
	}

	public void OnClickShowUI()
	{
	}

	/// <summary>
	/// Run on the selected slot only: takes the lit background for it.
	/// </summary>
	public void OnInit()
	{
		LevelBgOn = GetSpriteLevelBgOn();
	}

	/// <summary>
	/// The selected node shows the lit background, every other one the off background.
	/// </summary>
	public void UpdateDataWithTreeSkiInfo(TreeSkilData treeSkilData)
	{
		LevelBg.sprite = isSelect ? LevelBgOn : LevelBgOff;
	}
}
