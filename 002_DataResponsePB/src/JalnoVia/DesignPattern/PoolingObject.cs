/*
 * Keeps reusable GameObjects per string key in two lists: one for objects handed out and one for
 * deactivated objects waiting for reuse. GetObject takes the last waiting object, moves it to the
 * handed-out list and activates it, or returns null when none is waiting; the prefab overload
 * falls back to Instantiate and keys by prefab name. ReturnObject moves an object back and
 * deactivates it. The generic overload keys by the component's runtime type name and the
 * GameObject overload by the object's name, so an object must be returned under the key it was
 * taken with. AddNewKey lazily creates both maps and the key's lists, and it runs first on every
 * path that indexes a key.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using UnityEngine;

namespace JalnoVia.DesignPattern{
    public class PoolingObject : Singleton<PoolingObject>
    {
        public PoolingObject()
        {
        }

        private ConcurrentDictionary<string, List<GameObject>> _usedObjects;
        private ConcurrentDictionary<string, List<GameObject>> _unusedObjects;
        private GameObject _obj;
        /// <summary>
        /// Returns the handed-out map itself, not a copy, and returns null until any key has been
        /// added.
        /// </summary>
        public ConcurrentDictionary<string, List<GameObject>> GetAllPooledObjects()
        {
            return _usedObjects;
        }
        /// <summary>
        /// Returns the live waiting map in the same way, or null before the first key is added.
        /// </summary>
        public ConcurrentDictionary<string, List<GameObject>> GetAllPooledObjectsDangCho()
        {
            return _unusedObjects;
        }
        public GameObject GetObject(string typeName)
        {
            AddNewKey(typeName);
            List<GameObject> unused = _unusedObjects[typeName];
            // Unity's == reports destroyed objects as null, so this drops objects destroyed while
            // they waited before one is picked.
            unused.RemoveAll(o => o == null);
            if (unused.Count == 0)
            {
                return null;
            }
            // Takes from the end, so a waiting list [a, b, c] hands out c and leaves [a, b].
            // Removing the last item also needs no shifting.
            _obj = unused[unused.Count - 1];
            unused.RemoveAt(unused.Count - 1);
            _usedObjects[typeName].Add(_obj);
            _obj.SetActive(true);
            return _obj;
        }
        public void ReturnObject<T>(T obj) where T:MonoBehaviour
        {
            // The key is the runtime class name of obj, so a component of class Bullet goes back
            // under "Bullet". That name must match the typeName used to take it.
            string key = obj.GetType().Name;
            AddNewKey(key);
            _usedObjects[key].Remove(obj.gameObject);
            // The Contains check stops a double return from listing the object twice, which would
            // let two GetObject calls hand out the same object.
            if (!_unusedObjects[key].Contains(obj.gameObject))
            {
                _unusedObjects[key].Add(obj.gameObject);
            }
            obj.gameObject.SetActive(false);
        }
        private void AddNewKey(string key)
        {
            _usedObjects ??= new ConcurrentDictionary<string, List<GameObject>>();
            _unusedObjects ??= new ConcurrentDictionary<string, List<GameObject>>();
            // TryAdd leaves an existing key's lists untouched, so calling AddNewKey repeatedly is
            // harmless.
            _usedObjects.TryAdd(key, new List<GameObject>());
            _unusedObjects.TryAdd(key, new List<GameObject>());
        }
    
        /// <summary>
        /// A typed view of the pool kept under key (EnemyManager's teleport effects). Objects join it
        /// only when returned, so prefab and parent are not used to make new ones.
        /// </summary>
        public ObjectPool<T> GetPool<T>(T prefab, Transform parent, string key) where T : Component
        {
            AddNewKey(key);
            return new ObjectPool<T>(this, key);
        }

        /// <summary>How many objects wait for reuse under key.</summary>
        public int CountUnused(string key)
        {
            AddNewKey(key);
            return _unusedObjects[key].Count;
        }

        /// <summary>A waiting copy of prefab (kept under its name), or a new one, placed under parent.</summary>
        public GameObject GetObject(GameObject prefab, Transform parent)
        {
            GameObject obj = GetObject(prefab.name);
            if (obj == null)
            {
                // Nothing was waiting, so a new copy is made under parent and goes straight into
                // the handed-out list.
                obj = Object.Instantiate(prefab, parent);
                // Unity names copies with a "(Clone)" suffix. Resetting the name keeps
                // ReturnObject(GameObject) filing the copy under the prefab's key.
                obj.name = prefab.name;
                _usedObjects[prefab.name].Add(obj);
            }
            else
            {
                // Passing false for worldPositionStays keeps the object's local position, rotation
                // and scale relative to the new parent instead of its world placement.
                obj.transform.SetParent(parent, false);
            }
            return obj;
        }

        /// <summary>Puts an object from GetObject(prefab, parent) back, under its name.</summary>
        public void ReturnObject(GameObject obj)
        {
            // The key comes from the current name, so renaming a pooled object moves it to a
            // different key on return.
            string key = obj.name;
            AddNewKey(key);
            _usedObjects[key].Remove(obj);
            if (!_unusedObjects[key].Contains(obj))
            {
                _unusedObjects[key].Add(obj);
            }
            obj.SetActive(false);
        }
}
}
