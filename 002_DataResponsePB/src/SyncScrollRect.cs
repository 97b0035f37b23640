using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Copies the content position of targetScroll onto mainScroll whenever targetScroll moves; the
/// link is one-way, so dragging mainScroll never moves targetScroll.
/// </summary>
public class SyncScrollRect : MonoBehaviour
{
    public ScrollRect mainScroll;      // ScrollRect số 1
    public ScrollRect targetScroll;    // ScrollRect số 2
    private RectTransform mainContent;   // Content của ScrollRect số 1
    private RectTransform targetContent; // Content của ScrollRect số 2

    private void Start()
    {
        // Both references are required; without them the component disables itself so OnScroll is
        // never hooked up.
        if (mainScroll == null || targetScroll == null)
        {
            UnityEngine.Debug.LogError("SyncScrollRect: mainScroll hoặc targetScroll chưa được gán!");
            enabled = false;
            return;
        }

        mainContent = mainScroll.content;
        targetContent = targetScroll.content;

        // bật tự động bounce chỉ cho ScrollRect số 2
        targetScroll.movementType = ScrollRect.MovementType.Elastic;

        // lắng nghe sự kiện onValueChanged của ScrollRect số 2
        targetScroll.onValueChanged.AddListener(OnScroll);
    }

    private void OnScroll(Vector2 value)
    {
        // Khi ScrollRect số 2 thay đổi thì cập nhật sang ScrollRect số 1
        if (mainContent && targetContent)
        {
            // Z is forced to 0, so any depth offset on mainContent is dropped on every sync.
            mainContent.localPosition = new Vector3(
                targetContent.localPosition.x,
                targetContent.localPosition.y,
                0
            );
        }
    }
}
