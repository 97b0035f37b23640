using System.Collections.Concurrent;
using System.Collections.Generic;

namespace JalnoVia.DesignPattern
{
    /// <summary>
    /// Persistent singleton variant that keeps the event key map in a concurrent dictionary.
    /// </summary>
    public class ObserverMultiThread : SingletonPersisten<ObserverMultiThread>
    {
        public ObserverMultiThread()
        {
        }

        /// <summary>
        /// Only the key map is concurrent; each subscriber list under a key is an ordinary List.
        /// </summary>
        private ConcurrentDictionary<string, List<ISubject>> _observers = new ConcurrentDictionary<string, List<ISubject>>();

        public void AddSub(string key, ISubject sub)
        {
            List<ISubject> subs = _observers.GetOrAdd(key, _ => new List<ISubject>());
            if (!subs.Contains(sub))
            {
                subs.Add(sub);
            }
        }

        public void RemoveSub(string key, ISubject sub)
        {
            if (_observers.TryGetValue(key, out List<ISubject> subs))
            {
                subs.Remove(sub);
            }
        }

        public void NotifySub(string key)
        {
            if (_observers.TryGetValue(key, out List<ISubject> subs))
            {
                foreach (ISubject sub in subs.ToArray())
                {
                    sub.OnNotify();
                }
            }
        }

        public void NotifySub(ISubject sub)
        {
        }
    }
    /// <summary>
    /// Same API as ObserverMultiThread, but backed by a plain Dictionary.
    /// </summary>
    public class ObserverPure
    {
        public ObserverPure()
        {
        }

        /// <summary>
        /// Protected, so derived classes can reach the key map directly.
        /// </summary>
        protected Dictionary<string, List<ISubject>> _Observers;

        public void AddSub(string key, ISubject sub)
        {
        }

        public void RemoveSub(string key, ISubject sub)
        {
        }

        public void NotifySub(string key)
        {
        }

        public void NotifySub(ISubject sub)
        {
        }
    }
}
