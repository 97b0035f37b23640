/*
 * Makes an NPC clickable. Start finds the NpcVisual above this object and caches its chat id, and
 * each pointer click sends the NPC's id to the game server as a chat request.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OnClickTargetNPC : MonoBehaviour, IPointerClickHandler, IEventSystemHandler, IPointerEnterHandler, IPointerExitHandler, IClickSelect
{
	private void Start()
	{
		// HandleNpcClick reads NpcId from this parent, so a click only works after Start has run.
		_parent = GetComponentInParent<NpcVisual>();
		_idChatNpc = _parent.GetIdChatNpc();
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		HandleNpcClick();
	}

	/// <summary>Asks the server for the NPC's chat (NPC_CHAT_INFO with the NPC's id); its answer opens the chat.</summary>
	private void HandleNpcClick()
	{
		NetworkManager.Instance.SendOut(new DataResponsePB.PBInt { Value = _parent.NpcId }, NetworkManager.GameServerTarget, CMDClient.NPC_CHAT_INFO);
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

	[SerializeField]
	private Texture2D _cursorMain;
}
