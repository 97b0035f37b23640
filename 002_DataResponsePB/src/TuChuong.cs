/*
 * Plays a one-shot Spine effect mirrored by the local player's facing and detaches its gong object
 * into the shared skill-effect holder. After the given duration it hides the animated visual.
 */
using System.Collections;
using DG.Tweening;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.U2D;

public class TuChuong : MonoBehaviour
{
    [SerializeField]
    private SkeletonAnimation _visual;
    [SerializeField]
    private GameObject _gong;
    public void Init(Vector2 start, int idSkill = 1, float duration = 0.4f)
    {
        
        // Facing here can only be left or right. Facing right sets the Y scale to -1, facing left
        // keeps it at 1, and the Z scale is set to 0.
        Vector2 direction = GameManager.Instance.MyPlayerRef.IsVisualFacingLeft() ? Vector2.left : Vector2.right;
        gameObject.transform.localScale = new Vector3(1,direction == Vector2.right ? -1 : 1, 0);
        if (direction == Vector2.up || direction == Vector2.down)
        {
            gameObject.transform.localScale = new Vector3(1,direction == Vector2.down ? -1 : 1, 0);
        }
        else
        {
            gameObject.transform.localScale = new Vector3(1,direction == Vector2.right ? -1 : 1, 0);
        }
        _visual.AnimationState.SetAnimation(0, "animation", false);

        // The gong object is moved under the skill-effect holder, so it no longer follows this
        // object.
        _gong.gameObject.transform.parent = GameManager.Instance.SkillHolder;
        StartCoroutine(PositionSpriteRenderer(start, duration));
    }
    IEnumerator PositionSpriteRenderer(Vector2 A, float duration)
    {
        yield return new WaitForSeconds(duration);
        Dispose();
    }
    /// <summary>
    /// Only the visual child is deactivated; this object and the gong stay active.
    /// </summary>
    private void Dispose()
    {
        _visual.gameObject.SetActive(false);
    }
}
