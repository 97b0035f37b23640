/*
 * Checks that the singleton base sets Instance while AddComponent runs Awake, and that a second
 * component of the same type is gone after the next engine tick while the first stays the
 * instance. It also checks that the persistent variant's object and instance outlive a scene load
 * that destroys an ordinary scene object.
 */
using JalnoVia.DesignPattern;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Singleton<T> and SingletonPersisten<T>: the instance is set by Awake, through AddComponent.
public class SingletonTests
{
    [Fact]
    public void AddComponentSetsTheInstanceAndKeepsTheFirst()
    {
        SceneManager.LoadScene("SingletonTest");
        var first = new GameObject("Pool").AddComponent<PoolingObject>();
        Assert.Same(first, PoolingObject.Instance);

        var second = new GameObject("Pool 2").AddComponent<PoolingObject>();
        EngineLoop.Tick();

        Assert.Same(first, PoolingObject.Instance);
        Assert.True(second == null);
    }

    [Fact]
    public void PersistentSingletonOutlivesASceneLoad()
    {
        SceneManager.LoadScene("PersistentTest");
        // Any instance left over from an earlier test is destroyed at once, not at the end of the
        // frame, so the observer added next is the one that becomes the instance.
        if (ObserverMultiThread.Instance != null) Object.DestroyImmediate(ObserverMultiThread.Instance.gameObject);
        var observer = new GameObject("Observer").AddComponent<ObserverMultiThread>();
        var other = new GameObject("Scene object");

        SceneManager.LoadScene("Next");

        Assert.True(other == null);
        Assert.True(observer != null);
        Assert.Same(observer, ObserverMultiThread.Instance);
    }
}
