// Stand-in for UniTask (Cysharp.Threading.Tasks): UniTask, UniTask<T> and UniTaskVoid are awaitable
// wrappers over System.Threading.Tasks; Delay, DelayFrame and WaitUntil complete on the Unity
// stand-in's frame loop (game time), so awaiting code resumes on the main thread's frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Cysharp.Threading.Tasks
{
    public enum PlayerLoopTiming { Initialization, EarlyUpdate, FixedUpdate, PreUpdate, Update, PreLateUpdate, PostLateUpdate }
    public enum DelayType { DeltaTime, UnscaledDeltaTime, Realtime }

    [AsyncMethodBuilder(typeof(CompilerServices.AsyncUniTaskMethodBuilder))]
    public readonly struct UniTask
    {
        internal readonly Task task;

        public UniTask(Task task) { this.task = task; }

        public static UniTask CompletedTask => default;

        /// <summary>
        /// The wrapped Task can be awaited any number of times here, whereas a UniTask may be
        /// awaited only once.
        /// </summary>
        public TaskAwaiter GetAwaiter() => (task ?? Task.CompletedTask).GetAwaiter();

        public Task AsTask() => task ?? Task.CompletedTask;

        public static UniTask<T> FromResult<T>(T value) => new UniTask<T>(Task.FromResult(value));

        /// <summary>Completes once the predicate holds, checked once a frame.</summary>
        public static UniTask WaitUntil(Func<bool> predicate, PlayerLoopTiming timing = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
            => FrameWait.Until(predicate, cancellationToken);

        /// <summary>
        /// The timing argument is ignored in this stub: every wait is checked once a frame on
        /// EngineLoop.Frame, whatever PlayerLoopTiming UniTask would run it at.
        /// </summary>
        public static UniTask WaitWhile(Func<bool> predicate, PlayerLoopTiming timing = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
            => FrameWait.Until(() => !predicate(), cancellationToken);

        public static UniTask Delay(int millisecondsDelay, bool ignoreTimeScale = false, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
            => Delay(TimeSpan.FromMilliseconds(millisecondsDelay), ignoreTimeScale, delayTiming, cancellationToken);

        public static UniTask Delay(TimeSpan delayTimeSpan, bool ignoreTimeScale = false, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
        {
            float start = ignoreTimeScale ? Time.unscaledTime : Time.time;
            float seconds = (float)delayTimeSpan.TotalSeconds;
            return FrameWait.Until(() => (ignoreTimeScale ? Time.unscaledTime : Time.time) - start >= seconds, cancellationToken);
        }

        /// <summary>
        /// DelayType.Realtime is treated as unscaled game time here, while UniTask measures it with
        /// a wall-clock stopwatch.
        /// </summary>
        public static UniTask Delay(int millisecondsDelay, DelayType delayType, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
            => Delay(millisecondsDelay, delayType != DelayType.DeltaTime, delayTiming, cancellationToken);

        public static UniTask DelayFrame(int delayFrameCount, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
        {
            int target = Time.frameCount + Math.Max(1, delayFrameCount);
            return FrameWait.Until(() => Time.frameCount >= target, cancellationToken);
        }

        /// <summary>
        /// Always waits until the frame count moves on; UniTask's Yield can resume later in the
        /// same frame, at a later PlayerLoopTiming.
        /// </summary>
        public static UniTask Yield(PlayerLoopTiming timing = PlayerLoopTiming.Update) => DelayFrame(1);

        public static UniTask NextFrame(PlayerLoopTiming timing = PlayerLoopTiming.Update, CancellationToken cancellationToken = default) => DelayFrame(1, timing, cancellationToken);

        public static UniTask WhenAll(params UniTask[] tasks) => new UniTask(Task.WhenAll(tasks.Select(t => t.AsTask())));

        public static UniTask WhenAll(IEnumerable<UniTask> tasks) => WhenAll(tasks.ToArray());

        public static UniTask<T[]> WhenAll<T>(params UniTask<T>[] tasks) => new UniTask<T[]>(Task.WhenAll(tasks.Select(t => t.AsTask())));

        public static UniTask RunOnThreadPool(Action action) => new UniTask(Task.Run(action));

        public static void Void(Func<UniTaskVoid> asyncAction) => asyncAction();

        public static UniTask<T> Create<T>(Func<UniTask<T>> factory) => factory();
    }

    [AsyncMethodBuilder(typeof(CompilerServices.AsyncUniTaskMethodBuilder<>))]
    public readonly struct UniTask<T>
    {
        internal readonly Task<T> task;

        public UniTask(Task<T> task) { this.task = task; }

        public UniTask(T result) { task = Task.FromResult(result); }

        public TaskAwaiter<T> GetAwaiter() => (task ?? Task.FromResult(default(T))).GetAwaiter();

        public Task<T> AsTask() => task ?? Task.FromResult(default(T));

        public static implicit operator UniTask(UniTask<T> t) => new UniTask(t.AsTask());
    }

    [AsyncMethodBuilder(typeof(CompilerServices.AsyncUniTaskVoidMethodBuilder))]
    public readonly struct UniTaskVoid
    {
        public void Forget() { }
    }

    public class UniTaskCompletionSource<T>
    {
        private readonly TaskCompletionSource<T> _tcs = new TaskCompletionSource<T>();
        public UniTask<T> Task => new UniTask<T>(_tcs.Task);
        public bool TrySetResult(T result) => _tcs.TrySetResult(result);
        public bool TrySetException(Exception e) => _tcs.TrySetException(e);
        public bool TrySetCanceled(CancellationToken token = default) => _tcs.TrySetCanceled(token);
    }

    public static class UniTaskExtensions
    {
        /// <summary>Runs the task without awaiting it; its exception is logged.</summary>
        public static void Forget(this UniTask task)
        {
            task.AsTask().ContinueWith(t => { if (t.IsFaulted) Debug.LogException(t.Exception.InnerException); }, TaskContinuationOptions.ExecuteSynchronously);
        }

        public static void Forget<T>(this UniTask<T> task) => ((UniTask)task).Forget();

        public static async UniTask ContinueWith(this UniTask task, Action continuation)
        {
            await task;
            continuation();
        }

        public static async UniTask<TR> ContinueWith<T, TR>(this UniTask<T> task, Func<T, TR> continuation) => continuation(await task);

        public static UniTask AsUniTask(this Task task) => new UniTask(task);

        public static UniTask<T> AsUniTask<T>(this Task<T> task) => new UniTask<T>(task);

        /// <summary>
        /// The progress argument is never reported to and the timing is ignored; UniTask reports
        /// the operation's progress.
        /// </summary>
        public static UniTask ToUniTask(this AsyncOperation op, IProgress<float> progress = null, PlayerLoopTiming timing = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
            => FrameWait.Until(() => op.isDone, cancellationToken);

        public static TaskAwaiter GetAwaiter(this AsyncOperation op) => op.ToUniTask().GetAwaiter();
    }

    public static class CancellationTokenSourceExtensions { }

    public static class UniTaskCancellationExtensions
    {
        /// <summary>A token cancelled when the component is destroyed.</summary>
        public static CancellationToken GetCancellationTokenOnDestroy(this Component component)
            => (component as MonoBehaviour)?.DestroyCancellation ?? CancellationToken.None;

        /// <summary>
        /// A GameObject with no MonoBehaviour, or a component that is not a MonoBehaviour (above),
        /// gets CancellationToken.None, which is never cancelled; UniTask ties the token to the
        /// GameObject's destruction whatever components it has.
        /// </summary>
        public static CancellationToken GetCancellationTokenOnDestroy(this GameObject gameObject)
            => gameObject.GetComponent<MonoBehaviour>()?.DestroyCancellation ?? CancellationToken.None;
    }

    /// <summary>Waits checked once a frame on the frame loop.</summary>
    internal static class FrameWait
    {
        private static readonly List<(Func<bool> done, TaskCompletionSource<bool> tcs, CancellationToken ct)> Waits = new List<(Func<bool>, TaskCompletionSource<bool>, CancellationToken)>();
        private static bool _hooked;

        internal static UniTask Until(Func<bool> done, CancellationToken ct)
        {
            if (ct.IsCancellationRequested) return new UniTask(Task.FromCanceled(ct));
            if (!_hooked)
            {
                _hooked = true;
                EngineLoop.Frame += Check;
            }
            var tcs = new TaskCompletionSource<bool>();
            Waits.Add((done, tcs, ct));
            return new UniTask(tcs.Task);
        }

        private static void Check(float _)
        {
            foreach (var w in Waits.ToList())
            {
                if (w.ct.IsCancellationRequested)
                {
                    Waits.Remove(w);
                    w.tcs.TrySetCanceled(w.ct);
                    continue;
                }
                bool ok;
                try { ok = w.done(); }
                catch (Exception e) { Waits.Remove(w); w.tcs.TrySetException(e); continue; }
                if (!ok) continue;
                Waits.Remove(w);
                w.tcs.TrySetResult(true);
            }
        }
    }
}

namespace Cysharp.Threading.Tasks.CompilerServices
{
    public struct AsyncUniTaskMethodBuilder
    {
        private AsyncTaskMethodBuilder _inner;
        public static AsyncUniTaskMethodBuilder Create() => new AsyncUniTaskMethodBuilder { _inner = AsyncTaskMethodBuilder.Create() };
        public UniTask Task => new UniTask(_inner.Task);
        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => _inner.Start(ref stateMachine);
        public void SetStateMachine(IAsyncStateMachine stateMachine) => _inner.SetStateMachine(stateMachine);
        public void SetResult() => _inner.SetResult();
        public void SetException(Exception exception) => _inner.SetException(exception);
        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine => _inner.AwaitOnCompleted(ref awaiter, ref stateMachine);
        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine => _inner.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
    }

    public struct AsyncUniTaskMethodBuilder<T>
    {
        private AsyncTaskMethodBuilder<T> _inner;
        public static AsyncUniTaskMethodBuilder<T> Create() => new AsyncUniTaskMethodBuilder<T> { _inner = AsyncTaskMethodBuilder<T>.Create() };
        public UniTask<T> Task => new UniTask<T>(_inner.Task);
        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => _inner.Start(ref stateMachine);
        public void SetStateMachine(IAsyncStateMachine stateMachine) => _inner.SetStateMachine(stateMachine);
        public void SetResult(T result) => _inner.SetResult(result);
        public void SetException(Exception exception) => _inner.SetException(exception);
        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine => _inner.AwaitOnCompleted(ref awaiter, ref stateMachine);
        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine => _inner.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
    }

    /// <summary>Fire-and-forget: an exception escaping the method is logged.</summary>
    public struct AsyncUniTaskVoidMethodBuilder
    {
        private AsyncTaskMethodBuilder _inner;
        public static AsyncUniTaskVoidMethodBuilder Create() => new AsyncUniTaskVoidMethodBuilder { _inner = AsyncTaskMethodBuilder.Create() };
        public UniTaskVoid Task => default;
        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => _inner.Start(ref stateMachine);
        public void SetStateMachine(IAsyncStateMachine stateMachine) => _inner.SetStateMachine(stateMachine);
        public void SetResult() => _inner.SetResult();
        public void SetException(Exception exception)
        {
            Debug.LogException(exception);
            _inner.SetResult();
        }
        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine => _inner.AwaitOnCompleted(ref awaiter, ref stateMachine);
        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine => _inner.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
    }
}
