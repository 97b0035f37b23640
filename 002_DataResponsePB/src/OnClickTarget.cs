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
	}

	public void OnClick()
	{
	}

	private void ActiveSelectVisual(bool set)
	{
	}

	public void OnPointerExit(PointerEventData eventData)
	{
	}

	/// <summary>
	/// Stores the callback and id passed in by the caller.
	/// </summary>
	public void Init(UnityEngine.Events.UnityAction call, long id)
	{
	}

	public void Dispose()
	{
	}

	public void SetMyUeTho(bool isMe)
	{
	}

	public void Unselect()
	{
	}

	public void OnClickSelect()
	{
	}

	public long GetLevelTarget()
	{
		return 0L;
	}

	/// <summary>Both stand for the same unit: same kind of target and same id.</summary>
	public bool IsEqualTarget(OnClickTarget other)
	{
		return other != null && other.TypeClickTarget == TypeClickTarget && other.TargetId == TargetId;
	}

	public long GetEnemyId()
	{
		return 0L;
	}

	public bool EnemyIsDie()
	{
		return false;
	}

	public OnClickTarget()
	{
	}

	static OnClickTarget()
	{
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

	// Added for OnClickManager.cs
	/// <summary>Ids of the players helping this player in its PK fight. Nothing fills it in this version yet.</summary>
	public List<long> ListPlayerAssist = new List<long>();
}
