/*
 * Moves a highlight, selectEfx, around a ring of slots by reparenting it to ListSlot entries and
 * zeroing its local position; GetNextCount wraps the indexes. HandleAnimationRoll steps one slot
 * at a time over a given duration and stops on the target. StartSpine, RollRandomTest and
 * StartTarget step every 0.15 s until a step count or the target is reached. They then wait, run
 * the action from SetActionWhenSpineDone, switch off the wheel popup's Toggle and deactivate this
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Random = UnityEngine.Random;
public class SpineSelectSlot : MonoBehaviour
{
    public RectTransform selectEfx;
    public List<RectTransform> ListSlot;

    /// <summary>
    /// A HandleAnimationRoll roll takes rangeSlotRun plus 0 to ListSlot.Count - 1 steps.
    /// </summary>
    [SerializeField]
    private int rangeSlotRun;
    [SerializeField]
    private float Speed;
    [SerializeField]
    private float timeStep;

    private int targetSelectCount;
    private int currentSelectCount;
    private int selectCount;

    /// <summary>
    /// Holds only the HandleAnimationRoll coroutine, so a new roll, Setup or OnDisable can stop the
    /// one running.
    /// </summary>
    private Coroutine coroutine;
    private UnityAction ActionWhenDone;

    // Icons on the wheel's two roll buttons (VongQuay sets both to the roll ticket's icon).
    [SerializeField]
    private Image buttonIcon1;
    [SerializeField]
    private Image buttonIcon2;

    /// <summary>
    /// Stops a running roll and puts the highlight back on the first slot.
    /// </summary>
    public void Setup()
    {
        if (coroutine != null)
            StopCoroutine(coroutine);
        coroutine = null;
        currentSelectCount = 0;
        selectEfx.transform.SetParent(ListSlot[currentSelectCount]);
        selectEfx.localPosition = new Vector2(0, 0);
    }

    public void SetButtonIcon1(string iconName)
    {
        buttonIcon1.sprite = LoadPrefab.Instance.Load<Sprite>(iconName);
    }

    public void SetButtonIcon2(string iconName)
    {
        buttonIcon2.sprite = LoadPrefab.Instance.Load<Sprite>(iconName);
    }

    /// <summary>
    /// Runs the highlight one slot per step through rangeSlotRun slots and on to the target slot,
    /// the steps sharing maxDuration, and leaves it resting on the target.
    /// </summary>
    public void HandleAnimationRoll(int targetSlotIndex, float maxDuration)
    {
        if (coroutine != null)
            StopCoroutine(coroutine);
        coroutine = StartCoroutine(HandleAnimationRoll_IEM(targetSlotIndex, maxDuration));
    }

    private IEnumerator HandleAnimationRoll_IEM(int targetSlotIndex, float maxDuration)
    {
        targetSelectCount = targetSlotIndex;
        // Example: 8 slots, at 2, rangeSlotRun 10, target 5: (2 + 10) % 8 = 4 and (5 - 4 + 8) % 8
        // = 1, so 11 steps end at (2 + 11) % 8 = 5; adding the count keeps the remainder
        // non-negative.
        int steps = rangeSlotRun + (targetSelectCount - (currentSelectCount + rangeSlotRun) % ListSlot.Count + ListSlot.Count) % ListSlot.Count;
        for (int i = 0; i < steps; i++)
        {
            // 11 steps over 2.2 s wait 0.2 s each. Steps is 0 only when rangeSlotRun is 0 and the
            // highlight already sits on the target, and then the loop never divides.
            yield return new WaitForSeconds(maxDuration / steps);
            currentSelectCount = GetNextCount(1);
            selectEfx.transform.SetParent(ListSlot[currentSelectCount]);
            selectEfx.localPosition = new Vector2(0, 0);
        }
        coroutine = null;
    }

    private void OnEnable()
    {
        // Requires a VongQuay among the parents and starts its targeted spin each time
        // this is enabled.
        this.GetComponentInParent<VongQuay>().StartListSlot_Target();
    }
    private void OnDisable()
    {
        if (coroutine != null)
            StopCoroutine(coroutine);
        coroutine = null;


    }


    public void RollRandomTest()
    {
        // The int Range excludes its max, giving 55 to 94; only 91 to 94 reset timeStep to 0.1.
        selectCount = Random.Range(55, 95);
        if (selectCount > 90)
        {
            timeStep = 0.1f;
            Debug.Log("<color=Yellow>Tổng bước</color> " + selectCount);
            Debug.Log("<color=Yellow>Tốc độ lăn</color> " + timeStep);
            Debug.Log("");
        }
        StartCoroutine(StartSpine_IEM(selectCount));
    }

    public void StartSpine(int targetSlotCount)
    {
        StartCoroutine(StartSpine_IEM(targetSlotCount));
    }

    public int GetNextCount(int step)
    {
        var next = currentSelectCount + step;
        // Wraps once, which is enough for any step up to ListSlot.Count: 8 slots, at 7, step 2
        // gives 1.
        if (next >= ListSlot.Count) next -= ListSlot.Count;
        return next;
    }
    public void SetActionWhenSpineDone(UnityAction action)
    {
        ActionWhenDone = action;
    }
    public IEnumerator StartSpine_IEM(int _targetSlotCount)
    {
        targetSelectCount = _targetSlotCount;

        var moveDelay = new WaitForSeconds(.15f);

        var count = 0;
        while (true)
        {
            yield return moveDelay;
            currentSelectCount = GetNextCount(2);
            var slot = ListSlot[currentSelectCount];
            selectEfx.transform.SetParent(slot);
            selectEfx.localPosition = new Vector2(0, 0);
            count += 2;
            // Once the count is reached, the highlight jumps straight to the target slot from
            // wherever it is.
            if (count >= selectCount)
            {
                slot = ListSlot[targetSelectCount];
                selectEfx.transform.SetParent(slot);
                selectEfx.localPosition = new Vector2(0, 0);
                break;
            }
            timeStep = Mathf.Max(0.1f, timeStep * 1.06f);
        }

        yield return new WaitForSeconds(timeStep * 3 + 2f);
        if (ActionWhenDone != null)
            ActionWhenDone();
        // Requires the wheel popup registered with UiManager.
        UiManager.Instance.GetPopupVongQuay().Toggle.isOn = false;
        gameObject.SetActive(false);
    }

    public void StartTarget(int targetSlotCount)
    {
        StartCoroutine(StartSpine_Target(targetSlotCount));
    }
    public IEnumerator StartSpine_Target(int _targetSlotCount)
    {
        targetSelectCount = _targetSlotCount;

        var moveDelay = new WaitForSeconds(.15f);

        while (true)
        {
            yield return moveDelay;
            // Never jumps over the target, so the run ends on it: with 8 slots, at 0 and target 3
            // it goes 0, 2, 3.
            currentSelectCount = GetNextCount(GetNextCount(1) == targetSelectCount ? 1 : 2);
            var slot = ListSlot[currentSelectCount];
            selectEfx.transform.SetParent(slot);
            selectEfx.localPosition = new Vector2(0, 0);
            // Stops when the highlight lands on the target index; it steps one slot when the target is next.
            if (currentSelectCount == targetSelectCount)
            {
                break;
            }
            timeStep = Mathf.Max(0.1f, timeStep * 1.06f);
        }

        yield return new WaitForSeconds(timeStep * 3 + 2f);
        if (ActionWhenDone != null)
            ActionWhenDone();
        UiManager.Instance.GetPopupVongQuay().Toggle.isOn = false;
        gameObject.SetActive(false);
    }
}
