/*
 * Implements pointer-click and IClickSelect handling, but every handler body is empty.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OnClickPlayer : MonoBehaviour, IPointerClickHandler, IEventSystemHandler, IClickSelect
{
	public void OnPointerClick(PointerEventData eventData)
	{
	}

	public void OnClickSelect()
	{
	}

	private static void OnClick()
	{
	}

	public OnClickPlayer()
	{
	}
}
