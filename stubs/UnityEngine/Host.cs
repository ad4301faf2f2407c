// Stand-in for the Unity player loop. Unity is not rebuilt: a host (the example, a test) builds a scene's
// objects in code and calls Host.Step to run frames: Start before a script's first Update, then Update,
// Invoke/InvokeRepeating and LateUpdate, as the engine orders them. Stand-in only; Unity has no such class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Action> later = new List<Action>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

        class Invocation { public MonoBehaviour target; public string method; public float due; public float repeat; }

        /// <summary>Runs one frame of deltaTime seconds.</summary>
        public static void Step(float deltaTime = 0.02f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;
            Action[] due = later.ToArray();
            later.Clear();
            foreach (Action a in due) Guard(a);
            List<Behaviour> pending;
            while ((pending = Behaviours().Where(b => b.awoken && !b.started && b.isActiveAndEnabled).ToList()).Count > 0)
            {
                foreach (Behaviour b in pending)
                {
                    if (b.started || !b.isActiveAndEnabled) continue;
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (Behaviour b in Behaviours().ToList()) if (b.started && b.isActiveAndEnabled) Call(b, "Update");
            foreach (Invocation inv in invokes.ToList())
            {
                if (!invokes.Contains(inv) || inv.due > Time.time + 1e-5f) continue;
                if (!inv.target) { invokes.Remove(inv); continue; }
                if (inv.repeat > 0) inv.due += inv.repeat; else invokes.Remove(inv);
                if (inv.target.gameObject.activeInHierarchy) Call(inv.target, inv.method);
            }
            foreach (Behaviour b in Behaviours().ToList()) if (b.started && b.isActiveAndEnabled) Call(b, "LateUpdate");
            Input.EndFrame();
        }

        /// <summary>Runs frames of deltaTime seconds until the given time has passed.</summary>
        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-5f; t += deltaTime) Step(deltaTime);
        }

        /// <summary>Runs an action at the start of the next frame (an SDK's callback, say).</summary>
        public static void Later(Action action) { later.Add(action); }

        /// <summary>Makes an object outside every scene, as a prefab: it gets no messages and is
        /// not found; Instantiate copies it into the scene.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, true); }

        /// <summary>Destroys every object and clears the frame clock, input and pending calls.</summary>
        public static void Reset()
        {
            foreach (GameObject go in scene.ToList()) Destroy(go);
            scene.Clear(); later.Clear(); invokes.Clear();
            Time.time = 0; Time.frameCount = 0; Time.deltaTime = 0.02f;
            Input.Clear();
            Resources.Clear();
            Application.Clear();
            SceneManagement.SceneManager.Clear();
            Debug.Messages.Clear();
        }

        internal static void Register(GameObject go) { scene.Add(go); }
        internal static IEnumerable<GameObject> SceneObjects() { return scene.Where(g => !g.destroyed).ToList(); }
        static IEnumerable<Behaviour> Behaviours()
        {
            return SceneObjects().SelectMany(g => g.components.OfType<Behaviour>().ToList());
        }

        // The object and all its descendants, parents first.
        internal static List<GameObject> Tree(GameObject root)
        {
            var list = new List<GameObject> { root };
            for (int i = 0; i < list.Count; i++)
                foreach (Transform c in list[i].transform.children) list.Add(c.gameObject);
            return list;
        }

        internal static void Activate(GameObject go)
        {
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
            {
                if (!b.awoken) Wake(b);
                else if (b.enabled) Call(b, "OnEnable");
            }
        }
        internal static void Deactivate(GameObject go)
        {
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
                if (b.awoken && b.enabled) Call(b, "OnDisable");
        }
        internal static void Wake(Behaviour b)
        {
            b.awoken = true;
            Call(b, "Awake");
            if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        // Calls a script's method by name, private ones too, with no argument or the one given.
        // An exception is logged and the caller goes on, as in Unity. Returns whether a method was found.
        internal static bool Call(Component target, string name, object arg = null)
        {
            MethodInfo m = Find(target.GetType(), name, arg);
            if (m == null) return false;
            Guard(() => m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }));
            return true;
        }

        static MethodInfo Find(Type type, string name, object arg)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo[] found))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(mi => mi.Name == name && mi.GetParameters().Length <= 1));
                methods[(type, name)] = found = list.ToArray();
            }
            foreach (MethodInfo m in found)
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) return m;
            }
            return found.FirstOrDefault(m => m.GetParameters().Length == 0);
        }

        internal static void Guard(Action action)
        {
            try { action(); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { target = target, method = method, due = Time.time + time, repeat = repeat });
        }

        /// <summary>
        /// Destruction happens at once. OnDisable and OnDestroy run inside this call, and the
        /// objects are gone from the scene list when it returns. Unity's Object.Destroy instead
        /// waits until after the current frame's update loop.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                Transform p = go.transform.parent;
                if (p != null) p.children.Remove(go.transform);
                foreach (GameObject g in Tree(go))
                {
                    if (g.activeInHierarchy) Deactivate(g);
                    foreach (Component c in g.components) { if (c is Behaviour b && b.awoken) Call(b, "OnDestroy"); c.destroyed = true; }
                    g.destroyed = true;
                }
                scene.RemoveAll(g => g.destroyed);
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b && b.awoken) Call(b, "OnDestroy");
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        // Scene loading: every object of the scene is destroyed.
        internal static void Unload()
        {
            foreach (GameObject go in scene.ToList())
                if (!go.destroyed && go.transform.parent == null) Destroy(go);
            invokes.RemoveAll(i => !i.target);
        }

        // Instantiate: copies the object with its children and components. Fields that point inside the
        // copied object point at the copy; serializable plain classes and arrays are copied too.
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) return original;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();
            var copies = new List<GameObject>();
            foreach (GameObject g in Tree(source))
            {
                var copy = new GameObject(g == source ? g.name + "(Clone)" : g.name, false);
                copy.tag = g.tag; copy.activeSelfValue = false;
                copy.components.Clear();
                foreach (Component c in g.components)
                {
                    var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                    cc.owner = copy;
                    copy.components.Add(cc);
                    map[c] = cc;
                    pairs.Add((c, cc));
                }
                map[g] = copy;
                copies.Add(copy);
            }
            foreach (var (from, to) in pairs) CopyFields(from, to, from.GetType(), map);
            for (int i = 0; i < copies.Count; i++)
            {
                Transform src = Tree(source)[i].transform;
                Transform dst = copies[i].transform;
                dst.localPosition = src.localPosition; dst.localRotation = src.localRotation; dst.localScale = src.localScale;
                if (i > 0) { dst.parentTransform = (Transform)map[src.parent]; dst.parentTransform.children.Add(dst); }
            }
            Transform root = copies[0].transform;
            if (parent != null) { root.parentTransform = parent; parent.children.Add(root); }
            if (position.HasValue) root.position = position.Value;
            if (rotation.HasValue) root.rotation = rotation.Value;
            foreach (GameObject c in copies) scene.Add(c);
            List<GameObject> tree = Tree(source);
            for (int i = 0; i < copies.Count; i++) copies[i].activeSelfValue = tree[i].activeSelfValue;
            foreach (GameObject c in copies) if (c.activeInHierarchy) Activate(c);
            return (Object)map[original];
        }

        static void CopyFields(object from, object to, Type type, Dictionary<object, object> map)
        {
            // Copies every instance field that is neither readonly nor marked NonSerialized,
            // private fields included. Unity's Instantiate copies only the fields it serializes,
            // meaning public fields or those marked SerializeField.
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized && !f.IsInitOnly) f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType && !value.GetType().IsGenericType) return value;
            if (value is Object o) return map.TryGetValue(o, out object mapped) ? mapped : o;
            if (value is Array a)
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (value.GetType().IsSerializable && !(value is Delegate))
            {
                object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(value.GetType());
                CopyFields(value, copy, value.GetType(), map);
                return copy;
            }
            return value;
        }
    }
}
