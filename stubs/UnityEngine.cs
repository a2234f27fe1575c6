// Stand-in for the Unity engine (UnityEngine): a plain engine that runs the game's scripts as Unity does
// (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, Invoke, SendMessage, Instantiate, Destroy, scenes)
// with no rendering, physics or audio. The host (a test or the example) drives it through `Engine`.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // The engine's part, called by the host only: frames, keys, scene building, reset.
    public static class Engine
    {
        public static float FrameTime = 0.02f;
        public static string[] Scenes = new string[0];
        public static readonly List<Exception> Errors = new List<Exception>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static int loading;
        internal static bool inFrame;
        internal static string pendingScene;
        internal static Scene activeScene = new Scene(null, -1);
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<int> mouseButtons = new HashSet<int>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static float fixedTime;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float time;
        }

        // A clean engine: no objects, time at zero, PlayerPrefs read again from their file.
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            invocations.Clear();
            Errors.Clear();
            keys.Clear();
            mouseButtons.Clear();
            SceneManager.sceneLoaded = null;
            pendingScene = null;
            activeScene = new Scene(null, -1);
            loading = 0;
            inFrame = false;
            fixedTime = 0;
            Time.Reset();
            Random.InitState(Environment.TickCount);
            PlayerPrefs.Load();
            Application.openedURLs.Clear();
            Social.Reset();
            FMODUnity.RuntimeManager.Reset();
            Advertisements.Advertisement.shows = 0;
            Analytics.Analytics.events.Clear();
            GooglePlayGames.PlayGamesPlatform.Reset();
            SocialPlatforms.GameCenter.GameCenterPlatform.shownLeaderboard = null;
            VoxelBusters.NativePlugins.NPBinding.Sharing.lastSheet = null;
        }

        // Builds objects as a scene file holds them: Awake and OnEnable come once all of them are built.
        public static void Build(Action build)
        {
            loading++;
            try { build(); }
            finally { loading--; }
            foreach (GameObject go in Roots()) go.Refresh();
        }

        public static void Press(KeyCode key) { keys.Add(key); }

        public static void Click(int button = 0) { mouseButtons.Add(button); }

        // Sends a message to every component of every live object, as the engine does with OnApplicationPause.
        public static void Broadcast(string method, object value)
        {
            foreach (Component c in LiveComponents()) Call(c, method, value, true);
        }

        // Runs frames: Start, FixedUpdate in fixed steps of scaled time, Update, Invoke, LateUpdate.
        public static void Frame(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                inFrame = true;
                Time.Advance(FrameTime);
                foreach (Component c in LiveComponents()) EnsureStarted(c);
                fixedTime += Time.deltaTime;
                while (Time.timeScale > 0 && fixedTime >= Time.fixedDeltaTime - 1e-6f)
                {
                    fixedTime -= Time.fixedDeltaTime;
                    Time.inFixedStep = true;
                    CallAll("FixedUpdate");
                    Time.inFixedStep = false;
                }
                CallAll("Update");
                RunInvocations();
                CallAll("LateUpdate");
                keys.Clear();
                mouseButtons.Clear();
                inFrame = false;
                if (pendingScene != null)
                {
                    string scene = pendingScene;
                    pendingScene = null;
                    LoadScene(scene);
                }
            }
        }

        public static void Seconds(float seconds) { Frame((int)Math.Ceiling(seconds / FrameTime - 1e-4)); }

        // What the engine does at quit: PlayerPrefs are written.
        public static void Quit() { PlayerPrefs.Save(); }

        internal static IEnumerable<GameObject> Roots()
        {
            return objects.Where(o => o.transform.parent == null).ToArray();
        }

        internal static void LoadScene(string name)
        {
            if (inFrame)
            {
                pendingScene = name;
                return;
            }
            foreach (GameObject go in Roots()) if (!go.persistent) Object.DestroyImmediate(go);
            activeScene = new Scene(name, Array.IndexOf(Scenes, name));
            Build(() => SceneManager.sceneLoaded?.Invoke(activeScene, LoadSceneMode.Single));
        }

        static Component[] LiveComponents()
        {
            return objects.Where(o => o.live).SelectMany(o => o.components).ToArray();
        }

        static void CallAll(string method)
        {
            foreach (Component c in LiveComponents())
            {
                if (c.gameObject == null || !c.gameObject.live || !c.IsEnabled) continue;
                EnsureStarted(c);
                Call(c, method);
            }
        }

        static void EnsureStarted(Component c)
        {
            if (c.started || !c.IsEnabled || c.gameObject == null || !c.gameObject.live) return;
            c.started = true;
            Call(c, "Start");
        }

        internal static void AddInvocation(MonoBehaviour target, string method, float delay)
        {
            invocations.Add(new Invocation { target = target, method = method, time = Time.time + delay });
        }

        internal static void CancelInvocations(MonoBehaviour target, string method)
        {
            invocations.RemoveAll(i => i.target == (object)target && (method == null || i.method == method));
        }

        static void RunInvocations()
        {
            while (true)
            {
                Invocation due = invocations.Where(i => i.time <= Time.time + 1e-5f).OrderBy(i => i.time).FirstOrDefault();
                if (due == null) return;
                invocations.Remove(due);
                if (due.target) Call(due.target, due.method);
            }
        }

        // Calls the named method of the most derived class that declares it, as the engine's messages do.
        internal static bool Call(Component c, string name, object value = null, bool withValue = false)
        {
            MethodInfo method = Find(c.GetType(), name);
            if (method == null) return false;
            object[] args = method.GetParameters().Length == 0 ? null : new[] { withValue ? value : null };
            try
            {
                method.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        static MethodInfo Find(Type type, string name)
        {
            MethodInfo found;
            if (methods.TryGetValue((type, name), out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            }
            methods[(type, name)] = found;
            return found;
        }
    }

    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Only the name, unlike Unity, which adds the type in parentheses.
        /// </summary>
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        // Copies the object with its children and components; references into the original point into the copy.
        public static Object Instantiate(Object original)
        {
            // Anything other than a GameObject or Component fails this cast, unlike Unity, which
            // can clone any Object.
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            Engine.loading++;
            GameObject copy = CloneHierarchy(source, map);
            Engine.loading--;
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map.ToArray())
            {
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            }
            copy.transform.localPosition = source.transform.position;
            copy.transform.localRotation = source.transform.rotation;
            copy.Refresh();
            return (Object)map[original];
        }

        static GameObject CloneHierarchy(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name, source.transform.GetType());
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.tag = source.tag;
            copy.activeSelf = source.activeSelf;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component clone = copy.Attach(c.GetType());
                if (c is Behaviour) ((Behaviour)clone).enabledValue = ((Behaviour)c).enabledValue;
                map[c] = clone;
            }
            foreach (Transform child in source.transform)
            {
                CloneHierarchy(child.gameObject, map).transform.SetParentLocal(copy.transform);
            }
            return copy;
        }

        // The fields the engine serializes: public ones and those marked [SerializeField].
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Readonly fields and public fields marked [NonSerialized] are copied too,
                    // unlike Unity, which serializes neither.
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField))) f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType) return value;
            object mapped;
            if (map.TryGetValue(value, out mapped)) return mapped;
            if (value is Object) return value;
            if (value is Array)
            {
                Array source = (Array)value;
                Array array = Array.CreateInstance(value.GetType().GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++) array.SetValue(CopyValue(source.GetValue(i), map), i);
                return array;
            }
            if (value is IList)
            {
                IList list = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value) list.Add(CopyValue(item, map));
                return list;
            }
            // The copy shares an instance of a class not marked [Serializable], unlike Unity,
            // which does not serialize such a field and leaves the clone's field as the new
            // object's initializer set it.
            if (!value.GetType().IsDefined(typeof(SerializableAttribute), false)) return value;
            object copy = Activator.CreateInstance(value.GetType(), true);
            CopyFields(value, copy, map);
            return copy;
        }

        public static void Destroy(Object o)
        {
            // Destroys at once, unlike Unity, which defers destruction to the end of the current
            // frame.
            DestroyImmediate(o);
        }

        public static void DestroyImmediate(Object o)
        {
            if (!o) return;
            GameObject go = o as GameObject;
            if (go == null)
            {
                // A Transform is removed like any other component, unlike Unity, which refuses to
                // destroy a Transform and logs an error.
                Component c = (Component)o;
                if (c.onState) Engine.Call(c, "OnDisable");
                Engine.Call(c, "OnDestroy");
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            if (go.live)
            {
                go.activeSelf = false;
                go.Refresh();
            }
            foreach (Transform child in go.transform.Children()) DestroyImmediate(child.gameObject);
            foreach (Component c in go.components) Engine.Call(c, "OnDestroy");
            foreach (Component c in go.components) c.destroyed = true;
            go.transform.SetParentLocal(null);
            Engine.objects.Remove(go);
            go.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object o)
        {
            // A child is walked up to its root, and the root is kept. Unity keeps only a root
            // GameObject or a component on one, and warns otherwise.
            GameObject go = o as GameObject ?? ((Component)o).gameObject;
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            go.persistent = true;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool live;
        internal bool persistent;
        string objectName;
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; }
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name, params Type[] components)
        {
            objectName = name;
            activeSelf = true;
            Type transformType = components.FirstOrDefault(t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(Transform);
            transform = (Transform)Attach(transformType);
            Engine.objects.Add(this);
            foreach (Type t in components) if (t != transformType) AddComponent(t);
            Refresh();
        }

        public override string name { get { return objectName; } set { objectName = value; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal Component Attach(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = Attach(type);
            if (live) Activate(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c));
        }

        public bool CompareTag(string other) { return tag == other; }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            Refresh();
        }

        // Sends the message to every component of the object, as physics messages are sent.
        public void SendMessage(string method, object value = null)
        {
            if (!activeInHierarchy) return;
            // A component with no such method is skipped silently, unlike Unity, whose default
            // options log an error when there is no receiver.
            foreach (Component c in components.ToArray()) Engine.Call(c, method, value, true);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only, unlike Unity, which also accepts a '/' path through the
            // hierarchy.
            return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        }

        // Brings the object and its children to their state: Awake and OnEnable when they come alive, OnDisable when they go.
        internal void Refresh()
        {
            bool active = activeInHierarchy;
            if (active && !live && Engine.loading == 0)
            {
                live = true;
                foreach (Component c in components.ToArray())
                {
                    if (!live || destroyed) break;
                    if (!c.destroyed) Activate(c);
                }
            }
            else if (!active && live)
            {
                live = false;
                foreach (Component c in components.ToArray())
                {
                    if (c.onState && !c.destroyed)
                    {
                        c.onState = false;
                        Engine.Call(c, "OnDisable");
                    }
                }
            }
            foreach (Transform child in transform.Children()) child.gameObject.Refresh();
        }

        void Activate(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Engine.Call(c, "Awake");
            }
            if (live && c.IsEnabled && !c.onState && !c.destroyed)
            {
                c.onState = true;
                Engine.Call(c, "OnEnable");
            }
        }
    }

    public class Component : Object
    {
        internal bool awoken, started, onState;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal virtual bool IsEnabled { get { return true; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public bool CompareTag(string other) { return gameObject.CompareTag(other); }

        public void SendMessage(string method, object value = null) { gameObject.SendMessage(method, value); }
    }

    public class Behaviour : Component
    {
        internal bool enabledValue = true;
        internal override bool IsEnabled { get { return enabledValue; } }

        public bool isActiveAndEnabled { get { return enabledValue && gameObject.activeInHierarchy; } }

        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value) return;
                enabledValue = value;
                if (!gameObject.live || !awoken) return;
                onState = value;
                Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string method, float delay) { Engine.AddInvocation(this, method, delay); }

        public void CancelInvoke() { Engine.CancelInvocations(this, null); }

        public void CancelInvoke(string method) { Engine.CancelInvocations(this, method); }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position, s = lossyScale;
                Quaternion r = rotation;
                SetParentLocal(value);
                position = p;
                rotation = r;
                Vector3 ps = value == null ? Vector3.one : value.lossyScale;
                localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
                gameObject.Refresh();
            }
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            if (worldPositionStays)
            {
                parent = newParent;
                return;
            }
            SetParentLocal(newParent);
            gameObject.Refresh();
        }

        internal void SetParentLocal(Transform value)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = value;
            if (value != null) value.children.Add(this);
        }

        internal Transform[] Children() { return children.ToArray(); }

        public int childCount { get { return children.Count; } }

        public IEnumerator GetEnumerator() { return Children().GetEnumerator(); }

        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found.children.FirstOrDefault(c => c.name == part);
                if (found == null) return null;
            }
            return found;
        }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
            set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
        }

        public Vector3 right { get { return rotation * Vector3.right; } }

        public Vector3 TransformPoint(Vector3 point)
        {
            return position + rotation * Vector3.Scale(lossyScale, point);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 s = lossyScale, p = Quaternion.Inverse(rotation) * (point - position);
            return new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            // Plain local position here, unlike Unity, which measures from the anchors and pivot.
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }
        public int buildIndex { get; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        // Raised once a scene is loaded: the host builds that scene's objects here.
        public static Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string name) { Engine.LoadScene(name); }

        public static void LoadScene(int buildIndex) { Engine.LoadScene(Engine.Scenes[buildIndex]); }

        public static Scene GetActiveScene() { return Engine.activeScene; }
    }
}
