// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform). Unity is not rebuilt: this holds the objects and calls the scripts' messages
// the way the engine does; Host (Host.cs) runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object compares equal to null, as in Unity.
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Host.Clone(original, null, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Host.Clone(original, position, rotation, null); }

        public static void Destroy(Object obj) { Host.Destroy(obj); }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (GameObject go in Host.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (go is T t) found.Add(t);
                foreach (Component c in go.components) if (c is T tc) found.Add(tc);
            }
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
        public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        [NonSerialized] internal bool awoken, started;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awoken && owner != null && owner.activeInHierarchy) Host.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled { get { return isEnabled && owner != null && owner.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.AddInvoke(this, methodName, time, repeatRate); }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelfValue = true;
        // An object outside every scene (a prefab or asset): no messages, not found, kept on loads.
        [NonSerialized] internal bool prefab;
        /// <summary>
        /// Any string can be assigned here, unlike Unity, which throws when the tag is not defined
        /// in the project's tag list.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            Host.Register(this);
            foreach (Type t in components) AddComponent(t);
        }
        internal GameObject(string name, bool asPrefab)
        {
            this.name = name;
            prefab = asPrefab;
            Transform t = new Transform();
            t.owner = this;
            this.components.Add(t);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfValue) return false;
                Transform p = transform.parent;
                return p == null ? !prefab : p.gameObject.activeInHierarchy;
            }
        }
        [Obsolete("use activeSelf / activeInHierarchy")]
        public bool active { get { return activeInHierarchy; } }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            List<GameObject> tree = Host.Tree(this);
            bool[] before = tree.Select(g => g.activeInHierarchy).ToArray();
            activeSelfValue = value;
            for (int i = 0; i < tree.Count; i++)
            {
                if (!before[i] && tree[i].activeInHierarchy) Host.Activate(tree[i]);
                else if (before[i] && !tree[i].activeInHierarchy) Host.Deactivate(tree[i]);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default(T);
        }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        /// <summary>
        /// Every ancestor is searched here, whether active or not, unlike Unity, whose
        /// GetComponentInParent without includeInactive skips inactive objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            if (c is Transform rt)
            {
                // A RectTransform replaces the plain Transform, as UI objects have.
                ((Transform)components[0]).CopyTo(rt);
                components[0] = rt;
                return rt;
            }
            components.Add(c);
            if (activeInHierarchy && c is Behaviour b) Host.Wake(b);
            return c;
        }

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws for a tag missing
        /// from the project's tag list.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            return Host.SceneObjects().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }
        /// <summary>
        /// Only whole names match here, unlike Unity, where a name containing '/' is read as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Host.SceneObjects().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }

        // Calls the method of that name on every script of this object, private ones too, as
        // Unity does. Inactive objects receive nothing.
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb && Host.Call(mb, methodName, value)) received = true;
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Transform : Component
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = Vector3.one;
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        internal void CopyTo(Transform other)
        {
            other.localPos = localPos; other.localRot = localRot; other.localScl = localScl;
            other.parentTransform = parentTransform;
            other.children.AddRange(children);
            if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(this)] = other;
            foreach (Transform c in children) c.parentTransform = other;
        }

        public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 pos = position; Quaternion rot = rotation;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            // Only world position and rotation are kept here, while Unity also changes localScale
            // so that the world scale stays the same after reparenting.
            if (worldPositionStays) { position = pos; rotation = rot; }
        }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value.Normalized(); } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }
        public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
            set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
            set { localRot = parentTransform == null ? value.Normalized() : Quaternion.Inverse(parentTransform.rotation) * value.Normalized(); }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 p = localPos + localRot * Vector3.Scale(localScl, point);
            return parentTransform == null ? p : parentTransform.TransformPoint(p);
        }
        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 p = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
            p = Quaternion.Inverse(localRot) * (p - localPos);
            return new Vector3(p.x / localScl.x, p.y / localScl.y, p.z / localScl.z);
        }
        public Vector3 TransformVector(Vector3 vector)
        {
            Vector3 v = localRot * Vector3.Scale(localScl, vector);
            return parentTransform == null ? v : parentTransform.TransformVector(v);
        }
        public Vector3 TransformVector(float x, float y, float z) { return TransformVector(new Vector3(x, y, z)); }
    }
}
