// A plain stand-in for Unity's engine, not Unity itself: scene loading, the frame loop and a plain
// text renderer. The host program (example/) registers the scene and its assets and calls Frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DG.Tweening;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static bool mouseReleased;

        /// <summary>
        /// Registers what builds the scene at that build index, as Unity's scene file would hold it.
        /// </summary>
        public static void AddScene(int buildIndex, Action build)
        {
            builders[buildIndex] = build;
        }

        public static void AddResource(string path, Object asset)
        {
            Resources.assets[path] = asset;
        }

        /// <summary>
        /// Takes the object out of the scene, as a prefab stands among the assets.
        /// </summary>
        public static GameObject Prefab(GameObject go)
        {
            go.transform.siblings.Remove(go.transform);
            return go;
        }

        public static void ReleaseMouse()
        {
            mouseReleased = true;
        }

        /// <summary>
        /// The scene object at a path such as "Canvas/MainPanel", shown or not; null if none.
        /// </summary>
        public static GameObject At(string path)
        {
            string[] names = path.Split('/', 2);
            Transform root = SceneManager.roots.Find(t => t.gameObject.name == names[0]);
            return (names.Length == 1 ? root : root?.Find(names[1]))?.gameObject;
        }

        /// <summary>
        /// One frame of 1/60 s times Time.timeScale: a pending scene load, then Start where due,
        /// Update, coroutines and tweens.
        /// </summary>
        public static void Frame()
        {
            if (SceneManager.pending >= 0) Load();
            Time.deltaTime = Time.timeScale / 60;
            Time.time += Time.deltaTime;
            Input.mouseUp = mouseReleased;
            mouseReleased = false;
            List<MonoBehaviour> behaviours = Behaviours(null);
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.awoken && !b.started))
            {
                if (!behaviour.gameObject.activeInHierarchy) continue;
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started))
            {
                if (behaviour.gameObject.activeInHierarchy) behaviour.Call("Update");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.StepRoutines();
            }
            ShortcutExtensions.Step(Time.deltaTime);
        }

        /// <summary>
        /// Unloads the scene (OnDestroy for its awakened behaviours), builds the pending one and
        /// awakens what is active in it.
        /// </summary>
        static void Load()
        {
            SceneManager.active = SceneManager.pending;
            SceneManager.pending = -1;
            foreach (Transform root in SceneManager.roots.ToList())
            {
                Object.Destroy(root.gameObject);
            }
            builders[SceneManager.active]();
            foreach (Transform root in SceneManager.roots.ToList())
            {
                Awake(root.gameObject);
            }
        }

        internal static void Awake(GameObject go)
        {
            foreach (MonoBehaviour behaviour in Behaviours(go.transform).Where(b => !b.awoken))
            {
                if (!behaviour.gameObject.activeInHierarchy) continue;
                behaviour.awoken = true;
                behaviour.Call("Awake");
            }
        }

        /// <summary>
        /// The behaviours at and below a transform, or in the whole scene for null, as a list taken now.
        /// </summary>
        internal static List<MonoBehaviour> Behaviours(Transform from)
        {
            IEnumerable<Transform> all = from == null ? Everything() : Below(from);
            return all.SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static IEnumerable<Transform> Everything()
        {
            return SceneManager.roots.ToList().SelectMany(Below);
        }

        static IEnumerable<Transform> Below(Transform transform)
        {
            return new[] { transform }.Concat(transform.children.ToList().SelectMany(Below));
        }

        /// <summary>
        /// Prints the shown scene objects, indented under their parents, with what each shows.
        /// </summary>
        public static string Render()
        {
            var screen = new StringBuilder();
            foreach (Transform root in SceneManager.roots)
            {
                Render(root, "", screen);
            }
            return screen.ToString();
        }

        static void Render(Transform transform, string indent, StringBuilder screen)
        {
            if (!transform.gameObject.activeSelf) return;
            screen.Append(indent).Append(transform.gameObject.name);
            foreach (Component component in transform.gameObject.components)
            {
                screen.Append(component.Show());
            }
            screen.AppendLine();
            foreach (Transform child in transform.children)
            {
                Render(child, indent + "  ", screen);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static int active, pending = -1;

        /// <summary>
        /// The scene is unloaded and built again at the start of the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = active };
        }
    }
}
