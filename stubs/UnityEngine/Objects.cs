// Stands in for the Unity engine: game objects, components and the few built-in components the
// game's scripts use. Only the members the scripts and the start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";

        public virtual string name { get { return _name; } set { _name = value; } }

        /// <summary>
        /// Unlike Unity, where a component can be cloned as well, this stub casts the original to
        /// GameObject, so passing a component throws.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            Transform t = ((GameObject)original).transform;
            return Instantiate(original, t.position, t.rotation);
        }

        /// <summary>Copies the object with its children and components; references inside the copy point at the copies.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Copy((GameObject)original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object n)) f.SetValue(c, n);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.activeSelf) Engine.Activate(copy);
            return copy;
        }

        static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject n = new GameObject(g.name) { tag = g.tag, activeSelf = g.activeSelf };
            n.components.Clear();
            map[g] = n;
            foreach (Component c in g.components)
            {
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = n;
                n.components.Add(k);
                map[c] = k;
                if (k is Transform t) n.transform = t;
            }
            n.transform.children = new List<Transform>();
            n.transform.parent = parent;
            parent?.children.Add(n.transform);
            foreach (Transform child in g.transform.children) Copy(child.gameObject, n.transform, map);
            return n;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject gameObject { get { return this; } }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (value && activeInHierarchy) Engine.Activate(this);
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            if (c is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(c);
            return c;
        }

        /// <summary>The active object of that name.</summary>
        public static GameObject Find(string name)
        {
            return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public string tag { get { return gameObject.tag; } }

        public Renderer renderer { get { return gameObject.renderer; } }

        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        /// <summary>
        /// Unity skips components on inactive objects here by default, but this stub returns them
        /// as well.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            T c = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (c == null) c = child.GetComponentInChildren<T>();
            return c;
        }

        public void SendMessageUpwards(string methodName, object value)
        {
            for (Transform t = transform; t != null; t = t.parent) Engine.Send(t.gameObject, methodName, value);
        }

        /// <summary>What the screen shows of this component.</summary>
        internal virtual string Describe() { return ""; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            Engine.After(this, methodName, time, () => Engine.Call(this, methodName));
        }

        public void CancelInvoke(string methodName) { Engine.Cancel(this, methodName); }

        public void StartCoroutine(IEnumerator routine) { Engine.Run(this, routine); }

        public static void print(object message) { Console.WriteLine(message); }
    }

    public class Transform : Component
    {
        public Transform parent { get; internal set; }
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal List<Transform> children = new List<Transform>();

        /// <summary>
        /// The world position here is the parent's position plus the local one. Unity also applies
        /// the parent's rotation and scale, which this stub ignores, and the stub's rotation does
        /// not follow the parent.
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public void SetParent(Transform p)
        {
            Vector3 pos = position;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = pos;
        }
    }

    public class RectTransform : Transform { }

    public class Camera : Behaviour
    {
        public float aspect;

        public static Camera main
        {
            get { return Engine.Live<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); }
        }
    }

    public class Renderer : Component
    {
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;

        /// <summary>
        /// These bounds assume 100 pixels per unit, whereas Unity uses the sprite's own
        /// pixelsPerUnit.
        /// </summary>
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.localScale;
                return new Bounds(transform.position, new Vector3(sprite.rect.width / 100 * s.x, sprite.rect.height / 100 * s.y));
            }
        }

        internal override string Describe() { return sprite == null ? "" : " sprite " + sprite.name; }
    }

    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;

        /// <summary>
        /// This stub drops the pivot, whereas Unity keeps it in the sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect };
        }
    }

    public class Collider2D : Behaviour
    {
        internal override string Describe() { return enabled ? "" : " collider off"; }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }

        internal override string Describe() { return isPlaying ? " playing" : " stopped"; }
    }

    public class Animator : Behaviour
    {
        public string state = "";
        /// <summary>Set by the scene: the function that the hide clip calls at its end, as an animation event.</summary>
        public string HideEvent;
        Dictionary<string, bool> _bools = new Dictionary<string, bool>();

        public void Play(string stateName) { state = stateName; }

        public bool GetBool(string name) { return _bools.TryGetValue(name, out bool v) && v; }

        public void SetBool(string name, bool value)
        {
            _bools[name] = value;
            if (name == "IsShow" && !value && HideEvent != null)
                Engine.After(this, HideEvent, 0.3f, () =>
                {
                    if (gameObject.activeInHierarchy && !GetBool("IsShow")) Engine.Send(gameObject, HideEvent);
                });
        }

        internal override string Describe()
        {
            return (state == "" ? "" : " anim " + state) + string.Concat(_bools.Select(b => " " + b.Key + "=" + b.Value));
        }
    }
}
