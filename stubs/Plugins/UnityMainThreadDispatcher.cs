// Stand-in for the UnityMainThreadDispatcher plug-in: actions queued from any thread run on the
// main thread, here at the start of the next EngineLoop frame.
using System;
using UnityEngine;

public class UnityMainThreadDispatcher
{
    private static readonly UnityMainThreadDispatcher _instance = new UnityMainThreadDispatcher();

    public static UnityMainThreadDispatcher Instance() => _instance;

    public void Enqueue(Action action) => EngineLoop.Post(action);
}
