using System.Collections;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// An orb effect that flies from one point to another (EnemyManager's teleport effect), then is
/// put back in the pool after a set time.
/// </summary>
public class ShootingFullHPVFX : MonoBehaviour
{
    public void Init(Vector3 from, Vector3 to, float duration)
    {
        transform.position = from;
        transform.DOMove(to, duration);
    }

    public void DisableEffectOfTime(float time)
    {
        StartCoroutine(DisableAfter(time));
    }

    private IEnumerator DisableAfter(float time)
    {
        yield return new WaitForSeconds(time);
        JalnoVia.DesignPattern.PoolingObject.Instance.ReturnObject(this);
    }
}
