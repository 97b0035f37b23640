/*
 * MonoBehaviour singletons built in three layers. StaticInstance records the object in a static
 * Instance during Awake. Singleton lets the first instance keep that slot and destroys the
 * GameObject of any later copy. SingletonPersisten also marks the surviving object with
 * DontDestroyOnLoad so it outlives scene loads. Subclasses that override Awake must call
 * base.Awake, or Instance is never set and duplicates are not removed.
 */
using System;
using Object = UnityEngine.Object;

namespace JalnoVia.DesignPattern
{
    public abstract class StaticInstance<T> : UnityEngine.MonoBehaviour where T : UnityEngine.MonoBehaviour
    {
        protected StaticInstance()
        {
        }

        /// <summary>
        /// The field is static in a generic class, so each closed type T has its own slot.
        /// </summary>
        private static T _instance;

        public static T Instance
        {
            get
            {
                return _instance;
            }
            private set
            {
                _instance = value;
            }
        }

        protected virtual void Awake()
        {
            // At this level, later Awake calls overwrite the slot. The cast gives null if this
            // object is not a T.
            Instance = this as T;
        }

        protected virtual void OnApplicationQuit()
        {
        }
    }
    public abstract class Singleton<T> : StaticInstance<T> where T:UnityEngine.MonoBehaviour
    {
        protected Singleton()
        {
        }

        protected override void Awake()
        {
            // The first instance stays; a later copy removes its own object.
            if (Instance != null && Instance != this)
            {
                // Destroy removes the whole GameObject, so any other components on the duplicate
                // go with it. The return stops base.Awake from replacing Instance.
                Destroy(gameObject);
                return;
            }
            base.Awake();
        }
    }
    public abstract class SingletonPersisten<T> : Singleton<T> where T : UnityEngine.MonoBehaviour
    {
        protected SingletonPersisten()
        {
        }

        protected override void Awake()
        {
            base.Awake();
            // Checked again because a duplicate has already been destroyed above and must not be
            // made persistent.
            if (Instance == this)
                DontDestroyOnLoad(gameObject);
        }
    }
}
