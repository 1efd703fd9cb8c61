/*
 * Stand-in for Unity's GameObject: components, active state (OnEnable/OnDisable and a late Awake when the
 * hierarchy's activity changes), Find by name or path, SendMessage by reflection (private methods too).
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps an object's components and active flag, runs MonoBehaviour lifecycle calls through
    /// Engine when its hierarchy's activity changes, walks its Transform's children to find
    /// components and objects, and delivers messages to methods found by reflection.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        /// <summary>False for prefab templates (not in the scene) and destroyed objects.</summary>
        internal bool m_live;
        internal bool m_dontDestroy;
        Transform m_transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            m_live = !Engine.BuildingTemplate;
            m_transform = (Transform)Attach(typeof(Transform));
            if (m_live) Engine.Register(this);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return m_transform; } }
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get { return m_activeSelf; } }

        public bool activeInHierarchy
        {
            get { return m_activeSelf && (m_transform.parent == null || m_transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>The Animation on this object; a blank one is added where the scene gave none.</summary>
        public Animation animation { get { return GetComponent<Animation>() ?? AddComponent<Animation>(); } }
        /// <summary>The Renderer on this object; a blank one is added where the scene gave none.</summary>
        public Renderer renderer { get { return GetComponent<Renderer>() ?? AddComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            if (m_live && was != activeInHierarchy)
            {
                if (value) Engine.Activate(this);
                else Engine.Deactivate(this);
            }
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        /// <summary>Poses the object at a time of a clip: the stand-in has no animation data, so nothing moves.</summary>
        public void SampleAnimation(AnimationClip clip, float time) { }

        #region Components
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type t in new[] { req.m_Type0, req.m_Type1 })
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            Component c = Attach(componentType);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && m_live && activeInHierarchy && !Engine.DeferAwake)
            {
                mb.DoAwake();
                if (activeInHierarchy) mb.DoEnable();
            }
            return c;
        }

        /// <summary>Creates and adds a component without running its lifecycle.</summary>
        internal Component Attach(Type componentType)
        {
            GameObject saved = Component.s_owner;
            Component.s_owner = this;
            Component c;
            try { c = (Component)Activator.CreateInstance(componentType, true); }
            catch (TargetInvocationException e) { throw e.InnerException; }
            finally { Component.s_owner = saved; }
            c.m_gameObject = this;
            m_components.Add(c);
            if (m_live && c is MonoBehaviour) Engine.Register((MonoBehaviour)c);
            return c;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
                if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (Component c in m_components)
                if (c is T && !c.m_destroyed) found.Add((T)(object)c);
            return found.ToArray();
        }

        /// <summary>The first T on this object or its children, depth first, on active objects only.</summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            T[] found = GetComponentsInChildren<T>(false);
            return found.Length > 0 ? found[0] : null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            List<T> found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> found) where T : Component
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.m_components)
                if (c is T && !c.m_destroyed) found.Add((T)(object)c);
            foreach (Transform child in go.transform.m_children)
                Collect(child.gameObject, includeInactive, found);
        }
        #endregion

        #region Messages
        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        /// <summary>Calls the named method (public or private, 0 or 1 parameter) on every component of the object.</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in m_components.ToArray())
            {
                if (c.m_destroyed) continue;
                MethodInfo m = Engine.FindMessageMethod(c.GetType(), methodName, value);
                if (m == null) continue;
                received = true;
                Engine.Invoke(c, m, m.GetParameters().Length == 1 ? new object[] { value } : null);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }

        public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            // The object itself is sent DontRequireReceiver, and children get options only to pass
            // on, so a missing receiver is never reported here; Unity's BroadcastMessage with
            // RequireReceiver logs an error when no component takes the message.
            SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
            foreach (Transform child in transform.m_children.ToArray())
                child.gameObject.BroadcastMessage(methodName, value, options);
        }
        #endregion

        /// <summary>Finds an active scene object by name, or by a path "a/b" from an object named a.</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rootOnly = name.StartsWith("/");
            string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (GameObject go in Engine.LiveObjects())
            {
                if (go.name != parts[0] || (rootOnly && go.transform.parent != null)) continue;
                Transform t = parts.Length > 1 ? go.transform.Find(parts[1]) : go.transform;
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
    }
}
