using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The target board of the HUD: name, level, kind and HP bar of what OnClickManager has selected
/// (a player, a boss, a companion or a monster). UiManager shows and hides it.
/// </summary>
public class PlayerTargetInfoUI : MonoBehaviour
{
	[SerializeField] private GameObject _board;
	[SerializeField] private TextMeshProUGUI _txtName;
	[SerializeField] private TextMeshProUGUI _txtLevel;
	[SerializeField] private TextMeshProUGUI _txtType;
	[SerializeField] private Image _imgHp;
	[SerializeField] private Image _imgMp;
	[SerializeField] private GameObject _skillState;

	private TargetUIInfo _data;
	private long _id = -1;

	public long IdTarget => _id;

	public void SetInfoTargetBoard(TargetUIInfo data, long id)
	{
		ShowBoard(data, id);
	}

	public void SetInfoTargetBossBoard(TargetUIInfo data, long id)
	{
		ShowBoard(data, id);
	}

	public void SetInfoTargetUeThoBoard(TargetUIInfo data)
	{
		ShowBoard(data, data.Id);
	}

	public void SetInfoTargetMonsterBoard(TargetUIInfo data)
	{
		ShowBoard(data, data.Id);
	}

	private void ShowBoard(TargetUIInfo data, long id)
	{
		_data = data;
		_id = id;
		(_board != null ? _board : gameObject).SetActive(true);
		if (_skillState != null)
			_skillState.SetActive(false);
		SetInfoTargetTitleUI();
		SetInfoTargetTypeAndCalorMainUI();
		SetInfoTargetBarHpMp(data.CurrentHp, data.MaxHp, false);
	}

	/// <summary>Fills the HP bar, or the MP bar when isMp, with cur/max.</summary>
	public void SetInfoTargetBarHpMp(long cur, long max, bool isMp)
	{
		if (!isMp)
		{
			_data.CurrentHp = cur;
			_data.MaxHp = max;
		}
		Image bar = isMp ? _imgMp : _imgHp;
		if (bar != null)
			bar.fillAmount = max > 0 ? (float)cur / max : 0f;
	}

	public void SetInfoTargetTypeAndCalorMainUI()
	{
		if (_txtType == null)
			return;
		_txtType.text = _data.TypeTarget == TypeTarget.Player ? "" : _data.TypeNameEnemy;
	}

	public void SetInfoTargetTitleUI()
	{
		if (_txtName != null)
			_txtName.text = _data.TargetName;
		SetEnemyLevel(_data.Level);
	}

	public void SetEnemyLevel(long level)
	{
		_data.Level = level;
		if (_txtLevel != null)
			_txtLevel.text = level.ToString();
	}

	/// <summary>Lights the skill-state mark when the shown target casts skill idSkill.</summary>
	public void ActiveSkillState(int idSkill)
	{
		if (_skillState != null)
			_skillState.SetActive(true);
	}

	public void Hide()
	{
		_data = default;
		_id = -1;
		(_board != null ? _board : gameObject).SetActive(false);
	}
}
