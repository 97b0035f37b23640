/*
 * Checks two helpers: PoolingObject keeps a returned component's game object hidden under a name
 * and hands it out again, and ObserverMultiThread delivers a notification only to the subscribers
 * of the notified key. Each test loads its own scene first, so objects from an earlier test are
 * not found.
 */
using JalnoVia.DesignPattern;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// PoolingObject: a returned object waits, hidden, under its type name and is handed out again.
public class PoolingObjectTests
{
    /// <summary>
    /// An empty component whose type name, Bullet, is also the name of its game object.
    /// </summary>
    private class Bullet : MonoBehaviour { }

    [Fact]
    public void AReturnedObjectIsHandedOutAgainUnderItsTypeName()
    {
        SceneManager.LoadScene("PoolTest");
        var pool = new GameObject("Pool").AddComponent<PoolingObject>();
        var bullet = new GameObject("Bullet").AddComponent<Bullet>();

        // An empty pool answers null rather than creating an object.
        Assert.Null(pool.GetObject("Bullet"));
        pool.ReturnObject(bullet);

        // Returning deactivates the object while it waits in the pool.
        Assert.False(bullet.gameObject.activeSelf);
        Assert.Null(pool.GetObject("Enemy"));
        var again = pool.GetObject("Bullet");
        Assert.Same(bullet.gameObject, again);
        Assert.True(again.activeSelf);
        // The one pooled object was taken by the previous call, so the pool is empty again.
        Assert.Null(pool.GetObject("Bullet"));
    }
}

// ObserverMultiThread: a key's subscribers are notified until they unsubscribe.
public class ObserverMultiThreadTests
{
    private class Counter : JalnoVia.DesignPattern.ISubject
    {
        public int Calls;
        /// <summary>
        /// Counts calls and ignores the data, so a test can tell how many notifications reached it.
        /// </summary>
        public void OnNotify(params object[] data) => Calls++;
    }

    [Fact]
    public void SubscribersOfAKeyAreNotifiedUntilTheyLeave()
    {
        SceneManager.LoadScene("ObserverTest");
        // Any instance left by an earlier test is destroyed first, so the bus added next is the
        // only one.
        if (ObserverMultiThread.Instance != null) Object.DestroyImmediate(ObserverMultiThread.Instance.gameObject);
        var bus = new GameObject("Bus").AddComponent<ObserverMultiThread>();
        var gallery = new Counter();
        var other = new Counter();
        bus.AddSub("UpdateHeroGallery", gallery);
        bus.AddSub("Other", other);

        bus.NotifySub("UpdateHeroGallery");
        bus.RemoveSub("UpdateHeroGallery", gallery);
        bus.NotifySub("UpdateHeroGallery");

        // Only the first notify reaches gallery, since it was removed before the second; other
        // subscribed under a different key and is never called.
        Assert.Equal(1, gallery.Calls);
        Assert.Equal(0, other.Calls);
    }
}
