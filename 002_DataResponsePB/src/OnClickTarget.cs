using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Hover, click and exit handler for selectable units, with a selection visual.
/// </summary>
public class OnClickTarget : MonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerClickHandler, IPointerExitHandler, IClickSelect
{
	/// <summary>
	/// Only this class can change the target type, which comes from the serialized field.
	/// </summary>
	public TypeTarget TypeClickTarget
	{
		get
		{
			return _typeClickTarget;
		}
		private set
		{
			_typeClickTarget = value;
		}
	}

	/// <summary>
	/// Only this class can change CanTarget, so outside code can read it but never set it.
	/// </summary>
	public bool CanTarget
	{
		get
		{
			return _canTarget;
		}
		private set
		{
			_canTarget = value;
		}
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		OnClick();
	}

	/// <summary>Runs the unit's select callback (the tap on it).</summary>
	public void OnClick()
	{
		_callback?.Invoke();
	}

	private void ActiveSelectVisual(bool set)
	{
		_isSelected = set;
		foreach (GameObject img in _imgSelect)
		{
			img.SetActive(set);
		}
	}

	public void OnPointerExit(PointerEventData eventData)
	{
	}

	/// <summary>
	/// Stores the callback and id passed in by the caller.
	/// </summary>
	public void Init(UnityEngine.Events.UnityAction call, long id)
	{
		_callback = call;
		TargetId = id;
		_canTarget = true;
		if (!ListClickTarget.Contains(this))
		{
			ListClickTarget.Add(this);
		}
	}

	/// <summary>A destroyed target leaves the shared list.</summary>
	private void OnDestroy()
	{
		Dispose();
	}

	public void Dispose()
	{
		_callback = null;
		_canTarget = false;
		ActiveSelectVisual(false);
		ListClickTarget.Remove(this);
	}

	public void SetMyUeTho(bool isMe)
	{
		_isMe = isMe;
		IsMyUeTho = isMe;
	}

	public void Unselect()
	{
		ActiveSelectVisual(false);
	}

	public void OnClickSelect()
	{
		ActiveSelectVisual(true);
	}

	public long GetLevelTarget()
	{
		return _targetUIInfo.Level;
	}

	/// <summary>Both stand for the same unit: same kind of target and same id.</summary>
	public bool IsEqualTarget(OnClickTarget other)
	{
		return other != null && other.TypeClickTarget == TypeClickTarget && other.TargetId == TargetId;
	}

	public long GetEnemyId()
	{
		return TargetId;
	}

	public bool EnemyIsDie()
	{
		return _targetUIInfo.CurrentHp <= 0;
	}

	public OnClickTarget()
	{
	}

	static OnClickTarget()
	{
		ListClickTarget = new List<OnClickTarget>();
	}

	[SerializeField]
	private TypeTarget _typeClickTarget;

	private bool _canTarget;

	[SerializeField]
	private GameObject[] _imgSelect;

	private bool _isSelected;

	private UnityEngine.Events.UnityAction _callback;

	private bool _isMe;

	public bool IsMyUeTho;

	public long TargetId;

	/// <summary>
	/// The panel data passed on when OnClickManager selects this target; its unit keeps it
	/// (nothing fills it yet).
	/// </summary>
	public TargetUIInfo _targetUIInfo;

	/// <summary>
	/// One list shared by every instance; the static constructor runs once before first use.
	/// </summary>
	public static List<OnClickTarget> ListClickTarget;

	/// <summary>Ids of the players helping this player in its PK fight. Nothing fills it in this version yet.</summary>
	public List<long> ListPlayerAssist = new List<long>();
}
