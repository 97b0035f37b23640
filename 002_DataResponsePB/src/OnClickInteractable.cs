/*
 * Makes a clickable world object open an NPC interaction. Clicks are ignored while the local
 * monster sleeps (a toast is shown) or while the ChatNPC window is open. On mobile builds a click
 * goes straight to OnClickSelect. OnClickSelect looks up the talk entry by _idChatNpc. Entry Id 1
 * needs a free grid slot and then either sends CS_OPEN_PACKAGE or opens the ChatNPC window; any
 * other entry opens the window directly. Hovering over a UnitPlayer swaps the cursor.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class OnClickInteractable : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler, IClickSelect
{
    /// <summary>
    /// The key into dictTalk. A value of 0 makes OnClickSelect return without doing anything.
    /// </summary>
    public int _idChatNpc = 0;
    [SerializeField]
    private Texture2D _cursorMain;
    void Start()
    {
    }

    private void CheckActive()
    {
        if (!PopupManager.Instance.IsOpening(WindowID.ChatNPC))
        {
            GetComponent<Collider2D>().enabled = true;
        }
        else if (GetComponent<Collider2D>().enabled == true)
        {
            GetComponent<Collider2D>().enabled = false;
        }
    }

    public void OnPointerClick (PointerEventData eventData)
    {
        if (UserManager.Instance.LocalUserMonster.MonsterState == MonsterState.SLEEPING)
        {
            PopupManagerPro.Instance.ShowToastUp("Bạn đang ngủ!", 1f);
            return;
        }
        if (PopupManager.Instance.IsOpening(WindowID.ChatNPC))
        {
            return;
        }
        // On other builds this handler does nothing after its checks. OnClickSelect is also the
        // IClickSelect member, so it repeats the sleep and chat checks for callers that do not go
        // through here.
        if (Config.IsMobileBuild == true)
        {
            OnClickSelect();
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // The cursor changes only when the entered object has a UnitPlayer. Other objects leave it
        // unchanged.
        UnitPlayer unitPlayer = eventData.pointerEnter.transform.GetComponent<UnitPlayer>();
        if (unitPlayer != null)
        {
            Cursor.SetCursor(_cursorMain, default, CursorMode.Auto);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        UnitPlayer unitPlayer = eventData.pointerEnter.transform.GetComponent<UnitPlayer>();
        if (unitPlayer != null)
        {
            // Passing null returns to the default system cursor.
            Cursor.SetCursor(null, default, CursorMode.Auto);
        }
    }

    public void OnClickSelect()
    {
        if (UserManager.Instance.LocalUserMonster.MonsterState == MonsterState.SLEEPING)
        {
            PopupManagerPro.Instance.ShowToastUp("Bạn đang ngủ!", 1f);
            return;
        }

        if (PopupManager.Instance.IsOpening(WindowID.ChatNPC))
        {
            return;
        }
        if (_idChatNpc == 0)
        {
            return;
        }
        if (InGameDataService.Instance.dictTalk[_idChatNpc].Id == 1)
        {

            // Entry Id 1 needs a free grid slot first. Without one, a message is added to the chat
            // box and nothing opens.
            if (GridManger.Instance.IsFree() == true)
            {
                if (ObjectGrid.Instance.itemUi.Id != 0)
                {
                    // When the selected grid item has a non-zero Id, a CS_OPEN_PACKAGE packet
                    // carrying the talk Id is sent instead of opening the window.
                    CsPacketSender.SendPacket(PacketType.CS_OPEN_PACKAGE, new CsOpenPackageProto() { IdChatNPC = InGameDataService.Instance.dictTalk[_idChatNpc].Id });
                }
                else
                {
                    PopupManager.Instance.Open(WindowID.ChatNPC, UiShopChatNPC.ChatKey.ChatId, InGameDataService.Instance.dictTalk[_idChatNpc].Id);
                }
            }
            else
            {
                UiCanvas.Instance.ChatBox.AddMessageUp("Phải có chỗ trống mới mở được", "#E0261F");
            }

        }
        else
        {
            PopupManager.Instance.Open(WindowID.ChatNPC, UiShopChatNPC.ChatKey.ChatId, InGameDataService.Instance.dictTalk[_idChatNpc].Id);
        }
    }
}
