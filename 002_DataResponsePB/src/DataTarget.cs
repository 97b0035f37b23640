using System.Collections;
using UnityEngine;

/// <summary>
/// A target mark shown on a unit (EnemyManager's teleport effect), put back in the pool after a
/// set time.
/// </summary>
public class DataTarget : MonoBehaviour
{
    public void Init()
    {
        gameObject.SetActive(true);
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
