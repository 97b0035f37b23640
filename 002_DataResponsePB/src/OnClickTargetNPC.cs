using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Hover, click and exit handler for non-player characters, using the cursor texture below.
/// </summary>
public class OnClickTargetNPC : MonoBehaviour, IPointerClickHandler, IEventSystemHandler, IPointerEnterHandler, IPointerExitHandler, IClickSelect
{
	private void Start()
	{
	}

	public void OnPointerClick(PointerEventData eventData)
	{
	}

	private void HandleNpcClick()
	{
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
	}

	public void OnPointerExit(PointerEventData eventData)
	{
	}

	public void OnClickSelect()
	{
	}

	public OnClickTargetNPC()
	{
	}

	private NpcVisual _parent;

	private int _idChatNpc;

	/// <summary>
	/// Cursor image assigned in the inspector.
	/// </summary>
	[SerializeField]
	private Texture2D _cursorMain;
}
