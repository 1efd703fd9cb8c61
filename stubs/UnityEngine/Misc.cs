/*
 * Stand-ins for the engine parts that have no renderer or physics here: Camera (keeps its values and does
 * the viewport arithmetic), Animation (records what it is told), AnimationClip, Renderer, Material,
 * Texture, Physics.Raycast against axis-aligned BoxColliders, LayerMask, and the attributes src/ uses.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public bool orthographic = true;
        public float depth;
        public int cullingMask = -1;

        /// <summary>The camera named "Main Camera" or tagged MainCamera, else the first live camera.</summary>
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (GameObject go in Engine.LiveObjects())
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c == null || !c.enabled || !go.activeInHierarchy) continue;
                    if (go.name == "Main Camera" || go.tag == "MainCamera") return c;
                    if (first == null) first = c;
                }
                // Unity returns null when no enabled camera is tagged MainCamera; here the name
                // also counts, and the first enabled camera is the fallback.
                return first;
            }
        }

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        /// <summary>Viewport (0..1, 0..1) to world, from the position, orthographicSize and the screen's aspect.</summary>
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 p = transform.position;
            // Ignores rotation and the orthographic flag: every camera maps as an orthographic one
            // facing +z, unlike Unity's perspective projection.
            return new Vector3(p.x + (v.x - 0.5f) * 2f * orthographicSize * aspect, p.y + (v.y - 0.5f) * 2f * orthographicSize, p.z + v.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 w)
        {
            Vector3 p = transform.position;
            return new Vector3((w.x - p.x) / (2f * orthographicSize * aspect) + 0.5f, (w.y - p.y) / (2f * orthographicSize) + 0.5f, w.z - p.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 v = WorldToViewportPoint(w);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
    }

    /// <summary>No animation data here: it records what it is told and never plays.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationClip> m_clips = new Dictionary<string, AnimationClip>();
        AnimationClip m_clip;

        /// <summary>The last clip name Play was given ("" for the default clip), null if none.</summary>
        public string LastPlayed { get; private set; }

        public AnimationClip clip
        {
            get { return m_clip ?? (m_clip = new AnimationClip()); }
            set { m_clip = value; }
        }

        public bool isPlaying { get { return false; } }

        public bool Play() { LastPlayed = clip.name; return true; }
        public bool Play(string animation) { LastPlayed = animation; return true; }
        public void Stop() { }
        public void Stop(string name) { }

        /// <summary>A blank clip of that name (length 0).</summary>
        public AnimationClip GetClip(string name)
        {
            AnimationClip c;
            if (!m_clips.TryGetValue(name, out c)) m_clips[name] = c = new AnimationClip { name = name };
            return c;
        }
    }

    public class AnimationClip : Object
    {
        public float length { get { return 0f; } }
    }

    public class Texture : Object
    {
        public virtual int width { get { return 0; } }
        public virtual int height { get { return 0; } }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> m_offsets = new Dictionary<string, Vector2>();

        public Texture mainTexture { get; set; }

        public void SetTextureOffset(string propertyName, Vector2 offset) { m_offsets[propertyName] = offset; }

        public Vector2 GetTextureOffset(string propertyName)
        {
            Vector2 v;
            return m_offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero;
        }
    }

    public class Renderer : Component
    {
        Material m_material;

        public bool enabled { get; set; } = true;
        /// <summary>No cameras cull here: a renderer is seen while it is enabled.</summary>
        public bool isVisible { get { return enabled; } }
        public Material material { get { return m_material ?? (m_material = new Material()); } set { m_material = value; } }
        /// <summary>
        /// Both share one Material, while Unity's material gives this renderer its own copy, apart
        /// from sharedMaterial.
        /// </summary>
        public Material sharedMaterial { get { return material; } set { material = value; } }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger;
    }

    /// <summary>An axis-aligned box: center and size in local units, scaled by the transform.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public sealed class Physics
    {
        /// <summary>The nearest hit of the ray on the enabled BoxColliders of active scene objects.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            float best = distance;
            bool hit = false;
            foreach (GameObject go in Engine.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (BoxCollider box in go.GetComponents<BoxCollider>())
                {
                    if (!box.enabled) continue;
                    Vector3 s = go.transform.lossyScale;
                    Vector3 c = go.transform.position + Vector3.Scale(box.center, s);
                    Vector3 half = Vector3.Scale(box.size, s) * 0.5f;
                    float t;
                    if (!Slab(origin, dir, c, half, out t) || t > best) continue;
                    best = t;
                    hit = true;
                    hitInfo = new RaycastHit { point = origin + dir * t, distance = t, collider = box };
                }
            }
            return hit;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
        {
            RaycastHit hit;
            return Raycast(origin, direction, out hit, distance);
        }

        static bool Slab(Vector3 o, Vector3 d, Vector3 c, Vector3 half, out float t)
        {
            float near = 0f, far = float.MaxValue;
            t = 0f;
            for (int i = 0; i < 3; i++)
            {
                float h = Math.Abs(half[i]), min = c[i] - h, max = c[i] + h;
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < min || o[i] > max) return false;
                    continue;
                }
                float t1 = (min - o[i]) / d[i], t2 = (max - o[i]) / d[i];
                if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; }
                near = Math.Max(near, t1);
                far = Math.Min(far, t2);
                if (near > far) return false;
            }
            // An origin inside a box leaves near at 0, so the box is hit at distance 0; Unity does
            // not report colliders that contain the origin.
            t = near;
            return true;
        }
    }

    public struct LayerMask
    {
        static readonly List<string> s_layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

        public int value;

        /// <summary>The built-in layers keep their numbers; other names get the next free user layer.</summary>
        public static int NameToLayer(string layerName)
        {
            int i = s_layers.IndexOf(layerName);
            if (i >= 0 || string.IsNullOrEmpty(layerName)) return i;
            // Unknown names are added as new layers, whereas Unity's NameToLayer returns -1 for
            // them.
            s_layers.Add(layerName);
            return s_layers.Count - 1;
        }

        public static string LayerToName(int layer) { return layer >= 0 && layer < s_layers.Count ? s_layers[layer] : string.Empty; }

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    #region Attributes
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { componentMenu = menuName; }
        public string componentMenu { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string name) { menuItem = name; }
        public string menuItem { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public Type m_Type1;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
    }
    #endregion
}
