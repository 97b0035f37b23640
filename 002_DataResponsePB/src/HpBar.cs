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
