/*
 * Base for keyboard focus switching. Start caches the current EventSystem and focuses firstSelect
 * when it is set. Update maps Left Alt and Right Alt to the virtual SlcPrevious and SlcNext hooks,
 * which are empty here for subclasses to override.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ChangeInput : MonoBehaviour
{
    protected EventSystem sys;
    [SerializeField] protected Selectable firstSelect;
    // Use this for initialization
    protected virtual void Start()
    {
        sys = EventSystem.current;
        if (firstSelect != null)
            firstSelect.Select();
    }

    // Update is called once per frame
    protected virtual void Update()
    {
        // sys is read only once, in Start, so if no EventSystem existed then, the keys are ignored
        // from then on.
        if (sys == null) return;
        if (Input.GetKeyDown(KeyCode.LeftAlt))
            SlcPrevious();
        if (Input.GetKeyDown(KeyCode.RightAlt))
            SlcNext();


    }

    protected virtual void SlcPrevious()
    {
    }
    protected virtual void SlcNext()
    {
    }
}
