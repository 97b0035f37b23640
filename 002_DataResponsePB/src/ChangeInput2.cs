/*
 * Adds a Return-key check that calls BtnConfirm; it replaces Update entirely, so it repeats the
 * Alt-key handling instead of calling the base.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeInput2 : ChangeInput
{
    [SerializeField] private Button confirm;

    protected override void Update()
    {
        if (sys == null) return;
        if (Input.GetKeyDown(KeyCode.LeftAlt))
            SlcPrevious();
        if (Input.GetKeyDown(KeyCode.RightAlt))
            SlcNext();
        if (Input.GetKeyDown(KeyCode.Return))
            BtnConfirm();

    }

    protected void BtnConfirm()
    {
    }
}
