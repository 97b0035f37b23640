using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;

namespace GameStart
{
    /// <summary>
    /// Does what the editor's scene file does: every serialized field of the scene's objects points at
    /// an object of the scene. A field of one of the game's behaviours points at the scene's one object
    /// of that type (made on first need; a manager wakes with the scene, a panel or view starts hidden), an engine component or GameObject field at a child object of
    /// its own (each made with a RectTransform, as the UI objects are; a button with its Image), an asset (ScriptableObject) field at the project's one asset of its type,
    /// a list or array at one holding the entries the game's code reads from it by a fixed index (each
    /// made as a field of its type; a behaviour of the game on a child of its own), a string at "", a serializable class at a new instance.
    /// </summary>
    public class SceneWiring
    {
        private readonly Dictionary<Type, MonoBehaviour> _objects = new Dictionary<Type, MonoBehaviour>();
        private readonly Queue<Component> _toWire = new Queue<Component>();
        private readonly Assembly _game = typeof(GameManager).Assembly;

        /// <summary>The project's assets, one of each type, which every scene of a run refers to; a new run starts with none.</summary>
        public static readonly Dictionary<Type, ScriptableObject> Assets = new Dictionary<Type, ScriptableObject>();

        private readonly List<GameObject> _roots = new List<GameObject>();
        private readonly List<GameObject> _asleep = new List<GameObject>();

        public readonly GameObject Root;

        public SceneWiring(string name)
        {
            Root = NewRoot(name);
        }

        /// <summary>Another root object of the scene, asleep until Open.</summary>
        public GameObject NewRoot(string name)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            _roots.Add(go);
            return go;
        }

        /// <summary>
        /// A prefab: an object of its own with a T, kept asleep under a holder that never wakes, for
        /// the game to Instantiate.
        /// </summary>
        public GameObject Prefab<T>(string name) where T : MonoBehaviour => Prefab(typeof(T), name);

        /// <summary>A prefab with a component of the given type (none for a plain GameObject).</summary>
        public GameObject Prefab(Type type, string name)
        {
            if (_prefabs == null)
            {
                _prefabs = new GameObject("Prefabs");
                _prefabs.SetActive(false);
            }
            var go = new GameObject(name);
            go.AddComponent<RectTransform>();
            go.transform.SetParent(_prefabs.transform, false);
            if (type != typeof(GameObject)) _toWire.Enqueue(go.AddComponent(type));
            return go;
        }

        private GameObject _prefabs;

        /// <summary>Adds a T to the given object, wired at the next Open like the scene's own.</summary>
        public T Add<T>(GameObject host) where T : Component
        {
            var component = host.AddComponent<T>();
            _toWire.Enqueue(component);
            return component;
        }

        /// <summary>Puts the scene's object of type T on the given object.</summary>
        public T Put<T>(GameObject host) where T : MonoBehaviour
        {
            var behaviour = host.AddComponent<T>();
            _objects[typeof(T)] = behaviour;
            _toWire.Enqueue(behaviour);
            return behaviour;
        }

        /// <summary>The scene's object of type T, made under the root when it has none.</summary>
        public T Get<T>() where T : MonoBehaviour => (T)Get(typeof(T), true);

        private MonoBehaviour Get(Type type, bool wake)
        {
            foreach (var pair in _objects)
                if (type.IsAssignableFrom(pair.Key)) return pair.Value;
            if (type.IsAbstract) return null;
            var go = new GameObject(type.Name);
            go.AddComponent<RectTransform>();
            go.SetActive(false);
            // As in the editor's scenes, the managers (reached through their Instance) wake with the
            // scene, and the panels and views they refer to start hidden until the game shows them.
            if (wake) _asleep.Add(go);
            go.transform.SetParent(Root.transform, false);
            var behaviour = (MonoBehaviour)go.AddComponent(type);
            _objects[type] = behaviour;
            _toWire.Enqueue(behaviour);
            return behaviour;
        }

        private static bool IsManager(Type type)
        {
            var flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
            for (var t = type; t != null; t = t.BaseType)
            {
                var p = t.GetProperty("Instance", flags);
                var f = t.GetField("Instance", flags) ?? t.GetField("instance", flags);
                if ((p != null && p.PropertyType.IsAssignableFrom(type)) || (f != null && f.FieldType.IsAssignableFrom(type))) return true;
            }
            return false;
        }

        /// <summary>The scene's object of type T, made hidden: it stays inactive until the game shows it.</summary>
        public T GetHidden<T>() where T : MonoBehaviour
        {
            var behaviour = Get<T>();
            _asleep.Remove(behaviour.gameObject);
            return behaviour;
        }

        /// <summary>Wires every object made so far (and those their fields need), then wakes the scene.</summary>
        public GameObject Open()
        {
            while (_toWire.Count > 0) Wire(_toWire.Dequeue());
            foreach (var root in _roots) root.SetActive(true);
            foreach (var go in _asleep) go.SetActive(true);
            _asleep.Clear();
            return Root;
        }

        private void Wire(Component owner)
        {
            for (var t = owner.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
                    if (f.GetValue(owner) != null) continue;
                    object value = Make(f.FieldType, f.Name, owner.transform, IndexRead(f) + 1);
                    if (value != null) f.SetValue(owner, value);
                }
        }

        private object Make(Type type, string name, Transform parent, int entries = 0)
        {
            if (type == typeof(string)) return "";
            if (type == typeof(GameObject)) return Child(name, parent);
            if (typeof(Transform).IsAssignableFrom(type))
                return type == typeof(RectTransform) ? Child(name, parent).AddComponent<RectTransform>() : Child(name, parent).transform;
            if (typeof(MonoBehaviour).IsAssignableFrom(type) && type.Assembly == _game) return Get(type, IsManager(type));
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract) return null;
                var host = Child(name, parent);
                // A button is made as Unity's UI makes one: with an Image, its target graphic.
                if (type == typeof(UnityEngine.UI.Button)) host.AddComponent<UnityEngine.UI.Button>().targetGraphic = host.AddComponent<UnityEngine.UI.Image>();
                return host.GetComponent(type) ?? host.AddComponent(type);
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
            {
                if (!Assets.TryGetValue(type, out var asset)) Assets[type] = asset = ScriptableObject.CreateInstance(type);
                return asset;
            }
            if (type.IsArray)
            {
                var array = Array.CreateInstance(type.GetElementType(), entries);
                for (int i = 0; i < entries; i++) array.SetValue(Entry(type.GetElementType(), name + i, parent), i);
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                for (int i = 0; i < entries; i++) list.Add(Entry(type.GetGenericArguments()[0], name + i, parent));
                return list;
            }
            if (type.IsClass && !type.IsAbstract && type.GetCustomAttribute<SerializableAttribute>() != null
                && !typeof(UnityEngine.Object).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type)
                && type.GetConstructor(Type.EmptyTypes) != null)
                return Activator.CreateInstance(type);
            return null;
        }

        /// <summary>An entry of a list: a behaviour of the game on a child of its own, else as a field of its type.</summary>
        private object Entry(Type type, string name, Transform parent)
        {
            if (typeof(MonoBehaviour).IsAssignableFrom(type) && type.Assembly == _game && !type.IsAbstract)
                return Add(Child(name, parent), type);
            return Make(type, name, parent) ?? (type.IsValueType ? Activator.CreateInstance(type) : null);
        }

        /// <summary>Adds a component of the given type to the object, wired at the next Open.</summary>
        public Component Add(GameObject host, Type type)
        {
            var component = host.AddComponent(type);
            _toWire.Enqueue(component);
            return component;
        }

        /// <summary>
        /// The highest index at which the game's code reads an entry of the field (the field, a fixed
        /// index, then the entry: ldfld, ldc.i4, ldelem or get_Item), -1 when it reads none: a list
        /// in a scene or prefab file holds the entries its code reads.
        /// </summary>
        private static int IndexRead(FieldInfo field)
        {
            if (_indexRead == null)
            {
                _indexRead = new Dictionary<int, int>();
                var codes = new Dictionary<short, OpCode>();
                foreach (var f in typeof(OpCodes).GetFields(BindingFlags.Public | BindingFlags.Static)) codes[((OpCode)f.GetValue(null)).Value] = (OpCode)f.GetValue(null);
                var all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                foreach (var t in typeof(GameManager).Assembly.GetTypes())
                    foreach (var method in t.GetMethods(all).Cast<MethodBase>().Concat(t.GetConstructors(all)))
                        ScanIndexes(method, codes);
            }
            return field.Module == typeof(GameManager).Module && _indexRead.TryGetValue(field.MetadataToken, out int index) ? index : -1;
        }

        private static Dictionary<int, int> _indexRead;

        private static void ScanIndexes(MethodBase method, Dictionary<short, OpCode> codes)
        {
            byte[] il;
            try { il = method.GetMethodBody()?.GetILAsByteArray(); } catch (Exception) { return; }
            if (il == null) return;
            int fieldToken = 0, index = -1, step = 0;
            for (int at = 0; at < il.Length;)
            {
                short value = il[at] == 0xFE ? (short)(0xFE00 | il[at + 1]) : il[at];
                if (!codes.TryGetValue(value, out var code)) return;
                int operandAt = at + code.Size;
                int size = code.OperandType switch
                {
                    OperandType.InlineNone => 0,
                    OperandType.ShortInlineBrTarget or OperandType.ShortInlineI or OperandType.ShortInlineVar => 1,
                    OperandType.InlineVar => 2,
                    OperandType.InlineI8 or OperandType.InlineR => 8,
                    OperandType.InlineSwitch => 4 + 4 * BitConverter.ToInt32(il, operandAt),
                    _ => 4,
                };
                // The three steps: the field is loaded, then a fixed index, then the entry is read.
                if (code == OpCodes.Ldfld) { fieldToken = BitConverter.ToInt32(il, operandAt); step = 1; }
                else if (step == 1 && code.Name.StartsWith("ldc.i4"))
                {
                    index = code.OperandType == OperandType.InlineNone ? (code == OpCodes.Ldc_I4_M1 ? -1 : code.Value - OpCodes.Ldc_I4_0.Value)
                        : size == 1 ? (sbyte)il[operandAt] : BitConverter.ToInt32(il, operandAt);
                    step = 2;
                }
                else if (step == 2 && (code.Name.StartsWith("ldelem") || ((code == OpCodes.Callvirt || code == OpCodes.Call)
                    && Resolve(() => method.Module.ResolveMethod(BitConverter.ToInt32(il, operandAt), GenericArguments(method.DeclaringType), GenericArguments(method)))?.Name == "get_Item")))
                {
                    var field = Resolve(() => method.Module.ResolveField(fieldToken, GenericArguments(method.DeclaringType), GenericArguments(method)));
                    if (field != null && (!_indexRead.TryGetValue(field.MetadataToken, out int read) || read < index)) _indexRead[field.MetadataToken] = index;
                    step = 0;
                }
                else step = 0;
                at = operandAt + size;
            }
        }

        private static Type[] GenericArguments(MemberInfo member) => member is Type t ? (t.IsGenericType ? t.GetGenericArguments() : null) : member is MethodInfo m && m.IsGenericMethod ? m.GetGenericArguments() : null;

        private static T Resolve<T>(Func<T> resolve) where T : class
        {
            try { return resolve(); } catch (Exception) { return null; }
        }

        /// <summary>A new child object of parent, with a RectTransform as the UI objects have.</summary>
        public static GameObject Child(string name, Transform parent)
        {
            var go = new GameObject(name);
            go.AddComponent<RectTransform>();
            go.transform.SetParent(parent, false);
            return go;
        }
    }
}
