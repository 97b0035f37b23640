using TMPro;
using UnityEngine;

/// <summary>
/// Health bar for an enemy, scaled through the serialized bar transform.
/// </summary>
public class HpBar : MonoBehaviour
{
	private void Awake()
	{
	}

	/// <summary>
	/// Takes current and maximum health as long values.
	/// </summary>
	public void UpdateFill(long cur, long max)
	{
		// The bar is scaled on x to the health ratio, never below _min.
		_ratePercent = (max > 0) ? Mathf.Clamp01((float)cur / (float)max) : 0f;
		_bar.localScale = new Vector3(Mathf.Max(_min, _ratePercent), _bar.localScale.y, _bar.localScale.z);
	}

	/// <summary>
	/// Offline enemies (EnemyOffline) start at 1000 hit points.
	/// </summary>
	public void SetHpEnemy(int hp)
	{
		UpdateFill(hp, 1000L);
	}

	public void SetLocalPos(Enemy enemy)
	{
	}

	public HpBar()
	{
	}

	[SerializeField]
	private float _min;

	[SerializeField]
	private Transform _bar;

	private float _ratePercent;
}
