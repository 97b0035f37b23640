/*
 * Turns presses on a directional button panel into visual feedback, using the per-instance
 * direction vector to choose which of the left, right and up buttons react. On press it shrinks
 * and dims the matching buttons and highlights the grid sprites found by shifting each debug base
 * position by that direction. On release it waits a short buffer in a coroutine, then restores the
 * buttons and sprites to their normal look. Only one release coroutine is kept, so the restore
 * runs once, after the most recent release. The debug sprite map and its offsets are reached
 * through the HeroHandle singleton.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Rendering;
using TMPro;
using DG.Tweening;

public class PanelButtonInput : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [Header("Reference Buttons")]
    [SerializeField] private RectTransform btnLeft;
    [SerializeField] private RectTransform btnRight;
    [SerializeField] private RectTransform btnUp;

    [SerializeField] private Image imgLeft;
    [SerializeField] private Image imgRight;
    [SerializeField] private Image imgUp;

    private readonly Color normalColor = Color.white;
    /// <summary>
    /// Alpha is lowered along with the RGB channels, so a pressed button is both darker and partly
    /// see-through.
    /// </summary>
    private readonly Color pressedColor = new Color(0.8f, 0.8f, 0.8f, 0.8f);
    
    /// <summary>
    /// The scale applies to all three axes, so a pressed button shrinks to 90% of its size around
    /// its pivot.
    /// </summary>
    private const float PRESS_SCALE = 0.9f;
    private const float NORMAL_SCALE = 1f;
    
    public Vector3Int direction;
    /// <summary>
    /// WaitForSeconds uses scaled time, so a changed Time.timeScale stretches or shortens this
    /// delay.
    /// </summary>
    private float releaseBufferTime = 0.1f; // thời gian trễ, 0.1s là đủ
    /// <summary>
    /// Holds the pending restore so that a later release can cancel it before starting a new one.
    /// </summary>
    private Coroutine releaseCoroutine;
    // ------------------------------------------------------
    // 1) Bấm xuống: hiện sprite tương ứng với direction
    // ------------------------------------------------------
    public void OnPointerDown(PointerEventData eventData)
    {
        // Only five combinations match, and direction.y is never read. A vector such as (0,0,0) or
        // one with z = -1 falls through with no visual change.
        switch (direction.x)
        {
            case -1 when direction.z == 0: // LEFT
                HighlightDiagonal(new Vector3Int(-1, 0, 0));
                btnLeft.localScale = Vector3.one * PRESS_SCALE;
                imgLeft.color = pressedColor;
                break;

            case 1 when direction.z == 0: // RIGHT
                HighlightDiagonal(new Vector3Int(1, 0, 0));
                btnRight.localScale = Vector3.one * PRESS_SCALE;
                imgRight.color = pressedColor;
                break;

            case 0 when direction.z == 1: // UP
                HighlightDiagonal(new Vector3Int(0, 0, 1));
                btnUp.localScale = Vector3.one * PRESS_SCALE;
                imgUp.color = pressedColor;
                break;

            // A diagonal presses two physical buttons at once, so both get the pressed scale and
            // color.
            case -1 when direction.z == 1: // UP-LEFT
                HighlightDiagonal(new Vector3Int(-1, 0, 1));
                btnLeft.localScale = Vector3.one * PRESS_SCALE;
                btnUp.localScale = Vector3.one * PRESS_SCALE;
                imgLeft.color = pressedColor;
                imgUp.color = pressedColor;
                break;

            case 1 when direction.z == 1: // UP-RIGHT
                HighlightDiagonal(new Vector3Int(1, 0, 1));
                btnRight.localScale = Vector3.one * PRESS_SCALE;
                btnUp.localScale = Vector3.one * PRESS_SCALE;
                imgRight.color = pressedColor;
                imgUp.color = pressedColor;
                break;
        }
    }

    // -------------------------------------------------------
    // 3) Tác động nhảy / di chuyển
    // -------------------------------------------------------
    private void TriggerDiagonalJump(Vector3Int dir)
    {
        Vector3 start = HeroHandle.Instance.character.transform.position;

        Vector3 target = HeroHandle.Instance.character.GetDestinationPower(
            start,
            5);

        // Example: dir (1,0,1) adds (1.2, 0, 1.2) to the destination, nudging it sideways and
        // forward.
        Vector3 offset = (Vector3)dir * 1.2f;
        target += offset;

        // Nếu Y offset chỉ ảnh hưởng visual thì giữ nguyên,
        // nếu muốn thay đổi logic Y thì để như hiện tại

        HeroHandle.IzMove.Value = false;

        HeroDoSkill.Instance.InitSkill(50);
        // The position is read again here, so the skill receives the vector from the hero's
        // current position to the shifted target.
        Vector3 flipDir = target - HeroHandle.Instance.character.transform.position;
        HeroDoSkill.Instance.OnSkill(flipDir);
    }

    // ------------------------------------------------------
    // 2) Thả ra: trả về trạng thái normal sau một khoảng trễ
    // ------------------------------------------------------
    public void OnPointerUp(PointerEventData eventData)
    {
        // Nếu buffer đang hoạt động -> chưa release ngay, đợi thêm
        if (releaseCoroutine != null) 
        {
            // Cancelling the earlier wait means quick repeated releases do not each reset the
            // visuals. The reset happens once, releaseBufferTime after the last release.
            StopCoroutine(releaseCoroutine);
        }

        releaseCoroutine = StartCoroutine(DelayedRelease());
    }

    private IEnumerator DelayedRelease()
    {
        yield return new WaitForSeconds(releaseBufferTime);

        // Trả về trạng thái normal
        switch (direction.x)
        {
            // These cases must mirror OnPointerDown so that every highlight and button press is
            // undone with the same direction vector.
            case -1 when direction.z == 0: // LEFT
                ResetDiagonal(new Vector3Int(-1, 0, 0));
                imgLeft.color = normalColor;
                btnLeft.localScale = Vector3.one * NORMAL_SCALE;
                break;

            case 1 when direction.z == 0: // RIGHT
                ResetDiagonal(new Vector3Int(1, 0, 0));
                imgRight.color = normalColor;
                btnRight.localScale = Vector3.one * NORMAL_SCALE;
                break;

            case 0 when direction.z == 1: // UP
                ResetDiagonal(new Vector3Int(0, 0, 1));
                imgUp.color = normalColor;
                btnUp.localScale = Vector3.one * NORMAL_SCALE;
                break;

            case -1 when direction.z == 1: // UP + LEFT
                ResetDiagonal(new Vector3Int(-1, 0, 1));
                imgUp.color = normalColor;
                imgLeft.color = normalColor;
                btnUp.localScale = Vector3.one * NORMAL_SCALE;
                btnLeft.localScale = Vector3.one * NORMAL_SCALE;
                break;

            case 1 when direction.z == 1: // UP + RIGHT
                ResetDiagonal(new Vector3Int(1, 0, 1));
                imgUp.color = normalColor;
                imgRight.color = normalColor;
                btnUp.localScale = Vector3.one * NORMAL_SCALE;
                btnRight.localScale = Vector3.one * NORMAL_SCALE;
                break;
        }
    }
    /// <summary>
    /// Each entry's basePos is shifted by dir to build the lookup key. For example, basePos (2,0,3)
    /// with dir (-1,0,1) gives key (1,0,4). The sprite at that key draws one sorting layer above
    /// its base order, turns orange-yellow and is enabled. Keys missing from spriteObjs and objects
    /// without a SpriteRenderer are skipped. A null controller or null offsets list returns with
    /// nothing changed.
    /// </summary>
    private void HighlightDiagonal(Vector3Int dir)
    {
        var uiDebugController = HeroHandle.Instance.uiDebugController;
        if (uiDebugController == null) return;
        
        var offSets = uiDebugController.offSets;
        if (offSets == null) return;

        foreach (var offset in offSets)
        {
            Vector3Int key = offset.basePos + dir;
            if (uiDebugController.spriteObjs.TryGetValue(key, out var spriteObj))
            {
                var sr = spriteObj.GetComponent<SpriteRenderer>();
                if (sr != null)
                {
                    // Raising the order by one keeps the highlighted sprite drawn above others
                    // that use the base order.
                    sr.sortingOrder = offset.sortingOrder + 1;
                    sr.color = new Color(1f, 0.8f, 0f, 1f); // vàng/cam
                    sr.enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Undoes HighlightDiagonal for the same keys. The base sorting order is restored, the color
    /// comes from the hex string the debug info gives for the key, and the sprite is shown only
    /// when the sprite mode equals 1.
    /// </summary>
    private void ResetDiagonal(Vector3Int dir)
    {
        var uiDebugController = HeroHandle.Instance.uiDebugController;
        if (uiDebugController == null) return;
        
        var offSets = uiDebugController.offSets;
        if (offSets == null) return;

        foreach (var offset in offSets)
        {
            Vector3Int key = offset.basePos + dir;
            if (uiDebugController.spriteObjs.TryGetValue(key, out var spriteObj))
            {
                var sr = spriteObj.GetComponent<SpriteRenderer>();
                if (sr != null)
                {
                    sr.sortingOrder = offset.sortingOrder;
                    sr.color = Utils.HexToColor(uiDebugController.debugColorInfo.GetDescription(key));
                    sr.enabled = uiDebugController.debugColorInfo.GetSpriteMode == 1;
                }
            }
        }
    }
}
