using DG.Tweening;
using UnityEngine;

/// <summary>
/// The pulsing of the one button the player should press next (ChienDichInfo's join button):
/// LoopButtton starts it on a button and stops the earlier one; null only stops it.
/// </summary>
public static partial class UIAnimation
{
    private static Transform loopingButton;

    public static void LoopButtton(Transform button)
    {
        if (loopingButton != null)
        {
            DOTween.Kill(loopingButton);
            loopingButton.localScale = Vector3.one;
        }
        loopingButton = button;
        if (button != null)
        {
            button.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.5f).SetLoops(-1, LoopType.Yoyo);
        }
    }
}
