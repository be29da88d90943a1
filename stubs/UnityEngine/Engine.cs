// Stand-in for the UnityEngine engine's player loop: registers objects, sends the script messages
// (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDisable, OnDestroy), copies
// object trees for Instantiate, destroys at the end of a frame and loads the host's scenes by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<Object> s_destroyQueue = new List<Object>();
        static readonly HashSet<Component> s_awoken = new HashSet<Component>();
        static readonly HashSet<Component> s_started = new HashSet<Component>();
        static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
        static List<Component> s_deferred;
        static readonly List<AsyncOperation> s_loads = new List<AsyncOperation>();
        static float s_fixedTime;

        /// <summary>Builds the objects of a scene by name and says whether it knows that name; the host sets it.</summary>
        public static Func<string, bool> SceneBuilder;
        /// <summary>Errors logged so far, script exceptions included.</summary>
        public static int ErrorCount;
        public static string LoadedLevelName = "";

        internal static void Register(GameObject go) { s_objects.Add(go); }
        public static List<GameObject> AllObjects() { return s_objects.FindAll(g => !g.m_destroyed); }

        /// <summary>Gives a script's serialized fields of arrays, strings and serializable classes a value, as the engine does.</summary>
        internal static void InitSerializedFields(object obj)
        {
            for (Type t = obj.GetType(); t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.GetValue(obj) != null) continue;
                    if (!f.IsPublic && f.GetCustomAttribute(typeof(SerializeField)) == null) continue;
                    Type ft = f.FieldType;
                    if (ft == typeof(string)) f.SetValue(obj, "");
                    else if (ft.IsArray && ft.GetArrayRank() == 1) f.SetValue(obj, System.Array.CreateInstance(ft.GetElementType(), 0));
                    else if (Serializable(ft)) { object v = Activator.CreateInstance(ft); f.SetValue(obj, v); }
                }
            }
        }

        static bool Serializable(Type t)
        {
            return t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && t != typeof(string)
                && !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null && t.Namespace != "System";
        }

        // ---- messages ----

        static MethodInfo Find(Type type, string name, int args)
        {
            string key = type.FullName + ":" + name + ":" + args;
            MethodInfo m;
            if (s_methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
            {
                foreach (MethodInfo c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (c.Name == name && c.GetParameters().Length == args) { m = c; break; }
            }
            s_methods[key] = m;
            return m;
        }

        /// <summary>Calls a message on one component, logging what it throws as the engine does.</summary>
        public static bool Send(Component c, string name, params object[] args)
        {
            if (!(c is MonoBehaviour)) return false;
            MethodInfo m = Find(c.GetType(), name, args.Length);
            if (m == null) return false;
            // An IEnumerator Start is only called here, which builds the iterator and runs none of
            // its body, unlike Unity, which runs it as a coroutine.
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
            return true;
        }

        /// <summary>Sends a message to every enabled script on the object.</summary>
        public static void SendToObject(GameObject go, string name, params object[] args)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                var b = c as Behaviour;
                if (b != null && b.m_enabled && !c.m_destroyed) Send(c, name, args);
            }
        }

        /// <summary>While set, new objects are prefabs: kept out of the scene, never woken, only copied by Instantiate.</summary>
        public static bool BuildingPrefab;

        internal static void Wake(Component c)
        {
            if (c.gameObject.m_prefab) return;
            if (s_deferred != null) { s_deferred.Add(c); return; }
            if (!c.gameObject.m_active) return;
            Awake(c);
            Enable(c);
        }

        static void Awake(Component c)
        {
            if (!s_awoken.Add(c)) return;
            Send(c, "Awake");
        }

        static void Enable(Component c)
        {
            var b = c as Behaviour;
            if (b != null && b.m_enabled && s_awoken.Contains(c) && b.gameObject.m_active) Send(c, "OnEnable");
        }

        static void Disable(Component c)
        {
            var b = c as Behaviour;
            if (b != null && b.m_enabled && s_awoken.Contains(c)) Send(c, "OnDisable");
        }

        internal static void ActiveChanged(GameObject go)
        {
            if (go.m_prefab) return;
            foreach (Component c in go.m_components.ToArray())
            {
                if (!go.m_active) { Disable(c); continue; }
                if (s_deferred != null && s_deferred.Contains(c)) continue;
                Awake(c);
                Enable(c);
            }
            if (!go.m_active && go.GetComponent(typeof(Collider)) != null) Physics.Forget(go);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!b.gameObject.m_active || !s_awoken.Contains(b)) return;
            Send(b, b.m_enabled ? "OnEnable" : "OnDisable");
        }

        /// <summary>Objects made until EndLoad wake together, all Awake calls before any OnEnable, as in a scene load.</summary>
        public static void BeginLoad() { s_deferred = new List<Component>(); }

        public static void EndLoad()
        {
            List<Component> list = s_deferred;
            s_deferred = null;
            foreach (Component c in list) if (!c.m_destroyed && c.gameObject.m_active) Awake(c);
            foreach (Component c in list) if (!c.m_destroyed && c.gameObject.m_active) Enable(c);
        }

        // ---- instantiate and destroy ----

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject src = original is Component ? ((Component)original).gameObject : (GameObject)original;
            bool prefab = BuildingPrefab;
            BuildingPrefab = false;
            var map = new Dictionary<object, object>();
            bool outer = s_deferred == null;
            if (outer) BeginLoad();
            GameObject copy = CopyTree(src, null, map);
            foreach (KeyValuePair<object, object> p in new List<KeyValuePair<object, object>>(map))
                if (p.Key is Component && !(p.Key is Transform)) Remap(p.Value, map);
            copy.name = src.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            if (outer) EndLoad();
            BuildingPrefab = prefab;
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, m_active = src.m_active || (parent == null && src.m_prefab) };
            map[src] = go;
            Transform t = go.transform;
            t.localPosition = src.transform.localPosition;
            t.localRotation = src.transform.localRotation;
            t.localScale = src.transform.localScale;
            if (parent != null) t.AttachSilently(parent);
            map[src.transform] = t;
            foreach (Component c in src.m_components)
            {
                if (c is Transform) continue;
                // Copies every field, private and unserialized ones included, unlike Unity, whose
                // Instantiate copies only serialized fields and leaves the rest at their defaults.
                var cc = (Component)MemberwiseCopy(c);
                cc.m_gameObject = go;
                cc.m_destroyed = false;
                go.m_components.Add(cc);
                map[c] = cc;
                Wake(cc);
            }
            foreach (Transform child in src.transform.Children) CopyTree(child.gameObject, t, map);
            return go;
        }

        static readonly MethodInfo s_clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static object MemberwiseCopy(object o) { return s_clone.Invoke(o, null); }

        /// <summary>Points references into the copied tree at the copies, and copies arrays and serializable classes.</summary>
        static void Remap(object obj, Dictionary<object, object> map)
        {
            for (Type t = obj.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                if (t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)) break;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly) continue;
                    f.SetValue(obj, CopyValue(f.GetValue(obj), map));
                }
            }
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            object m;
            if (map.TryGetValue(v, out m)) return m;
            if (v is Object || v is string || v.GetType().IsValueType) return v;
            var arr = v as System.Array;
            if (arr != null)
            {
                var copy = (System.Array)arr.Clone();
                map[v] = copy;
                for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(copy.GetValue(i), map), i);
                return copy;
            }
            if (v is AnimationState || !Serializable(v.GetType())) return v;
            object c = MemberwiseCopy(v);
            map[v] = c;
            Remap(c, map);
            return c;
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !s_destroyQueue.Contains(obj)) s_destroyQueue.Add(obj);
        }

        /// <summary>Destroys what was queued this frame: an object with its children, or one component.</summary>
        public static void FlushDestroyed()
        {
            while (s_destroyQueue.Count > 0)
            {
                Object o = s_destroyQueue[0];
                s_destroyQueue.RemoveAt(0);
                if (o.m_destroyed) continue;
                var go = o as GameObject ?? (o is Transform ? ((Transform)o).gameObject : null);
                if (go != null) DestroyTree(go, true);
                else if (o is Component) DestroyComponent((Component)o);
                else o.m_destroyed = true;
            }
        }

        static void DestroyTree(GameObject go, bool top)
        {
            foreach (Transform child in go.transform.Children.ToArray()) DestroyTree(child.gameObject, false);
            if (top) go.transform.DetachSilently();
            foreach (Component c in go.m_components.ToArray()) if (!(c is Transform)) DestroyComponent(c);
            go.transform.m_destroyed = true;
            go.m_destroyed = true;
            s_objects.Remove(go);
            Physics.Forget(go);
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_destroyed) return;
            if (c.gameObject.m_active) Disable(c);
            if (s_awoken.Contains(c)) Send(c, "OnDestroy");
            c.m_destroyed = true;
            c.gameObject.m_components.Remove(c);
            s_awoken.Remove(c);
            s_started.Remove(c);
        }

        // ---- frames ----

        /// <summary>Runs one frame of dt real seconds: Start, FixedUpdate steps, Update, LateUpdate, animation and sound, OnGUI, destroys and loads.</summary>
        public static void Frame(float dt)
        {
            Time.Advance(dt);
            foreach (Behaviour b in Live()) if (s_started.Add(b)) Send(b, "Start");
            s_fixedTime += Time.deltaTime;
            // There is no cap on steps per frame here, unlike Unity, which limits a frame's fixed
            // steps by Time.maximumDeltaTime, so a long dt runs every step it covers.
            while (s_fixedTime >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
            {
                s_fixedTime -= Time.fixedDeltaTime;
                foreach (Behaviour b in Live()) Send(b, "FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
            }
            foreach (Behaviour b in Live()) if (s_started.Contains(b)) Send(b, "Update");
            foreach (Behaviour b in Live()) if (s_started.Contains(b)) Send(b, "LateUpdate");
            // Animation time moves after LateUpdate here, unlike Unity, which evaluates animation
            // between Update and LateUpdate.
            foreach (Component c in AllComponents()) if (c is Animation) ((Animation)c).Advance(Time.deltaTime); else if (c is AudioSource) ((AudioSource)c).Advance(dt);
            GUI.BeginFrame();
            // OnGUI is sent once a frame here, unlike Unity, which sends it once per GUI event, at
            // least for a layout and a repaint.
            foreach (Behaviour b in Live()) if (s_started.Contains(b)) Send(b, "OnGUI");
            GUI.EndFrame();
            Input.EndFrame();
            FlushDestroyed();
            DoLoads();
        }

        static List<Component> AllComponents()
        {
            var list = new List<Component>();
            foreach (GameObject go in s_objects.ToArray()) if (!go.m_destroyed && go.m_active) list.AddRange(go.m_components);
            return list;
        }

        static IEnumerable<Behaviour> Live()
        {
            foreach (Component c in AllComponents())
            {
                var b = c as MonoBehaviour;
                if (b != null && b.m_enabled && !b.m_destroyed && b.gameObject.m_active && s_awoken.Contains(b)) yield return b;
            }
        }

        // ---- scenes ----

        /// <summary>How long an asynchronous load takes, in seconds of real time.</summary>
        public static float AsyncLoadSeconds = 0.5f;

        internal static AsyncOperation QueueLoad(string name, bool additive, bool async)
        {
            var op = new AsyncOperation { m_scene = name, m_additive = additive, m_readyAt = Time.realtimeSinceStartup + (async ? AsyncLoadSeconds : 0f) };
            s_loads.Add(op);
            return op;
        }

        /// <summary>Loads the queued scenes whose time has come: a plain load first destroys every object there is.</summary>
        public static void DoLoads()
        {
            foreach (AsyncOperation op in s_loads.ToArray())
            {
                if (op.m_readyAt > Time.realtimeSinceStartup) continue;
                s_loads.Remove(op);
                LoadNow(op.m_scene, op.m_additive);
                op.isDone = true;
            }
        }

        /// <summary>A fresh start of the game: no object, no load pending, no finger down, and time running.</summary>
        public static void Restart()
        {
            foreach (GameObject go in s_objects.ToArray()) if (go.transform.parent == null) QueueDestroy(go);
            FlushDestroyed();
            LoadedLevelName = "";
            s_loads.Clear();
            Input.Reset();
            Time.timeScale = 1f;
        }

        public static void LoadNow(string name, bool additive)
        {
            if (!additive)
            {
                // Every root object goes here, unlike Unity, which keeps objects marked with
                // DontDestroyOnLoad.
                foreach (GameObject go in s_objects.ToArray()) if (go.transform.parent == null) QueueDestroy(go);
                FlushDestroyed();
            }
            BeginLoad();
            bool known = SceneBuilder != null && SceneBuilder(name);
            EndLoad();
            if (!known)
            {
                Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            if (!additive) LoadedLevelName = name;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
