// Stand-in for the Unity engine's object model (UnityEngine): objects, components, behaviours and
// transforms, holding state only. No rendering, physics or sound; the player loop is in Engine.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;
        internal virtual bool IsDestroyed { get { return destroyed; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.IsDestroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool liveA = a, liveB = b;
            if (!liveA || !liveB) return liveA == liveB;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The original is cast to GameObject, so passing a component throws
            // InvalidCastException in this stub. Unity instead clones the component's whole object
            // and returns the copied component.
            GameObject copy = Engine.Clone(((GameObject)original));
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void DontDestroyOnLoad(Object target) { Engine.Keep(target as GameObject ?? ((Component)target).gameObject); }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool prefab;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.Register(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !prefab && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            if (value && activeInHierarchy) Engine.Awaken(this);
            if (!value) Engine.Disable(this);
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy) Engine.Awaken(this);
            return component;
        }

        public static GameObject Find(string name)
        {
            return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour) Engine.Call((MonoBehaviour)component, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        internal override bool IsDestroyed { get { return gameObject.destroyed; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnabled;

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// This stub keeps one position for both world and local, so a child's localPosition
        /// ignores its parent. In Unity, localPosition is relative to the parent transform.
        /// </summary>
        public Vector3 localPosition { get { return position; } set { position = value; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 localEulerAngles { get { return rotation.eulerAngles; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent)
        {
            parent = newParent;
            // This stub adds the child to the new parent's children but never removes it from the
            // old parent's list, and a null parent throws. Unity moves the child between lists and
            // treats null as unparenting.
            newParent.children.Add(this);
        }
    }

    public class Collider : Component { }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}
