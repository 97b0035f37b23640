/*
 * Drives two effect animators, one for fusion and one for split, by firing shared open and close
 * trigger names taken from EffectManager. What each trigger plays is set by the animator
 * controllers.
 */
using UnityEngine;

public class PanelFusionEfx : MonoBehaviour
{
    [SerializeField] private Animator _animatorFusion;
    [SerializeField] private Animator _animatorSplit;

    public void OpenFusionEfx()
    {
        _animatorFusion.SetTrigger(EffectManager.EVT_OPEN);
    }

    public void CloseFusionEfx()
    {
        _animatorFusion.SetTrigger(EffectManager.EVT_CLOSE);
    }

    public void OpenSplitEfx()
    {
        _animatorSplit.SetTrigger(EffectManager.EVT_OPEN);
    }

    public void CloseSplitEfx()
    {
        _animatorSplit.SetTrigger(EffectManager.EVT_CLOSE);
    }
}
