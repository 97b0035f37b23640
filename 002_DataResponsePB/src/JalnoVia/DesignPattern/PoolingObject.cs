using System.Collections.Concurrent;
using System.Collections.Generic;
using UnityEngine;

namespace JalnoVia.DesignPattern{
    public class PoolingObject : Singleton<PoolingObject>
    {
        public PoolingObject()
        {
        }

        /// <summary>
        /// Keyed by type name; holds objects currently handed out.
        /// </summary>
        private ConcurrentDictionary<string, List<GameObject>> _usedObjects;
        /// <summary>
        /// Keyed by type name; holds objects waiting to be reused.
        /// </summary>
        private ConcurrentDictionary<string, List<GameObject>> _unusedObjects;
        private GameObject _obj;
        public ConcurrentDictionary<string, List<GameObject>> GetAllPooledObjects()
        {
            return default;
        }
        public ConcurrentDictionary<string, List<GameObject>> GetAllPooledObjectsDangCho()
        {
            return default;
        }
        /// <summary>
        /// The lookup key is the same type-name string used by both pool maps.
        /// </summary>
        public GameObject GetObject(string typeName)
        {
            return default;
        }
        /// <summary>
        /// Constrained to MonoBehaviour, so any returned component is attached to a GameObject.
        /// </summary>
        public void ReturnObject<T>(T obj) where T:MonoBehaviour
        {
        }
        private void AddNewKey(string key)
        {
        }
    }
}
