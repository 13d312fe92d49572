// A plain stand-in for Unity's engine, not Unity itself: only the members that the game's scripts
// and example/ call, so that they build and run on .NET. Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies the GameObject with its children and components under parent; the copy is awakened
        /// when it lands active in the scene.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = Copy(original, parent, "(Clone)");
            if (copy.inScene) Host.Awake(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, string suffix)
        {
            var copy = new GameObject(original.name + suffix, original.transform.GetType());
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            if (copy.transform is RectTransform rect) rect.sizeDelta = ((RectTransform)original.transform).sizeDelta;
            copy.activeSelf = original.activeSelf;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                copy.Attach(component.Clone());
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform, "");
            }
            return copy;
        }

        /// <summary>
        /// Runs OnDestroy on the object's awakened behaviours and takes it out of the scene.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!(obj is GameObject go)) return;
            foreach (MonoBehaviour behaviour in Host.Behaviours(go.transform).Where(b => b.awoken))
            {
                behaviour.Call("OnDestroy");
            }
            go.transform.siblings.Remove(go.transform);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// A new object stands at the scene's root; with typeof(RectTransform) it is a UI object.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            SceneManager.roots.Add(transform);
        }

        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool inScene => SceneManager.roots.Contains(transform.root);

        /// <summary>
        /// Finds an active scene object by name.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Host.Everything().Select(t => t.gameObject).FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        /// <summary>
        /// Behaviours that were never awakened get Awake once the object is active in the scene.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value && inScene) Host.Awake(this);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// The first T on this object or below it, depth first, among active objects only.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            if (found != null && gameObject.activeInHierarchy) return found;
            foreach (Transform child in transform.children)
            {
                found = child.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        internal Component Clone()
        {
            var copy = (Component)MemberwiseClone();
            if (copy is MonoBehaviour behaviour) behaviour.Reset();
            return copy;
        }

        /// <summary>
        /// What the renderer prints for this component; empty where it shows nothing.
        /// </summary>
        internal virtual string Show()
        {
            return "";
        }
    }

    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>
        /// Setting it moves this object from its old place (its parent's children, or the scene's
        /// roots) to the new one.
        /// </summary>
        public Transform parent
        {
            get { return _parent; }
            set
            {
                siblings.Remove(this);
                _parent = value;
                siblings.Add(this);
            }
        }

        internal List<Transform> siblings => _parent == null ? SceneManager.roots : _parent.children;
        internal Transform root => _parent == null ? this : _parent.root;
        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Finds a child by name, or by a path of names such as "A/B", inactive ones too.
        /// </summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found?.children.Find(child => child.gameObject.name == part);
            }
            return found;
        }

        internal override string Show()
        {
            string shown = "";
            if (localPosition.x != 0 || localPosition.y != 0 || localPosition.z != 0) shown += " position=" + localPosition;
            if (localScale.x != 1 || localScale.y != 1 || localScale.z != 1) shown += " scale=" + localScale;
            return shown;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class ScriptableObject : Object
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        List<(IEnumerator body, float wait)> routines = new List<(IEnumerator, float)>();

        /// <summary>
        /// Runs the routine to its first yield now, then on from there each frame; a WaitForSeconds
        /// holds it for that much scaled time.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((routine, (routine.Current as WaitForSeconds)?.seconds ?? 0));
        }

        /// <summary>
        /// Moves the routines on by one frame; they stop while the object is inactive.
        /// </summary>
        internal void StepRoutines()
        {
            var waiting = routines;
            routines = new List<(IEnumerator, float)>();
            if (!gameObject.activeInHierarchy) return;
            foreach (var routine in waiting)
            {
                float left = routine.wait - Time.deltaTime;
                if (left > 0) routines.Add((routine.body, left));
                else StartCoroutine(routine.body);
            }
        }

        internal void Reset()
        {
            awoken = started = false;
            routines = new List<(IEnumerator, float)>();
        }

        /// <summary>
        /// Calls the script's own Awake, Start, Update or OnDestroy, if it has one.
        /// </summary>
        internal void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
