using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs an action later on a host behaviour's coroutines (DhvtNgoaiHangBxh waits for the layout).
/// </summary>
public static partial class CoroutineHelper
{
    public static Coroutine WaitForEndOfFrame(Action action, MonoBehaviour host)
    {
        return host.StartCoroutine(RunAtEndOfFrame(action));
    }

    private static IEnumerator RunAtEndOfFrame(Action action)
    {
        yield return new WaitForEndOfFrame();
        action();
    }
}
