// Stand-in for the Unity engine (not Unity's code): the host's side. The build's scene list with a
// builder per scene, the frame loop (Start, FixedUpdate, physics, Update, coroutines, destroys, the
// scene load asked for), input, the data folder and quitting. The example and the tests drive the
// game through this class; the game's scripts never call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameSeconds = 1f / 60f;

        /// <summary>The build's scene list: index i builds scene i.</summary>
        public static List<Action> scenes = new List<Action>();
        /// <summary>Called after each scene load with its build index.</summary>
        public static Action<int> sceneLoaded;
        internal static string dataPath = ".";
        /// <summary>What the game printed (print, Debug.Log) and the errors its scripts threw.</summary>
        public static readonly List<string> log = new List<string>(), errors = new List<string>();
        public static bool echo;

        internal static double gameTime;
        internal static int frameCount;
        internal static bool mouseHeld, mouseDown;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static int activeScene = -1;
        static int pendingScene = -1;
        static bool building;
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();

        /// <summary>Forgets every object, the time, the input and the data folder, as a new launch.</summary>
        public static void Reset(string folder)
        {
            roots.Clear(); coroutines.Clear(); toDestroy.Clear(); log.Clear(); errors.Clear();
            gameTime = 0; frameCount = 0; activeScene = pendingScene = -1;
            mouseHeld = mouseDown = false; keysDown.Clear();
            Time.timeScale = 1f; Screen.width = 1920; Screen.height = 1080;
            Random.rng = new System.Random(1);
            Physics2D.contacts.Clear();
            admob.Admob.Instance().Reset();
            dataPath = folder;
        }

        /// <summary>Opens scene <paramref name="index"/> now, as the player starts the build.</summary>
        public static void Launch(int index) => LoadNow(index);

        public static int ActiveScene => activeScene;

        /// <summary>Runs frames for <paramref name="seconds"/>, the press held through them or not.</summary>
        public static void Run(float seconds, bool held = false)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameSeconds));
            for (int i = 0; i < frames; i++)
            {
                mouseDown = held && !mouseHeld;
                mouseHeld = held;
                Frame();
            }
            mouseHeld = false;
        }

        /// <summary>One press: down and held on the next frame, released after it.</summary>
        public static void Tap()
        {
            mouseDown = mouseHeld = true;
            Frame();
            mouseHeld = false;
        }

        /// <summary>A key pressed: down on the next frame.</summary>
        public static void Key(KeyCode key)
        {
            keysDown.Add(key);
            Frame();
        }

        /// <summary>The player quits: every behaviour gets OnApplicationQuit.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour b in Behaviours()) Call(b, "OnApplicationQuit");
        }

        /// <summary>Holds the object outside the scene, as a prefab asset: not found, not updated.</summary>
        public static GameObject Prefab(GameObject go)
        {
            roots.Remove(go);
            go.prefab = true;
            return go;
        }

        public static IEnumerable<Component> Components(GameObject go) => go.components.ToList();

        public static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject root in roots.ToList())
                foreach (GameObject go in Tree(root)) yield return go;
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                foreach (GameObject g in Tree(child.gameObject)) yield return g;
        }

        public static void Frame()
        {
            if (pendingScene >= 0) LoadNow(pendingScene);
            frameCount++;
            gameTime += FrameSeconds * Time.timeScale;
            foreach (MonoBehaviour b in Behaviours())
                if (b.awoken && !b.started && Live(b)) { b.started = true; Call(b, "Start"); }
            if (Time.timeScale > 0)
            {
                // One FixedUpdate and one physics step per frame, the step scaled by timeScale,
                // and none while timeScale is 0; Unity runs FixedUpdate zero or more times per
                // frame at its own fixed timestep.
                foreach (MonoBehaviour b in Behaviours()) if (b.started && Live(b)) Call(b, "FixedUpdate");
                Physics2D.Step(FrameSeconds * Time.timeScale);
            }
            foreach (MonoBehaviour b in Behaviours()) if (b.started && Live(b)) Call(b, "Update");
            foreach (AudioSource source in SceneObjects().SelectMany(g => g.components.OfType<AudioSource>()).ToList())
                source.Advance(FrameSeconds);
            foreach (Coroutine co in coroutines.ToList())
                if (co.startedFrame < frameCount && gameTime + 1e-6 >= co.resumeAt) Step(co);
            ProcessDestroys();
            mouseDown = false;
            keysDown.Clear();
        }

        static bool Live(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        internal static IEnumerable<MonoBehaviour> Behaviours() =>
            SceneObjects().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).ToList();

        internal static void LoadScene(int index)
        {
            if (index < 0 || index >= scenes.Count) throw new ArgumentException("Scene " + index + " is not in the build");
            pendingScene = index;
        }

        static void LoadNow(int index)
        {
            pendingScene = -1;
            foreach (GameObject root in roots.ToList()) if (!root.kept) DestroyNow(root);
            activeScene = index;
            building = true;
            try { scenes[index](); }
            finally { building = false; }
            foreach (GameObject go in SceneObjects().ToList()) if (go.activeInHierarchy) AwakeAll(go, false);
            ProcessDestroys();
            sceneLoaded?.Invoke(index);
        }

        internal static void Register(GameObject go) => roots.Add(go);
        internal static void RemoveRoot(GameObject go) => roots.Remove(go);
        internal static void AddRoot(GameObject go) { if (!go.prefab && !roots.Contains(go)) roots.Add(go); }

        static bool InScene(GameObject go) => !go.transform.root.gameObject.prefab;

        internal static void Added(Component c)
        {
            if (!building && c is MonoBehaviour b && c.gameObject.activeInHierarchy && InScene(c.gameObject) && !b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        internal static void Activated(GameObject go)
        {
            // Only Awake is sent to behaviours that become active; nothing here sends OnEnable or
            // OnDisable, which Unity sends on every activation and deactivation.
            if (!building && InScene(go)) AwakeAll(go, true);
        }

        static void AwakeAll(GameObject go, bool subtree)
        {
            foreach (GameObject g in subtree ? Tree(go).ToList() : new List<GameObject> { go })
            {
                if (!g.activeInHierarchy) continue;
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                    if (!b.awoken && !b.destroyed) { b.awoken = true; Call(b, "Awake"); }
            }
        }

        internal static void Deactivated(GameObject go)
        {
            HashSet<GameObject> tree = new HashSet<GameObject>(Tree(go));
            coroutines.RemoveAll(c => tree.Contains(c.owner.gameObject));
        }

        internal static void Step(Coroutine co)
        {
            if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); return; }
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Error(e); more = false; }
            if (!more) { coroutines.Remove(co); return; }
            co.startedFrame = frameCount;
            // Only WaitForSeconds delays, counted in scaled game time; any other yielded value, a
            // nested IEnumerator or WaitForEndOfFrame among them, resumes on the next frame after
            // Update, where Unity waits for a nested routine to finish.
            co.resumeAt = gameTime + (co.routine.Current is WaitForSeconds w ? w.seconds : 0);
            if (!coroutines.Contains(co)) coroutines.Add(co);
        }

        internal static void Schedule(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !toDestroy.Contains(obj)) toDestroy.Add(obj);
        }

        static void ProcessDestroys()
        {
            while (toDestroy.Count > 0)
            {
                Object o = toDestroy[0];
                toDestroy.RemoveAt(0);
                if (o is GameObject go) DestroyNow(go);
                else if (o is Component c && !(c is Transform))
                {
                    // Removed with no OnDestroy sent, here and in DestroyNow, unlike Unity, which
                    // calls OnDestroy on destroyed behaviours that had been active.
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                    coroutines.RemoveAll(co => co.owner == c);
                }
                else o.destroyed = true;
            }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            roots.Remove(go);
            foreach (GameObject g in Tree(go).ToList())
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            coroutines.RemoveAll(c => c.owner.destroyed);
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static void Call(MonoBehaviour b, string message, params object[] args)
        {
            Type type = b.GetType();
            if (!methods.TryGetValue((type, message, args.Length), out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
                methods[(type, message, args.Length)] = m;
            }
            if (m == null) return;
            try
            {
                object result = m.Invoke(b, args);
                if (result is IEnumerator routine) b.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Error(e.InnerException); }
        }

        internal static void Message(GameObject go, string message, object arg)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (b.awoken && !b.destroyed) Call(b, message, arg);
        }

        internal static void Error(Exception e)
        {
            string text = e.GetType().Name + ": " + e.Message + " at " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            errors.Add(text);
            if (echo) Console.WriteLine("[error] " + text);
        }

        internal static void Log(string message)
        {
            log.Add(message);
            if (echo) Console.WriteLine("[game] " + message);
        }
    }

    /// <summary>Instantiate: copies an object with its children, components and their values.</summary>
    static class Cloner
    {
        public static Object Clone(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            clone.name = source.name + "(Clone)";
            clone.transform.localPosition = source.transform.position;
            clone.transform.localRotation = source.transform.rotation;
            Host.Activated(clone);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            clone.tag = source.tag;
            clone.activeSelfValue = source.activeSelfValue;
            map[source] = clone;
            map[source.transform] = clone.transform;
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localRotation = source.transform.localRotation;
            clone.transform.localScale = source.transform.localScale;
            if (source.transform is RectTransform r) ((RectTransform)clone.transform).sizeDelta = r.sizeDelta;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.owner = clone;
                clone.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childClone = CloneTree(child.gameObject, map);
                Host.RemoveRoot(childClone);
                childClone.transform.SetParentQuiet(clone.transform);
            }
            return clone;
        }

        static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
        {
            bool script = source.GetType().Assembly != typeof(Component).Assembly;
            for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour)) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.GetCustomAttribute<NonSerializedAttribute>() != null) continue;
                    // Script fields are copied when public or marked SerializeField, readonly ones
                    // included through reflection; Unity skips readonly fields, so they keep what
                    // the new instance's initializers gave.
                    if (script && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(target, Remap(f.GetValue(source), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o: return map.TryGetValue(o, out Object m) ? m : o;
                case Array a:
                    Array copy = (Array)a.Clone();
                    // Multi-dimensional arrays are cloned with their references left as they are;
                    // Unity does not serialize such arrays, so its clone gets none.
                    if (a.Rank == 1) for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                    return copy;
                case IList list when value.GetType().IsGenericType:
                    IList newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) newList.Add(Remap(item, map));
                    return newList;
                case Events.UnityEvent e: return e.Copy(o => (Object)Remap(o, map));
                case IDictionary d when value.GetType().IsGenericType:
                    IDictionary newDict = (IDictionary)Activator.CreateInstance(value.GetType());
                    // Keys and values are copied as they are, with no remapping; Unity does not
                    // serialize dictionaries, so its clone keeps whatever the field initializer
                    // made.
                    foreach (DictionaryEntry entry in d) newDict[entry.Key] = entry.Value;
                    return newDict;
                // Anything else, such as a Serializable class instance or a list element of one,
                // is passed by reference, so clone and source share it; Unity copies such
                // instances by value.
                default: return value;
            }
        }
    }
}
