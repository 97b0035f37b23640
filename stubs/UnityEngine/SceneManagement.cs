// Stand-in for UnityEngine.SceneManagement. Scenes are not files here: LoadScene (single mode)
// destroys the loaded scene's objects, except those kept by DontDestroyOnLoad, makes the new scene
// active and raises sceneLoaded, on which the host builds the scene's objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal int handle;
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool isLoaded => handle != 0;
        public bool IsValid() => handle != 0;
        public GameObject[] GetRootGameObjects() => SceneManager.Roots(handle).ToArray();
    }

    public static class SceneManager
    {
        private static readonly Dictionary<int, List<GameObject>> RootsByScene = new Dictionary<int, List<GameObject>>();
        private const int DontDestroyHandle = -1;
        private static int _nextHandle = 1;
        private static Scene _active = new Scene { handle = _nextHandle++, name = "", buildIndex = 0 };

        /// <summary>Scene names by build index, as the build settings list them; set by the host.</summary>
        public static readonly List<string> BuildScenes = new List<string>();

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        /// <summary>
        /// This is always 1 here, even after an additive load, while Unity counts every loaded
        /// scene.
        /// </summary>
        public static int sceneCount => 1;

        public static Scene GetActiveScene() => _active;

        internal static IEnumerable<GameObject> Roots(int handle)
            => RootsByScene.TryGetValue(handle, out var l) ? l.ToList() : Enumerable.Empty<GameObject>();

        internal static IEnumerable<GameObject> AllRoots()
            => RootsByScene.Values.SelectMany(l => l).ToList().Where(g => !g.destroyed);

        internal static IEnumerable<GameObject> AllGameObjects()
            => AllRoots().SelectMany(r => r.transform.SelfAndDescendants()).ToList();

        internal static void AddRoot(GameObject go)
        {
            int h = go.scene.handle == 0 ? _active.handle : go.scene.handle;
            if (!RootsByScene.TryGetValue(h, out var l)) RootsByScene[h] = l = new List<GameObject>();
            if (!l.Contains(go)) l.Add(go);
        }

        internal static void RemoveRoot(GameObject go)
        {
            foreach (var l in RootsByScene.Values) l.Remove(go);
        }

        internal static void MoveToDontDestroy(GameObject root)
        {
            if (root.transform.parent != null) return;
            RemoveRoot(root);
            root.scene = new Scene { handle = DontDestroyHandle, name = "DontDestroyOnLoad" };
            foreach (var g in root.transform.SelfAndDescendants()) g.scene = root.scene;
            AddRoot(root);
        }

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);

        public static void LoadScene(int sceneBuildIndex) => LoadScene(NameOf(sceneBuildIndex), LoadSceneMode.Single);

        /// <summary>
        /// The load happens at once here, and a name missing from BuildScenes still loads, with
        /// buildIndex -1. Unity's LoadScene finishes on the next frame and logs an error instead of
        /// loading a scene that is not in the build settings.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            var old = _active;
            if (mode == LoadSceneMode.Single)
            {
                foreach (var go in Roots(old.handle)) Lifecycle.DestroyNow(go);
                RootsByScene.Remove(old.handle);
                sceneUnloaded?.Invoke(old);
            }
            int index = BuildScenes.IndexOf(sceneName);
            _active = new Scene { handle = _nextHandle++, name = sceneName, buildIndex = index };
            Time.levelLoadTime = Time.time;
            activeSceneChanged?.Invoke(old, _active);
            sceneLoaded?.Invoke(_active, mode);
        }

        /// <summary>Loads the scene on the next frame; the operation completes then.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(NameOf(sceneBuildIndex), LoadSceneMode.Single);

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            void OnFrame(float _)
            {
                if (!op.allowSceneActivation) return;
                EngineLoop.Frame -= OnFrame;
                LoadScene(sceneName, mode);
                op.Complete();
            }
            EngineLoop.Frame += OnFrame;
            return op;
        }

        private static string NameOf(int index) => index >= 0 && index < BuildScenes.Count ? BuildScenes[index] : index.ToString();
    }
}
