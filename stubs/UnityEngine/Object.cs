// Stand-in for the Unity engine (UnityEngine.CoreModule): Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour and ScriptableObject. It runs the engine's part plainly in this process:
// the object hierarchy, AddComponent (Awake then OnEnable), SetActive (OnEnable/OnDisable),
// Destroy (OnDisable, OnDestroy at the end of the frame), Instantiate (cloning a hierarchy) and
// coroutines; EngineLoop.Tick runs one frame (Start once, Update, coroutines, LateUpdate).
// Nothing is drawn. Written from the game's callers; called members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public partial class Object
    {
        private static int _nextId;
        private readonly int _id = ++_nextId;
        private string _name;
        internal bool destroyed;

        public string name
        {
            get => this is Component c && c.gameObject != null ? c.gameObject.name : _name;
            set { if (this is Component c && c.gameObject != null) c.gameObject.name = value; else _name = value; }
        }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID() => _id;

        public override string ToString() => (name ?? "") + " (" + GetType().FullName + ")";

        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;

        public override int GetHashCode() => _id;

        /// <summary>A destroyed object compares equal to null, as in the engine.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;

        internal Object CloneShallow() => (Object)MemberwiseClone();

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Instantiate(original, null, false, null, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Instantiate(original, parent, false, null, null);

        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object
            => (T)Cloner.Instantiate(original, parent, instantiateInWorldSpace, null, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)Cloner.Instantiate(original, null, true, position, rotation);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
            => (T)Cloner.Instantiate(original, parent, true, position, rotation);

        public static Object Instantiate(Object original) => Cloner.Instantiate(original, null, false, null, null);

        public static Object Instantiate(Object original, Transform parent) => Cloner.Instantiate(original, parent, false, null, null);

        /// <summary>Destroys the object at the end of the current frame (or after t seconds).</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            // Unity's Destroy on a GameObject or component that is already destroyed does nothing
            // here. No error is logged.
            if (obj is null || obj.destroyed) return;
            EngineLoop.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj) => Lifecycle.DestroyNow(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            // A child's whole root hierarchy is kept here, whereas Unity accepts only root objects
            // and components on them, and warns for others.
            var root = go.transform.root.gameObject;
            SceneManager.MoveToDontDestroy(root);
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T FindObjectOfType<T>(bool includeInactive) where T : Object => FindObjectsOfType<T>(includeInactive).FirstOrDefault();
        public static T FindFirstObjectByType<T>() where T : Object => FindObjectOfType<T>();
        public static T FindAnyObjectByType<T>() where T : Object => FindObjectOfType<T>();

        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType<T>(false);

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            var result = new List<T>();
            foreach (var go in SceneManager.AllGameObjects())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (go is T g) result.Add(g);
                foreach (var c in go.components)
                    if (c is T t) result.Add(t);
            }
            return result.ToArray();
        }
    }

    [Flags]
    public enum HideFlags { None = 0, HideInHierarchy = 1, DontSave = 52, HideAndDontSave = 61 }

    public sealed partial class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool _activeSelf = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, Array.Empty<Type>()) { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            var t = components.Any(c => typeof(RectTransform).IsAssignableFrom(c)) ? new RectTransform() : new Transform();
            t.gameObject = this;
            this.components.Add(t);
            transform = t;
            scene = SceneManager.GetActiveScene();
            SceneManager.AddRoot(this);
            foreach (var c in components)
                if (!typeof(Transform).IsAssignableFrom(c)) AddComponent(c);
        }

        public Transform transform { get; internal set; }

        public GameObject gameObject => this;

        public Scene scene { get; internal set; }

        /// <summary>
        /// Any string is accepted as a tag, and CompareTag and the tag searches just compare
        /// strings. Unity throws when a tag not defined in the tag manager is assigned.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        /// <summary>
        /// Any int is stored here, while Unity accepts only layers 0 to 31.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf => _activeSelf;

        internal void SetActiveSilently(bool value) => _activeSelf = value;

        public bool activeInHierarchy => _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public bool CompareTag(string t) => tag == t;

        public void SetActive(bool value)
        {
            if (_activeSelf == value || destroyed) return;
            bool wasActive = activeInHierarchy;
            _activeSelf = value;
            bool isActive = activeInHierarchy;
            if (wasActive != isActive) Lifecycle.ActiveChanged(this, isActive);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// [RequireComponent] is not read here, so no required component is added first, unlike
        /// Unity.
        /// </summary>
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(transform is RectTransform)) ReplaceTransform(new RectTransform());
                return transform;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Lifecycle.Added(c);
            return c;
        }

        private void ReplaceTransform(Transform t)
        {
            var old = transform;
            t.gameObject = this;
            t.CopyFrom(old);
            components[components.IndexOf(old)] = t;
            transform = t;
        }

        public T GetComponent<T>() => (T)(object)components.FirstOrDefault(c => c is T && !c.destroyed);

        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed);

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

        public T GetComponentInChildren<T>(bool includeInactive) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            foreach (var go in transform.SelfAndDescendants())
                if (includeInactive || go.activeInHierarchy) list.AddRange(go.GetComponents<T>());
            return list.ToArray();
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            result.Clear();
            result.AddRange(GetComponentsInChildren<T>(includeInactive));
        }

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        /// <summary>
        /// The message is sent even to an inactive GameObject, and nothing is logged when no method
        /// answers. Unity sends no messages to inactive objects and, by default, logs an error when
        /// there is no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour b) Lifecycle.Call(b, methodName, value);
        }

        /// <summary>Finds an active GameObject by name, or by a path such as "Canvas/Panel".</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            var parts = name.Trim('/').Split('/');
            foreach (var root in SceneManager.AllRoots())
            {
                if (!root.activeInHierarchy) continue;
                if (parts.Length > 1)
                {
                    if (root.name != parts[0]) continue;
                    var t = root.transform.Find(string.Join("/", parts.Skip(1)));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    continue;
                }
                foreach (var go in root.transform.SelfAndDescendants())
                    if (go.name == name && go.activeInHierarchy) return go;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

        public static GameObject[] FindGameObjectsWithTag(string tag)
            => SceneManager.AllGameObjects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
    }

    public partial class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public bool CompareTag(string t) => gameObject.tag == t;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        public bool TryGetComponent<T>(out T component) => gameObject.TryGetComponent(out component);

        public T[] GetComponents<T>() => gameObject.GetComponents<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        public T GetComponentInChildren<T>(bool includeInactive) => gameObject.GetComponentInChildren<T>(includeInactive);

        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive) => gameObject.GetComponentsInChildren<T>(includeInactive);

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) => gameObject.GetComponentsInChildren<T>(includeInactive, result);

        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public partial class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (gameObject != null && gameObject.activeInHierarchy && !destroyed && this is MonoBehaviour b)
                    Lifecycle.EnabledChanged(b, value);
            }
        }

        public bool isActiveAndEnabled => _enabled && gameObject != null && gameObject.activeInHierarchy;
    }

    public partial class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enabledCalled;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        public bool useGUILayout { get; set; }

        private System.Threading.CancellationTokenSource _destroyCts;

        /// <summary>Cancelled when this behaviour is destroyed.</summary>
        public System.Threading.CancellationToken DestroyCancellation => (_destroyCts ??= new System.Threading.CancellationTokenSource()).Token;

        internal void CancelOnDestroy() => _destroyCts?.Cancel();

        /// <summary>
        /// The coroutine starts and takes its first step even when the GameObject is inactive.
        /// Unity then logs an error and returns null instead.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new ArgumentNullException(nameof(routine));
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            co.Step();
            return co;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            var m = Lifecycle.Find(GetType(), methodName);
            return m == null ? null : StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine == null) return;
            routine.Stop();
            coroutines.Remove(routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var co in coroutines.Where(c => c.routine == routine).ToList()) StopCoroutine(co);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var co in coroutines.Where(c => c.methodName == methodName).ToList()) StopCoroutine(co);
        }

        public void StopAllCoroutines()
        {
            foreach (var co in coroutines.ToList()) co.Stop();
            coroutines.Clear();
        }

        /// <summary>
        /// Invokes run as coroutines in this stub, so StopAllCoroutines also cancels them. In
        /// Unity, StopAllCoroutines leaves pending Invoke and InvokeRepeating calls running.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            StartCoroutine(Lifecycle.Delayed(this, methodName, time, -1f));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            StartCoroutine(Lifecycle.Delayed(this, methodName, time, repeatRate));
        }

        public void CancelInvoke() => CancelInvoke(null);

        public void CancelInvoke(string methodName)
        {
            foreach (var co in coroutines.Where(c => c.invokeName != null && (methodName == null || c.invokeName == methodName)).ToList())
                StopCoroutine(co);
        }

        public bool IsInvoking(string methodName) => coroutines.Any(c => c.invokeName == methodName && !c.done);

        public static void print(object message) => Debug.Log(message);
    }

    public partial class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            Lifecycle.Call(so, "Awake");
            Lifecycle.Call(so, "OnEnable");
            return so;
        }
    }

    /// <summary>Engine messages (Awake, OnEnable, Start, ...) called by name, as the engine does.</summary>
    internal static class Lifecycle
    {
        private static readonly Dictionary<(Type, string), MethodInfo> Cache = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Find(Type type, string name)
        {
            lock (Cache)
            {
                if (Cache.TryGetValue((type, name), out var m)) return m;
                for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsAbstract);
                    if (m != null) break;
                }
                Cache[(type, name)] = m;
                return m;
            }
        }

        internal static object Call(Object target, string name, object arg = null)
        {
            var m = Find(target.GetType(), name);
            if (m == null) return null;
            var ps = m.GetParameters();
            if (ps.Length == 1 && (arg == null ? ps[0].ParameterType.IsValueType : !ps[0].ParameterType.IsInstanceOfType(arg))) return null;
            try
            {
                return m.Invoke(target, ps.Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                // As the engine does: the exception of a message is logged and the frame goes on.
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour b)
            {
                EngineLoop.Register(b);
                if (b.gameObject.activeInHierarchy) Activate(b);
            }
        }

        private static void Activate(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && !b.enabledCalled && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                b.enabledCalled = true;
                Call(b, "OnEnable");
            }
        }

        private static void Deactivate(MonoBehaviour b)
        {
            if (!b.enabledCalled) return;
            b.enabledCalled = false;
            b.StopAllCoroutines();
            Call(b, "OnDisable");
        }

        internal static void EnabledChanged(MonoBehaviour b, bool enabled)
        {
            if (enabled) Activate(b); else Deactivate(b);
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            foreach (var g in go.transform.SelfAndDescendants().ToList())
            {
                if (!g.activeSelf && g != go) continue;
                if (g != go && g.activeInHierarchy != active) continue;
                foreach (var c in g.components.OfType<MonoBehaviour>().ToList())
                    if (active) Activate(c); else Deactivate(c);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.Children().ToList()) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToList()) DestroyComponent(c);
                go.destroyed = true;
                go.transform.SetParent(null, false);
                SceneManager.RemoveRoot(go);
            }
            else if (obj is Transform t)
            {
                // Destroying a Transform here destroys its whole GameObject. Unity refuses to
                // destroy a Transform component and logs an error instead.
                DestroyNow(t.gameObject);
            }
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour b)
            {
                Deactivate(b);
                if (b.awoken) Call(b, "OnDestroy");
                b.CancelOnDestroy();
            }
            c.destroyed = true;
        }

        internal static IEnumerator Delayed(MonoBehaviour b, string methodName, float delay, float repeat)
        {
            var co = b.coroutines[b.coroutines.Count - 1];
            co.invokeName = methodName;
            if (delay > 0) yield return new WaitForSeconds(delay);
            else yield return null;
            do
            {
                Call(b, methodName);
                if (repeat < 0) yield break;
                yield return new WaitForSeconds(repeat);
            } while (true);
        }
    }

    /// <summary>Clones an object, or a GameObject with its whole hierarchy, as Instantiate does.</summary>
    internal static class Cloner
    {
        internal static Object Instantiate(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject sourceGo = original as GameObject ?? (original as Component)?.gameObject;
            if (sourceGo == null)
            {
                // The copy is made by MemberwiseClone, so it keeps the original's instance ID and
                // hash code and shares every reference it holds. Unity gives a clone a new
                // instance ID and copies its serialized data.
                var copy = original.CloneShallow();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var clone = CloneTree(sourceGo, map);
            clone.name = sourceGo.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Value is Component c) Remap(c, map);
            if (parent != null) clone.transform.SetParent(parent, worldSpace && position == null);
            if (position.HasValue) clone.transform.position = position.Value;
            if (rotation.HasValue) clone.transform.rotation = rotation.Value;
            foreach (var go in clone.transform.SelfAndDescendants().ToList())
                foreach (var c in go.components.ToList())
                    Lifecycle.Added(c);
            return map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Array.Empty<Type>());
            go.tag = source.tag;
            go.layer = source.layer;
            go.SetActiveSilently(source.activeSelf);
            map[source] = go;
            go.transform.CopyFrom(source.transform);
            map[source.transform] = go.transform;
            foreach (var c in source.components)
            {
                if (c is Transform) continue;
                // Component copies are made by MemberwiseClone too, so each keeps its source's
                // instance ID and hash code. Unity assigns a new ID to every cloned object.
                var copy = (Component)c.CloneShallow();
                copy.gameObject = go;
                if (copy is MonoBehaviour b)
                {
                    b.awoken = b.started = b.enabledCalled = false;
                    b.coroutines = new List<Coroutine>();
                }
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.Children().ToList())
            {
                var childClone = CloneTree(child.gameObject, map);
                childClone.transform.SetParent(go.transform, false);
            }
            return go;
        }

        private static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = f.GetValue(c);
                    if (value == null) continue;
                    var copy = Copy(value, map);
                    if (!ReferenceEquals(copy, value)) f.SetValue(c, copy);
                }
            }
        }

        private static object Copy(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out var mapped) ? mapped : o;
                case Events.UnityEventBase e:
                    return e.Copy();
                case Array a when !a.GetType().GetElementType().IsPrimitive:
                    var arr = (Array)a.Clone();
                    for (int i = 0; i < arr.Length; i++) arr.SetValue(Copy(arr.GetValue(i), map), i);
                    return arr;
                case IList list when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) newList.Add(item == null ? null : Copy(item, map));
                    return newList;
                default:
                    return value;
            }
        }
    }
}
