// Stand-in for UnityEngine.SceneManagement: scenes are not files here. The host names each scene's
// roots in code with SceneManager.Define (a stand-in call, not Unity API); loads take effect on the
// next frame, as Unity's do. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public class SceneManager
    {
        internal static readonly Scene DontDestroyScene = new Scene { name = "DontDestroyOnLoad" };
        private static readonly Dictionary<string, Action> definitions = new Dictionary<string, Action>();
        private static readonly List<Scene> loaded = new List<Scene>();
        private static readonly List<Action> pending = new List<Action>();
        private static Scene active = new Scene { name = "" };
        private static Scene? loading;

        internal static Scene CreationScene => loading ?? active;

        /// <summary>Stand-in call: names the roots a scene holds (the engine's scene file).</summary>
        public static void Define(string sceneName, Action createRoots)
        {
            definitions[sceneName] = createRoots;
        }

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            pending.Add(() => Load(sceneName, mode));
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            pending.Add(() =>
            {
                Load(sceneName, mode);
                op.done = true;
            });
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            pending.Add(() =>
            {
                // Unloads even the last scene still loaded. Unity refuses to unload the last
                // loaded scene and returns null.
                Unload(s => s.name == sceneName);
                loaded.RemoveAll(s => s.name == sceneName);
                if (active.name == sceneName && loaded.Count > 0) active = loaded[0];
                op.done = true;
            });
            return op;
        }

        internal static void ProcessPending()
        {
            var actions = pending.ToArray();
            pending.Clear();
            foreach (var action in actions) action();
        }

        private static void Unload(Func<Scene, bool> which)
        {
            foreach (var root in Engine.Roots)
            {
                if (which(root.sceneRef)) Engine.Destroy(root, true);
            }
        }

        private static void Load(string sceneName, LoadSceneMode mode)
        {
            if (!definitions.TryGetValue(sceneName, out var createRoots))
            {
                Debug.LogError($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            var scene = new Scene { name = sceneName };
            if (mode == LoadSceneMode.Single)
            {
                Unload(s => s.name != DontDestroyScene.name);
                loaded.Clear();
                active = scene;
            }
            loaded.Add(scene);
            loading = scene;
            try
            {
                createRoots();
            }
            finally
            {
                loading = null;
            }
        }
    }
}
