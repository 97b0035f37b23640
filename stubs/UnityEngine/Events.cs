// Stand-in for UnityEngine.Events: the UnityAction delegates and UnityEvent, whose listeners can be
// added, removed and invoked in the order they were added.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>
    /// Listeners sit in a plain list and Invoke runs them in order from a snapshot array, so adding
    /// or removing a listener during Invoke only affects later calls.
    /// </summary>
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase Copy();
        public abstract int GetListenerCount();
    }

    public abstract class UnityEventOf<TAction> : UnityEventBase where TAction : Delegate
    {
        protected List<TAction> listeners = new List<TAction>();

        public void AddListener(TAction call) => listeners.Add(call);
        public void RemoveListener(TAction call) => listeners.Remove(call);
        public void RemoveAllListeners() => listeners.Clear();
        public override int GetListenerCount() => listeners.Count;

        internal override UnityEventBase Copy()
        {
            var copy = (UnityEventOf<TAction>)MemberwiseClone();
            copy.listeners = new List<TAction>(listeners);
            return copy;
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventOf<UnityAction>
    {
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventOf<UnityAction<T0>>
    {
        public void Invoke(T0 a) { foreach (var l in listeners.ToArray()) l(a); }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventOf<UnityAction<T0, T1>>
    {
        public void Invoke(T0 a, T1 b) { foreach (var l in listeners.ToArray()) l(a, b); }
    }
}
