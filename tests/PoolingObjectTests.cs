using JalnoVia.DesignPattern;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// PoolingObject: a returned object waits, hidden, under its type name and is handed out again.
public class PoolingObjectTests
{
    private class Bullet : MonoBehaviour { }

    [Fact]
    public void AReturnedObjectIsHandedOutAgainUnderItsTypeName()
    {
        SceneManager.LoadScene("PoolTest");
        var pool = new GameObject("Pool").AddComponent<PoolingObject>();
        var bullet = new GameObject("Bullet").AddComponent<Bullet>();

        Assert.Null(pool.GetObject("Bullet"));
        pool.ReturnObject(bullet);

        Assert.False(bullet.gameObject.activeSelf);
        Assert.Null(pool.GetObject("Enemy"));
        var again = pool.GetObject("Bullet");
        Assert.Same(bullet.gameObject, again);
        Assert.True(again.activeSelf);
        Assert.Null(pool.GetObject("Bullet"));
    }
}
