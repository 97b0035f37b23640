/*
 * Invokes the inspector-set UnityEvent call on a pointer click, and OnPointerClick2 fires the same
 * event from code; the other pointer handlers do nothing. Start gives the object tagged "Player" a
 * static Rigidbody2D and a trigger BoxCollider2D when it lacks them. It also adds an EventSystem
 * when the scene has none and replaces the main camera's Physics2DRaycaster with one masked to the
 * Default layer.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

[System.Serializable]
public class ClickAction : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerEnterHandler, IPointerUpHandler, IPointerExitHandler
{
    [SerializeField]
    public UnityEvent call;

    Physics2DRaycaster physics2DRaycaster;
    private void Start()
    {
        GameObject obj = GameObject.FindGameObjectWithTag("Player");
        if (obj == null)
        {
            // With no "Player"-tagged object, the EventSystem and raycaster setup below is skipped
            // as well.
            return;
        }
        if (obj.GetComponent<Rigidbody2D>() == null)
        {
            obj.AddComponent<Rigidbody2D>();
            // Static, so physics never moves the object; the 2D collider is what a
            // Physics2DRaycaster hits.
            obj.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        }

        if (obj.GetComponent<BoxCollider2D>() == null)
        {
            obj.AddComponent<BoxCollider2D>();
            obj.GetComponent<BoxCollider2D>().isTrigger = true;
        }

        addEventSystem();
    }
    private void OnDisable()
    {

    }
    public void OnPointerClick(PointerEventData eventData)
    {
        if (call != null)
            call.Invoke();
    }
    public void OnPointerClick2()
    {
        if (call != null)
            call.Invoke();
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        // A tap's press is followed by its click, which invokes the call once.
    }

    public void OnPointerEnter(PointerEventData eventData)
    {

    }

    public void OnPointerUp(PointerEventData eventData)
    {

    }

    public void OnPointerExit(PointerEventData eventData)
    {
    }

    private void addEventSystem()
    {
        EventSystem eventSystem = FindObjectOfType<EventSystem>();
        if (eventSystem == null)
        {
            GameObject eventSystemObject = new GameObject("EventSystem");
            eventSystemObject.AddComponent<EventSystem>();
            eventSystemObject.AddComponent<StandaloneInputModule>();
        }

        // Camera.main is null when no camera is tagged MainCamera.
        Camera m_cam = Camera.main;

        physics2DRaycaster = m_cam.GetComponent<Physics2DRaycaster>();
        if (physics2DRaycaster != null)
        {
            // DestroyImmediate removes it now rather than at frame end, so every Start ends with a
            // fresh raycaster masked to Default.
            DestroyImmediate(physics2DRaycaster);
            physics2DRaycaster = null;
        }
        if (physics2DRaycaster == null)
        {
            physics2DRaycaster = m_cam.gameObject.AddComponent<Physics2DRaycaster>();
            physics2DRaycaster.eventMask = LayerMask.GetMask("Default");
        }
    }

}
