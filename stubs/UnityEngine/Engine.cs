/*
 * The host's side of the engine stand-in (what Unity's player loop does): registers scenes and prefabs,
 * runs frames (Start, Update, coroutines, LateUpdate, OnGUI, end-of-frame Destroy, scene loads), keeps the
 * live objects and calls the scripts' private lifecycle methods by reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<Object> s_destroyQueue = new List<Object>();
        static readonly List<KeyValuePair<string, Type[]>> s_scenes = new List<KeyValuePair<string, Type[]>>();
        static readonly Dictionary<string, Action<GameObject[]>> s_arrange = new Dictionary<string, Action<GameObject[]>>();
        static readonly Dictionary<string, GameObject> s_prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
        static int s_pendingLevel = -1;
        static AsyncOperation s_pendingOperation;
        static string s_resourcesFolder;

        internal static bool BuildingTemplate;
        internal static bool DeferAwake;
        internal static int LoadedLevel;
        internal static string LoadedLevelName = string.Empty;

#pragma warning disable CA2255
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init()
        {
            // Mono knows the Chinese code pages (gb2312, big5) that the game converts between.
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
        }
#pragma warning restore CA2255

        #region Host API
        /// <summary>Set by Application.Quit().</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Backs Application.dataPath.</summary>
        public static string DataPath { get; set; } = Path.Combine(Environment.CurrentDirectory, "Game_Data");

        /// <summary>The folder holding the JSON data assets that Resources.Load(path, type) reads.</summary>
        public static string ResourcesFolder
        {
            get
            {
                if (s_resourcesFolder != null) return s_resourcesFolder;
                string beside = Path.Combine(AppContext.BaseDirectory, "Resources");
                if (Directory.Exists(beside)) return beside;
                for (DirectoryInfo d = new DirectoryInfo(Environment.CurrentDirectory); d != null; d = d.Parent)
                {
                    string src = Path.Combine(d.FullName, "src", "Resources");
                    if (Directory.Exists(src)) return src;
                }
                return beside;
            }
            set { s_resourcesFolder = value; }
        }

        /// <summary>Destroys every object, clears registrations, time, input and the quit flag.</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_objects.ToArray())
                if (go.transform.parent == null) DestroyNow(go);
            s_objects.Clear();
            s_behaviours.Clear();
            s_coroutines.Clear();
            s_destroyQueue.Clear();
            GUI.Reset();
            AndroidJavaObject.Reset();
            s_scenes.Clear();
            s_arrange.Clear();
            s_prefabs.Clear();
            Resources.s_assets.Clear();
            s_pendingLevel = -1;
            s_pendingOperation = null;
            LoadedLevel = 0;
            LoadedLevelName = string.Empty;
            QuitRequested = false;
            Time.Reset();
            Input.Reset();
        }

        /// <summary>Registers a scene (index = registration order) as the component types of its root objects.</summary>
        public static void RegisterScene(string name, params Type[] rootComponentTypes)
        {
            s_scenes.Add(new KeyValuePair<string, Type[]>(name, rootComponentTypes));
        }

        /// <summary>
        /// Registers a scene whose arrange step runs on the built roots before their Awake, as a scene file
        /// sets up its objects (e.g. leaves popups inactive).
        /// </summary>
        public static void RegisterScene(string name, Action<GameObject[]> arrange, params Type[] rootComponentTypes)
        {
            RegisterScene(name, rootComponentTypes);
            s_arrange[name] = arrange;
        }

        /// <summary>Registers the template that Resources.Load(path) returns: an object carrying these components.</summary>
        public static void RegisterPrefab(string path, params Type[] componentTypes)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            bool saved = BuildingTemplate;
            BuildingTemplate = true;
            try { s_prefabs[path] = BuildRoot(name, componentTypes, null); }
            finally { BuildingTemplate = saved; }
        }

        /// <summary>Runs one frame of dt seconds.</summary>
        public static void Step(float dt)
        {
            Time.Advance(dt);
            RunPendingLoad();
            AndroidJavaObject.DeliverMessages();
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
                if (!mb.m_started && mb.m_awoken && Runs(mb)) mb.DoStart();
            // FixedUpdate runs exactly once per frame whatever dt and Time.fixedDeltaTime are;
            // Unity runs it zero or more times per frame so that fixed steps follow
            // fixedDeltaTime.
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
                if (mb.m_started && Runs(mb)) CallLifecycle(mb, "FixedUpdate");
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
                if (mb.m_started && Runs(mb)) CallLifecycle(mb, "Update");
            WWW.WaitPending(5000);
            foreach (Coroutine c in s_coroutines.ToArray())
                if (!c.m_done && c.Ready) c.Advance();
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
                if (mb.m_started && Runs(mb)) CallLifecycle(mb, "LateUpdate");
            GUI.BeginPass();
            // OnGUI is called once per frame here; Unity calls it several times per frame, once
            // for each GUI event such as layout and repaint.
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
                if (mb.m_started && Runs(mb)) CallLifecycle(mb, "OnGUI");
            GUI.EndPass();
            Object[] doomed = s_destroyQueue.ToArray();
            s_destroyQueue.Clear();
            foreach (Object o in doomed) DestroyNow(o);
            RunPendingLoad();
        }

        /// <summary>Runs frames of dt seconds for the given game time.</summary>
        public static void Run(float seconds, float dt = 0.1f)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / dt - 1e-4));
            for (int i = 0; i < frames; i++) Step(dt);
        }
        #endregion

        #region Live objects and lifecycle
        internal static void Register(GameObject go) { s_objects.Add(go); }
        internal static void Register(MonoBehaviour mb) { s_behaviours.Add(mb); }
        internal static GameObject[] LiveObjects() { return s_objects.ToArray(); }
        internal static void AddCoroutine(Coroutine c) { s_coroutines.Add(c); }
        internal static void RemoveCoroutine(Coroutine c) { s_coroutines.Remove(c); }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.m_destroyed && mb.m_enabled && mb.gameObject.activeInHierarchy;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName, IEnumerator routine)
        {
            foreach (Coroutine c in s_coroutines.ToArray())
                if (c.m_owner == (object)owner && (methodName == null || c.m_methodName == methodName) && (routine == null || c.m_routine == routine))
                    c.Stop();
        }

        /// <summary>Awake (first time) and OnEnable for the active scripts of the object and its active children.</summary>
        internal static void Activate(GameObject go)
        {
            if (!go.m_activeSelf) return;
            foreach (Component c in go.m_components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_destroyed || !go.activeInHierarchy) continue;
                mb.DoAwake();
                if (go.activeInHierarchy) mb.DoEnable();
            }
            foreach (Transform child in go.transform.m_children.ToArray())
                if (go.activeInHierarchy) Activate(child.gameObject);
        }

        /// <summary>OnDisable for the enabled scripts of the object and its children; their coroutines stop.</summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null) continue;
                StopCoroutines(mb, null, null);
                mb.DoDisable();
            }
            foreach (Transform child in go.transform.m_children.ToArray())
                Deactivate(child.gameObject);
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!s_destroyQueue.Contains(obj)) s_destroyQueue.Add(obj);
        }

        /// <summary>Destroys now: OnDisable and OnDestroy, children too; the object then equals null.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj.m_destroyed) return;
            GameObject go = obj as GameObject;
            if (go == null && obj is Component && !(obj is Transform))
            {
                Component c = (Component)obj;
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null)
                {
                    StopCoroutines(mb, null, null);
                    mb.DoDisable();
                    if (mb.m_awoken) CallLifecycle(mb, "OnDestroy");
                    s_behaviours.Remove(mb);
                }
                c.m_destroyed = true;
                c.gameObject.m_components.Remove(c);
                return;
            }
            if (go == null)
            {
                obj.m_destroyed = true;
                return;
            }
            if (go.m_live && go.activeInHierarchy) Deactivate(go);
            DestroyTree(go);
            go.transform.SetParent(null, false);
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null)
                {
                    StopCoroutines(mb, null, null);
                    if (mb.m_awoken && go.m_live) CallLifecycle(mb, "OnDestroy");
                    s_behaviours.Remove(mb);
                }
                c.m_destroyed = true;
            }
            go.m_destroyed = true;
            go.m_live = false;
            s_objects.Remove(go);
            foreach (Transform child in go.transform.m_children.ToArray()) DestroyTree(child.gameObject);
        }

        /// <summary>Calls a lifecycle method (private, no parameter) if the script's class has one; exceptions are logged.</summary>
        internal static object CallLifecycle(MonoBehaviour mb, string methodName)
        {
            MethodInfo m = FindMethod(mb.GetType(), methodName, 0, null);
            return m == null ? null : Invoke(mb, m, null);
        }

        /// <summary>The named instance method (any access) with one parameter taking value, else with none.</summary>
        internal static MethodInfo FindMessageMethod(Type type, string methodName, object value)
        {
            MethodInfo m = FindMethod(type, methodName, 1, value == null ? null : value.GetType());
            return m ?? FindMethod(type, methodName, 0, null);
        }

        static MethodInfo FindMethod(Type type, string methodName, int parameters, Type argType)
        {
            string key = type.AssemblyQualifiedName + ":" + methodName + ":" + parameters + ":" + argType;
            MethodInfo found;
            if (s_methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != methodName || m.IsGenericMethodDefinition) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length != parameters) continue;
                    if (parameters == 1 && argType != null && !ps[0].ParameterType.IsAssignableFrom(argType)) continue;
                    found = m;
                    break;
                }
            s_methods[key] = found;
            return found;
        }

        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }
        #endregion

        #region Scenes
        internal static void RequestLoad(int index, AsyncOperation operation)
        {
            if (index < 0 || index >= s_scenes.Count)
            {
                Debug.LogError("Level " + index + " couldn't be loaded because it has not been registered.");
                return;
            }
            s_pendingLevel = index;
            s_pendingOperation = operation;
        }

        internal static int SceneIndex(string name)
        {
            int i = s_scenes.FindIndex(s => s.Key == name);
            if (i < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been registered.");
            return i;
        }

        internal static GameObject Prefab(string path)
        {
            GameObject go;
            return s_prefabs.TryGetValue(path, out go) ? go : null;
        }

        /// <summary>Destroys the loaded scene's objects (not DontDestroyOnLoad ones) and builds the pending one.</summary>
        static void RunPendingLoad()
        {
            if (s_pendingLevel < 0) return;
            int index = s_pendingLevel;
            AsyncOperation operation = s_pendingOperation;
            s_pendingLevel = -1;
            s_pendingOperation = null;
            foreach (GameObject go in s_objects.ToArray())
                if (!go.m_destroyed && go.transform.parent == null && !go.m_dontDestroy) DestroyNow(go);
            LoadedLevel = index;
            LoadedLevelName = s_scenes[index].Key;
            List<GameObject> roots = new List<GameObject>();
            DeferAwake = true;
            try
            {
                foreach (Type t in s_scenes[index].Value) roots.Add(BuildRoot(t.Name, new[] { t }, null));
            }
            finally { DeferAwake = false; }
            Action<GameObject[]> arrange;
            if (s_arrange.TryGetValue(LoadedLevelName, out arrange)) arrange(roots.ToArray());
            foreach (GameObject root in roots) Activate(root);
            if (operation != null) operation.isDone = true;
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
            {
                MethodInfo m = FindMethod(mb.GetType(), "OnLevelWasLoaded", 1, typeof(int));
                if (m != null && Runs(mb)) Invoke(mb, m, new object[] { index });
            }
        }

        /// <summary>
        /// A new object carrying the components, their serialized reference fields filled with child objects
        /// named after the fields (recursively, up to depth 6; a type already on the path is not filled again);
        /// serialized arrays and lists become empty ones; abstract types and interfaces stay as they are.
        /// </summary>
        internal static GameObject BuildRoot(string name, Type[] componentTypes, GameObject parent)
        {
            bool saved = DeferAwake;
            DeferAwake = true;
            try
            {
                GameObject go = new GameObject(name);
                if (parent != null) go.transform.SetParent(parent.transform, false);
                foreach (Type t in componentTypes) go.AddComponent(t);
                Fill(go, new List<Type>(componentTypes), 0);
                return go;
            }
            finally { DeferAwake = saved; }
        }

        static void Fill(GameObject go, List<Type> path, int depth)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                if (c is Transform) continue;
                foreach (FieldInfo f in Cloner.SerializedFields(c.GetType()))
                {
                    Type t = f.FieldType;
                    if (f.DeclaringType.Assembly == typeof(Engine).Assembly || f.GetValue(c) != null) continue;
                    if (t.IsArray)
                    {
                        f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                        continue;
                    }
                    if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        f.SetValue(c, Activator.CreateInstance(t));
                        continue;
                    }
                    bool plain = t == typeof(GameObject) || t == typeof(Object);
                    bool component = typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);
                    if (!plain && !component) continue;
                    // Unity leaves an unassigned serialized reference null until the scene file
                    // sets one; this stub instead makes a new child object for it, so such
                    // references are found filled.
                    GameObject child = new GameObject(f.Name);
                    child.transform.SetParent(go.transform, false);
                    if (plain) { f.SetValue(c, child); continue; }
                    Component value = t == typeof(Transform) ? child.transform : child.GetComponent(t) ?? child.AddComponent(t);
                    f.SetValue(c, value);
                    if (t != typeof(Transform) && !path.Contains(t) && depth < 6)
                    {
                        path.Add(t);
                        Fill(child, path, depth + 1);
                        path.RemoveAt(path.Count - 1);
                    }
                }
            }
        }
        #endregion
    }
}
