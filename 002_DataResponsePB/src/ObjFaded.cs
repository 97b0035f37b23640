/*
 * Fades the sprite to 20% opacity over half a second when an object tagged as the character enters
 * its trigger, and back to full opacity when it leaves; the running tween is killed first so the
 * two fades never overlap.
 */
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

public class ObjFaded : MonoBehaviour
{
    [SerializeField] private SpriteRenderer _spriteRenderer;

    private List<Collider2D> _listCol;

    /// <summary>
    /// player
    /// </summary>
    private bool _hasPlayer;

    private TweenerCore<Color, Color, ColorOptions> tween;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag(StringConfig.Character))
        {
            if (_spriteRenderer != null)
            {
                if (tween != null) tween.Kill();
                tween = _spriteRenderer.DOFade(0.2f, 0.5f);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
         if (other.CompareTag(StringConfig.Character))
        {
            if (_spriteRenderer != null)
            {
                if (tween != null) tween.Kill();
                tween = _spriteRenderer.DOFade(1f, 0.5f);
            }
        }

    }
}
