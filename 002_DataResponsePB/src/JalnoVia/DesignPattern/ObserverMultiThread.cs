/*
 * Routes string-keyed events to two kinds of listeners held by a scene-persistent singleton:
 * ISubject subscribers, and Action<object> callbacks that take a payload. AddSub puts a listener
 * into a per-key list created on first use and skips duplicates. NotifySub(key) reaches only the
 * ISubject subscribers, while NotifySub(key, param) calls the payload callbacks first and then the
 * subscribers. Each notify loop walks an array copy of the list, so a callback that adds or
 * removes a listener for the same key does not disturb the pass in progress.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace JalnoVia.DesignPattern
{
    public class ObserverMultiThread : SingletonPersisten<ObserverMultiThread>
    {
        public ObserverMultiThread()
        {
        }

        /// <summary>
        /// Keys stay in the map after their last subscriber is removed, because RemoveSub only
        /// empties the list.
        /// </summary>
        private ConcurrentDictionary<string, List<ISubject>> _observers = new ConcurrentDictionary<string, List<ISubject>>();

        public void AddSub(string key, ISubject sub)
        {
            // GetOrAdd stores one list per missing key atomically, so two first adds for the same
            // key end up sharing the stored list.
            List<ISubject> subs = _observers.GetOrAdd(key, _ => new List<ISubject>());
            // Contains uses Equals, so subscribing the same object twice under one key leaves one
            // entry and one call per notify.
            if (!subs.Contains(sub))
            {
                subs.Add(sub);
            }
        }

        public void RemoveSub(string key, ISubject sub)
        {
            // An unknown key, or a subscriber that is not in the list, is ignored.
            if (_observers.TryGetValue(key, out List<ISubject> subs))
            {
                subs.Remove(sub);
            }
        }

        public void NotifySub(string key)
        {
            if (_observers.TryGetValue(key, out List<ISubject> subs))
            {
                // ToArray takes a snapshot, because iterating the live list while OnNotify changes
                // it would throw.
                foreach (ISubject sub in subs.ToArray())
                {
                    sub.OnNotify();
                }
            }
        }

        public void NotifySub(ISubject sub)
        {
        }

        /// <summary>
        /// Listeners that take the event's payload, kept apart from the ISubject subscribers.
        /// </summary>
        private ConcurrentDictionary<string, List<System.Action<object>>> _listeners = new ConcurrentDictionary<string, List<System.Action<object>>>();

        public void AddSub(string key, System.Action<object> listener)
        {
            List<System.Action<object>> listeners = _listeners.GetOrAdd(key, _ => new List<System.Action<object>>());
            // Delegates compare equal when they share the same target and method, so adding the
            // same instance method twice is a no-op. Two different lambdas count as two listeners.
            if (!listeners.Contains(listener))
            {
                listeners.Add(listener);
            }
        }

        /// <summary>
        /// Calls the payload listeners of the key with param, then notifies its ISubject subscribers
        /// with it.
        /// </summary>
        public void NotifySub(string key, object param)
        {
            // An unknown key in either map is skipped, so a key with only one kind of listener
            // still notifies that kind.
            if (_listeners.TryGetValue(key, out List<System.Action<object>> listeners))
            {
                foreach (System.Action<object> listener in listeners.ToArray())
                {
                    listener(param);
                }
            }
            if (_observers.TryGetValue(key, out List<ISubject> subs))
            {
                foreach (ISubject sub in subs.ToArray())
                {
                    sub.OnNotify(param);
                }
            }
        }
    }
    public class ObserverPure
    {
        public ObserverPure()
        {
        }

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
