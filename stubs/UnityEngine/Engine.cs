// Stand-in for the Unity player loop: the scene's objects, life cycle calls, cloning, destruction and the frame step.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Length of one host frame in seconds.</summary>
        public const float Step = 1f / 60f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<Object> pending = new List<Object>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static int counter;

        /// <summary>
        /// Unloads the scene as a scene load does (OnDisable, then OnDestroy) and empties the engine's
        /// clocks, input and saves cache, as a fresh start does.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject root in objects.Where(go => go.transform.parent == null).ToArray()) DestroyNow(root);
            objects.Clear();
            behaviours.Clear();
            pending.Clear();
            Physics.Clear();
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Reload();
            UICamera.pressedObject = null;
        }

        /// <summary>Keeps a built object out of the scene, as a prefab asset: no life cycle, not found.</summary>
        public static void MakePrefab(GameObject go) { go.isPrefab = true; }

        /// <summary>Runs one frame of the player loop.</summary>
        public static void Frame()
        {
            Time.Advance(Step);
            RunStarts();
            // FixedUpdate and the physics step run exactly once per frame, on the frame's own
            // deltaTime, unlike Unity, which runs them zero or more times per frame on a separate
            // fixed timestep.
            if (Time.deltaTime > 0f)
            {
                Each("FixedUpdate");
                Physics.Simulate(Time.deltaTime);
            }
            Each("Update");
            foreach (MonoBehaviour m in behaviours.OfType<MonoBehaviour>().Where(m => m.routines.Count > 0).ToArray())
            {
                foreach (Coroutine c in m.routines.ToArray())
                {
                    if (c.Ready) c.Step();
                }
                m.routines.RemoveAll(c => c.done);
            }
            Each("LateUpdate");
            while (pending.Count > 0)
            {
                Object obj = pending[0];
                pending.RemoveAt(0);
                DestroyNow(obj);
            }
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        /// <summary>The scene's active objects, read as they are: callers that change the scene take a copy.</summary>
        internal static IEnumerable<GameObject> Live()
        {
            return objects.Where(g => g.activeInHierarchy);
        }

        internal static T[] LiveComponents<T>() where T : Component
        {
            return Live().SelectMany(g => g.components.OfType<T>()).Where(c => !c.destroyed).ToArray();
        }

        static void RunStarts()
        {
            Behaviour next;
            while ((next = behaviours.FirstOrDefault(b => b.isOn && !b.started)) != null)
            {
                next.started = true;
                Call(next, "Start", null);
            }
        }

        static void Each(string method)
        {
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (b.isOn && b.started && !b.destroyed) Call(b, method, null);
            }
        }

        /// <summary>
        /// Brings the life cycle of go (and its children) in line with its activation: every script
        /// of a hierarchy that becomes active wakes first, then those still active are enabled.
        /// </summary>
        internal static void Refresh(GameObject go, bool recurse = true)
        {
            List<Behaviour> tree = new List<Behaviour>();
            Gather(go, recurse, tree);
            foreach (Behaviour b in tree.Where(b => !b.awoken && b.gameObject.activeInHierarchy).ToArray())
            {
                b.awoken = true;
                if (!b.destroyed) Call(b, "Awake", null);
            }
            foreach (Behaviour b in tree)
            {
                bool on = b.gameObject.activeInHierarchy && b.enabledFlag && b.awoken && !b.destroyed;
                if (on != b.isOn)
                {
                    b.isOn = on;
                    Call(b, on ? "OnEnable" : "OnDisable", null);
                }
                if (!b.gameObject.activeInHierarchy && b is MonoBehaviour) ((MonoBehaviour)b).StopAllCoroutines();
            }
        }

        static void Gather(GameObject go, bool recurse, List<Behaviour> tree)
        {
            foreach (Behaviour b in go.components.OfType<Behaviour>().Where(b => !b.destroyed))
            {
                if (b.order == 0)
                {
                    b.order = ++counter;
                    behaviours.Add(b);
                }
                tree.Add(b);
            }
            if (recurse) foreach (Transform child in go.transform.children.ToArray()) Gather(child.gameObject, true, tree);
        }

        /// <summary>Calls the method of that name on target's class or its bases, any visibility.</summary>
        internal static bool Call(Component target, string name, object arg, Action<object> result = null)
        {
            MethodInfo m = Find(target.GetType(), name);
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
            try
            {
                object r = m.Invoke(target, args);
                if (result != null) result(r);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }

        static MethodInfo Find(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(Behaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length <= 1);
            }
            methods[key] = found;
            return found;
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = CopyTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            }
            root.name = source.name + "(Clone)";
            root.transform.localPosition = position ?? source.transform.position;
            root.transform.localRotation = rotation ?? source.transform.rotation;
            root.isPrefab = false;
            Refresh(root);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.isPrefab = true;
            copy.activeFlag = source.activeFlag;
            copy.tag = source.tag;
            copy.layer = source.layer;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                Component d = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(d);
                map[c] = d;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.isPrefab = false;
                childCopy.transform.SetParentLocal(copy.transform);
                childCopy.transform.localPosition = child.localPosition;
                childCopy.transform.localRotation = child.localRotation;
                childCopy.transform.localScale = child.localScale;
            }
            copy.transform.localScale = source.transform.localScale;
            return copy;
        }

        static void CopyFields(Object source, Object target, Dictionary<Object, Object> map)
        {
            if (source is Behaviour) ((Behaviour)target).enabledFlag = ((Behaviour)source).enabledFlag;
            for (Type t = source.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                    if (!serialized || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    object value = f.GetValue(source);
                    Object mapped;
                    if (value is Object && map.TryGetValue((Object)value, out mapped)) value = mapped;
                    // Each value is assigned as it is, so a list or other reference field on the
                    // clone is the same instance as on the original, unlike Unity, which
                    // serializes such fields and gives the clone its own copies; only references
                    // into the cloned tree are remapped.
                    f.SetValue(target, value);
                }
            }
        }

        internal static void DestroyLater(Object obj)
        {
            if (obj != null && !pending.Contains(obj)) pending.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            // A Transform passed here is silently left alone, unlike Unity, which logs an error
            // when asked to destroy one.
            GameObject go = obj as GameObject;
            if (go != null)
            {
                List<GameObject> tree = new List<GameObject>();
                Gather(go.transform, tree);
                foreach (GameObject g in tree) foreach (Component c in g.components.ToArray()) Disable(c);
                foreach (GameObject g in tree) foreach (Component c in g.components.ToArray()) Remove(c);
                go.transform.Detach();
                foreach (GameObject g in tree)
                {
                    g.destroyed = true;
                    objects.Remove(g);
                }
            }
            else if (!(obj is Transform))
            {
                Component c = (Component)obj;
                Disable(c);
                Remove(c);
                c.gameObject.components.Remove(c);
            }
        }

        static void Gather(Transform t, List<GameObject> tree)
        {
            tree.Add(t.gameObject);
            foreach (Transform child in t.children) Gather(child, tree);
        }

        static void Disable(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b == null) return;
            if (b.isOn)
            {
                b.isOn = false;
                Call(b, "OnDisable", null);
            }
            if (b is MonoBehaviour) ((MonoBehaviour)b).StopAllCoroutines();
        }

        static void Remove(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b != null && b.awoken && !b.destroyed) Call(b, "OnDestroy", null);
            c.destroyed = true;
            if (b != null) behaviours.Remove(b);
        }
    }
}
