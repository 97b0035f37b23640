// Stand-in for Unity's player loop, coroutines, yield instructions and Time. EngineLoop.Tick runs
// one frame: posted continuations, Start (once), FixedUpdate, the physics step (bodies move by their velocity), Update, coroutines, LateUpdate, frame hooks (tweens),
// then the destroys of the frame. Time is virtual: each frame adds EngineLoop.FrameSeconds.
// EngineLoop.Run is the host's loop, running frames at that pace until Application.Quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        private static readonly List<(Object target, float at)> Destroys = new List<(Object, float)>();
        private static readonly MainThreadContext Context = new MainThreadContext();

        /// <summary>Seconds of game time that one frame adds.</summary>
        public static float FrameSeconds = 1f / 30f;

        /// <summary>Called once a frame after LateUpdate, with the frame's delta time (tweens hook here).</summary>
        public static event Action<float> Frame;

        internal static bool quitRequested;

        internal static void Register(MonoBehaviour b) => Behaviours.Add(b);

        internal static void ScheduleDestroy(Object target, float delay) => Destroys.Add((target, Time.time + delay));

        /// <summary>Makes the calling thread the main thread: async continuations come back to the frame loop.</summary>
        public static void UseThisThread() => SynchronizationContext.SetSynchronizationContext(Context);

        /// <summary>Queues an action from any thread; it runs on the main thread at the start of the next frame.</summary>
        public static void Post(Action action) => Context.Post(_ => action(), null);

        /// <summary>Runs one frame.</summary>
        public static void Tick()
        {
            if (SynchronizationContext.Current != Context) UseThisThread();
            Time.Advance(FrameSeconds);
            Context.Drain();
            foreach (var b in Live())
            {
                if (b.started || !b.isActiveAndEnabled || !b.awoken) continue;
                b.started = true;
                var r = Lifecycle.Call(b, "Start");
                if (r is IEnumerator e) b.StartCoroutine(e);
            }
            // FixedUpdate runs exactly once per frame here, and the body step below always uses
            // fixedDeltaTime. Unity instead runs as many fixed steps as fit the elapsed time. With
            // FrameSeconds 1/30 and fixedDeltaTime 0.02, a body here moves by only 0.02 s of
            // velocity in a frame of about 0.033 s.
            foreach (var b in Live())
                if (b.started && b.isActiveAndEnabled) Lifecycle.Call(b, "FixedUpdate");
            // The physics step: each live body moves by its velocity (no gravity or collisions are simulated).
            foreach (var body in Live().Where(b => b.started && b.isActiveAndEnabled).Select(b => b.GetComponent<Rigidbody2D>())
                .Where(r => r != null && r.bodyType != RigidbodyType2D.Static).Distinct().ToList())
                body.position += body.velocity * Time.fixedDeltaTime;
            foreach (var b in Live())
                if (b.started && b.isActiveAndEnabled) Lifecycle.Call(b, "Update");
            foreach (var b in Live())
                foreach (var co in b.coroutines.ToList())
                {
                    if (b.destroyed) break;
                    co.Step();
                    if (co.done) b.coroutines.Remove(co);
                }
            foreach (var b in Live())
                if (b.started && b.isActiveAndEnabled) Lifecycle.Call(b, "LateUpdate");
            Frame?.Invoke(Time.deltaTime);
            Context.Drain();
            foreach (var d in Destroys.Where(d => d.at <= Time.time).ToList())
            {
                Destroys.Remove(d);
                Lifecycle.DestroyNow(d.target);
            }
            Behaviours.RemoveAll(b => b.destroyed);
            Time.frameCount++;
        }

        /// <summary>Runs frames until the predicate holds, at most maxFrames; returns whether it held.</summary>
        public static bool RunUntil(Func<bool> done, int maxFrames = 10000)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (done()) return true;
                Tick();
            }
            return done();
        }

        /// <summary>The host's loop: frames at FrameSeconds pace until Application.Quit is called.</summary>
        public static void Run()
        {
            quitRequested = false;
            UseThisThread();
            while (!quitRequested)
            {
                Tick();
                Thread.Sleep(TimeSpan.FromSeconds(FrameSeconds));
            }
        }

        internal static void NotifyQuit()
        {
            foreach (var b in Live()) Lifecycle.Call(b, "OnApplicationQuit");
        }

        private static List<MonoBehaviour> Live() => Behaviours.Where(b => !b.destroyed).ToList();

        private sealed class MainThreadContext : SynchronizationContext
        {
            private readonly Queue<(SendOrPostCallback, object)> _queue = new Queue<(SendOrPostCallback, object)>();

            public override void Post(SendOrPostCallback d, object state)
            {
                lock (_queue) _queue.Enqueue((d, state));
            }

            public override void Send(SendOrPostCallback d, object state) => d(state);

            internal void Drain()
            {
                while (true)
                {
                    (SendOrPostCallback d, object s) item;
                    lock (_queue)
                    {
                        if (_queue.Count == 0) return;
                        item = _queue.Dequeue();
                    }
                    // As Unity's synchronization context, an exception in a continuation is logged and the frame goes on.
                    try
                    {
                        item.d(item.s);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// In this stub this is the virtual unscaled clock, not wall-clock seconds as in Unity. It
        /// grows by exactly FrameSeconds per Tick, however long the frame really took.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        public static float timeSinceLevelLoad => time - levelLoadTime;
        public static int frameCount { get; internal set; }
        internal static float levelLoadTime;

        internal static void Advance(float seconds)
        {
            unscaledDeltaTime = seconds;
            deltaTime = seconds * timeScale;
            unscaledTime += seconds;
            time += deltaTime;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Waits until a condition holds (what plug-ins hand to a coroutine as a YieldInstruction).</summary>
    internal sealed class WaitCondition : YieldInstruction
    {
        internal readonly Func<bool> done;
        internal WaitCondition(Func<bool> done) { this.done = done; }
    }

    /// <summary>
    /// Step treats this like yield null: the coroutine resumes at the next frame's coroutine pass,
    /// after Update. Unity resumes it at the end of the same frame.
    /// </summary>
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>
    /// Step treats this like yield null as well: the coroutine resumes at the next frame's
    /// coroutine pass, after Update. Unity resumes it right after the next FixedUpdate.
    /// </summary>
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private readonly float _until;
        public WaitForSecondsRealtime(float time) { _until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting => Time.realtimeSinceStartup < _until;
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> _predicate;
        public WaitUntil(Func<bool> predicate) { _predicate = predicate; }
        public override bool keepWaiting => !_predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> _predicate;
        public WaitWhile(Func<bool> predicate) { _predicate = predicate; }
        public override bool keepWaiting => _predicate();
    }

    /// <summary>A running coroutine: stepped once a frame until its enumerator ends.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal string methodName;
        internal string invokeName;
        internal bool done;
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private object _waiting;
        private float _waitUntil;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            _stack.Push(routine);
        }

        internal void Stop() => done = true;

        private bool Waiting()
        {
            switch (_waiting)
            {
                case null: return false;
                case WaitForSeconds _: return Time.time < _waitUntil;
                case Coroutine c: return !c.done;
                case AsyncOperation op: return !op.isDone;
                case CustomYieldInstruction y: return y.keepWaiting;
                case WaitCondition w: return !w.done();
                default: return false;
            }
        }

        internal void Step()
        {
            if (done || Waiting()) return;
            _waiting = null;
            while (_stack.Count > 0)
            {
                var top = _stack.Peek();
                if (!top.MoveNext())
                {
                    _stack.Pop();
                    continue;
                }
                var y = top.Current;
                if (done) return;
                switch (y)
                {
                    case WaitForSeconds w:
                        _waiting = w;
                        _waitUntil = Time.time + w.seconds;
                        return;
                    case CustomYieldInstruction c:
                        _waiting = c;
                        if (!c.keepWaiting) { _waiting = null; }
                        return;
                    case IEnumerator nested:
                        _stack.Push(nested);
                        continue;
                    default:
                        _waiting = y is Coroutine || y is AsyncOperation || y is WaitCondition ? y : null;
                        return;
                }
            }
            done = true;
        }
    }

    public partial class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// In this stub progress is only ever 0 or 1, unlike Unity, which reports values in between
        /// while the operation runs.
        /// </summary>
        public float progress => isDone ? 1f : 0f;
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed;

        internal void Complete()
        {
            isDone = true;
            completed?.Invoke(this);
        }
    }
}
