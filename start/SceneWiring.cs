using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace GameStart
{
    /// <summary>
    /// Does what the editor's scene file does: every serialized field of the scene's objects points at
    /// an object of the scene. A field of one of the game's behaviours points at the scene's one object
    /// of that type (made on first need; a manager wakes with the scene, a panel or view starts hidden), an engine component or GameObject field at a child object of
    /// its own (each made with a RectTransform, as the UI objects are), an asset (ScriptableObject) field at a new asset, a list at an empty list, a string at "", a serializable class at a new instance.
    /// </summary>
    public class SceneWiring
    {
        private readonly Dictionary<Type, MonoBehaviour> _objects = new Dictionary<Type, MonoBehaviour>();
        private readonly Queue<Component> _toWire = new Queue<Component>();
        private readonly Assembly _game = typeof(GameManager).Assembly;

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
                    object value = Make(f.FieldType, f.Name, owner.transform);
                    if (value != null) f.SetValue(owner, value);
                }
        }

        private object Make(Type type, string name, Transform parent)
        {
            if (type == typeof(string)) return "";
            if (type == typeof(GameObject)) return Child(name, parent);
            if (typeof(Transform).IsAssignableFrom(type))
                return type == typeof(RectTransform) ? Child(name, parent).AddComponent<RectTransform>() : Child(name, parent).transform;
            if (typeof(MonoBehaviour).IsAssignableFrom(type) && type.Assembly == _game) return Get(type, IsManager(type));
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract) return null;
                return Child(name, parent).AddComponent(type);
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract) return ScriptableObject.CreateInstance(type);
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (type.IsClass && !type.IsAbstract && type.GetCustomAttribute<SerializableAttribute>() != null
                && !typeof(UnityEngine.Object).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type)
                && type.GetConstructor(Type.EmptyTypes) != null)
                return Activator.CreateInstance(type);
            return null;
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
