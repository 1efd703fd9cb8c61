/*
 * Stand-in for what Unity's Instantiate does with a scene object: copies the GameObject tree and its
 * components' fields; references to objects inside the copied tree point into the copy, other references
 * are shared, lists and arrays are copied with their elements remapped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> s_serialized = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<Type, FieldInfo[]> s_all = new Dictionary<Type, FieldInfo[]>();

        /// <summary>Fields Unity serializes: public or [SerializeField], not static, readonly or [NonSerialized].</summary>
        internal static FieldInfo[] SerializedFields(Type type)
        {
            FieldInfo[] fields;
            if (!s_serialized.TryGetValue(type, out fields))
                s_serialized[type] = fields = Array.FindAll(AllFields(type), IsSerialized);
            return fields;
        }

        static bool IsSerialized(FieldInfo f)
        {
            return !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));
        }

        /// <summary>The instance fields of the type and its bases, up to the engine's own base classes.</summary>
        internal static FieldInfo[] AllFields(Type type)
        {
            FieldInfo[] fields;
            if (s_all.TryGetValue(type, out fields)) return fields;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component)
                && t != typeof(ScriptableObject) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            return s_all[type] = list.ToArray();
        }

        internal static Object Clone(Object original)
        {
            GameObject source = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            if (source == null)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<Object, Object>());
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root;
            bool saved = Engine.DeferAwake, savedTemplate = Engine.BuildingTemplate;
            Engine.DeferAwake = true;
            Engine.BuildingTemplate = false;
            try
            {
                root = CopyTree(source, map);
                foreach (KeyValuePair<Object, Object> pair in map)
                    if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            }
            finally { Engine.DeferAwake = saved; Engine.BuildingTemplate = savedTemplate; }
            root.name = source.name + "(Clone)";
            root.transform.localPosition = source.transform.position;
            // Unity runs Awake and OnEnable of the clone inside Instantiate; this stub skips that
            // here while Engine.DeferAwake is set by an enclosing build.
            if (root.activeInHierarchy && !Engine.DeferAwake) Engine.Activate(root);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.m_activeSelf = source.m_activeSelf;
            copy.layer = source.layer;
            copy.tag = source.tag;
            Transform st = source.transform, ct = copy.transform;
            ct.localPosition = st.localPosition;
            ct.localScale = st.localScale;
            ct.localEulerAngles = st.localEulerAngles;
            map[source] = copy;
            map[st] = ct;
            foreach (Component c in source.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                Component cc = copy.Attach(c.GetType());
                if (c is Behaviour) ((Behaviour)cc).m_enabled = ((Behaviour)c).m_enabled;
                map[c] = cc;
            }
            foreach (Transform child in st.m_children)
                CopyTree(child.gameObject, map).transform.SetParent(ct, false);
            return copy;
        }

        /// <summary>Serialized fields are copied; other fields keep what the new object's constructor gave them when set.</summary>
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in AllFields(from.GetType()))
            {
                object value = f.GetValue(from);
                // Unlike Unity's Instantiate, which copies only serialized fields, this stub also
                // copies non-serialized value-type and string fields, and non-serialized
                // references when the new object's constructor left them null; only delegates are
                // skipped.
                if (!IsSerialized(f) && !f.FieldType.IsValueType && f.FieldType != typeof(string))
                {
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType) || f.GetValue(to) != null) continue;
                }
                f.SetValue(to, Remap(value, map));
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if ((object)o != null)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                if (array.Rank == 1)
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }
}
