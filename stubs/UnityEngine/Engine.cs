// Stand-in for the Unity engine: the frame loop, object registry, scenes, time, application, logging.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static float FrameTime = 1 / 30f;
        public static bool AssetMode;
        public static Action<string> Log = Console.WriteLine;

        static readonly List<GameObject> live = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<(MonoBehaviour mb, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(GameObject a, GameObject b)> contacts = new List<(GameObject, GameObject)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string pendingLoad;
        static bool building;
        static float fixedAcc;

        public static void Reset()
        {
            live.Clear(); behaviours.Clear(); pendingDestroy.Clear(); scenes.Clear(); invokes.Clear(); contacts.Clear();
            pendingLoad = null; building = false; AssetMode = false; fixedAcc = 0;
            Resources.registry.Clear();
            Input.Reset();
            GUI.Reset();
            Time.timeScale = 1; Time.time = 0; Time.realtimeSinceStartup = 0; Time.frameCount = 0;
            Application.loadedLevel = -1; Application.loadedLevelName = ""; Application.Quitted = false;
            // Reseeding with a fixed seed makes every run produce the same Random sequence. Unity
            // seeds its generator differently on each launch.
            Random.rng = new System.Random(12345);
            PlayerPrefs.loaded = false;
        }

        public static void RegisterScene(string name, Action build) => scenes.Add((name, build));

        public static void LoadSceneNow(string name)
        {
            Application.LoadLevel(name);
            EndOfFrame();
        }

        public static IEnumerable<GameObject> AllObjects => live.Where(g => !g.destroyed).ToArray();
        internal static IEnumerable<GameObject> LiveNewestFirst() => Enumerable.Reverse(live.ToArray()).Where(g => !g.destroyed);

        public static GameObject Find(string name)
        {
            string n = name.ToLower();
            return LiveNewestFirst().FirstOrDefault(g => g.name.ToLower() == n && g.activeInHierarchy);
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Step();
        }

        public static void Step()
        {
            Time.frameCount++;
            Time.frameDelta = FrameTime * Time.timeScale;
            Time.time += Time.frameDelta;
            // Real time here advances by a fixed FrameTime on each Step, whatever timeScale is.
            // Unity's realtimeSinceStartup follows the wall clock instead.
            Time.realtimeSinceStartup += FrameTime;
            Input.NextFrame();
            foreach (var mb in behaviours.ToArray())
                if (!mb.started && mb.awoken && Runs(mb)) { mb.started = true; Call(mb, "Start"); }
            fixedAcc += Time.frameDelta;
            while (fixedAcc >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
            {
                fixedAcc -= Time.fixedDeltaTime;
                Time.inFixed = true;
                try { Broadcast("FixedUpdate"); } finally { Time.inFixed = false; }
            }
            Broadcast("Update");
            foreach (var inv in invokes.Where(i => i.due <= Time.time + 1e-5f).ToArray())
            {
                invokes.Remove(inv);
                if (!inv.mb.destroyed && inv.mb.gameObject.activeInHierarchy) Call(inv.mb, inv.method);
            }
            foreach (var (a, b) in contacts.ToArray())
            {
                if (a.destroyed || b.destroyed) { contacts.Remove((a, b)); continue; }
                Touch(a, b, "Stay"); Touch(b, a, "Stay");
            }
            Broadcast("LateUpdate");
            GUI.Drawn.Clear();
            Broadcast("OnGUI");
            EndOfFrame();
        }

        static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

        static void Broadcast(string message)
        {
            // Like Unity, one switched on during this pass waits for the next pass.
            foreach (var mb in behaviours.Where(b => b.started && Runs(b)).ToArray()) if (Runs(mb)) Call(mb, message);
        }

        static void EndOfFrame()
        {
            while (pendingDestroy.Count > 0)
            {
                var list = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (var o in list) Kill(o);
            }
            Sweep();
            if (pendingLoad == null) return;
            string name = pendingLoad;
            pendingLoad = null;
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0) { Debug.LogError("Level '" + name + "' couldn't be loaded because it is not in the scene list"); return; }
            foreach (var g in live.ToArray()) if (!g.destroyed && g.transform.parent == null && !g.keep) Kill(g);
            Sweep();
            invokes.RemoveAll(i => i.mb.destroyed);
            Application.loadedLevel = index;
            Application.loadedLevelName = name;
            building = true;
            try { scenes[index].build(); }
            finally { building = false; }
            foreach (var mb in behaviours.ToArray()) if (!mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy) Awake(mb);
        }

        static void Sweep()
        {
            live.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
        }

        internal static void Destroy(Object obj)
        {
            if (!(obj is null) && !obj.destroyed && !pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
        }

        static void Kill(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (var k in g.transform.kids.ToArray()) Kill(k.gameObject);
                foreach (var c in g.comps.ToArray()) KillComponent(c);
                g.destroyed = true;
                g.transform.Attach(null);
            }
            else if (o is Transform) Debug.LogError("Can't destroy Transform component of '" + o.name + "'.");
            else if (o is Component c) { KillComponent(c); c.gameObject.comps.Remove(c); }
            else o.destroyed = true;
        }

        static void KillComponent(Component c)
        {
            if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
            c.destroyed = true;
        }

        internal static void Created(GameObject g)
        {
            if (!g.asset) live.Add(g);
        }

        internal static void MakeAsset(GameObject root)
        {
            foreach (Transform t in root.transform.Tree())
            {
                t.gameObject.asset = true;
                live.Remove(t.gameObject);
                foreach (var c in t.gameObject.comps) if (c is MonoBehaviour mb) behaviours.Remove(mb);
            }
        }

        // A new component: serialized public strings start as "" (as Unity's serializer leaves them); live
        // behaviours are registered and, on an active object outside a scene build, get Awake at once.
        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (f.FieldType == typeof(string) && f.GetValue(c) == null && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(c, "");
            if (c.gameObject.asset) return;
            behaviours.Add(mb);
            if (!building && c.gameObject.activeInHierarchy) Awake(mb);
        }

        static void Awake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake");
        }

        internal static void AwakeTree(GameObject root)
        {
            if (root.asset || building || !root.activeInHierarchy) return;
            foreach (Transform t in root.transform.Tree(false))
                foreach (var c in t.gameObject.comps.ToArray())
                    if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed) Awake(mb);
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float delay) => invokes.Add((mb, method, Time.time + delay));
        internal static void CancelInvoke(MonoBehaviour mb, string method) => invokes.RemoveAll(i => i.mb == mb && (method == null || i.method == method));

        // Calls a message method (any access modifier, found on the type or its bases); false if the type has none.
        internal static bool Call(MonoBehaviour mb, string name, object arg = null)
        {
            Type type = mb.GetType();
            if (!methods.TryGetValue((type, name), out var m))
            {
                for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
                methods[(type, name)] = m;
            }
            if (m == null) return false;
            try { m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { Log("Exception in " + type.Name + "." + name + ": " + e.InnerException); }
            return true;
        }

        public static void BeginContact(GameObject a, GameObject b)
        {
            contacts.Add((a, b));
            Touch(a, b, "Enter"); Touch(b, a, "Enter");
        }

        public static void EndContact(GameObject a, GameObject b)
        {
            if (contacts.Remove((a, b)) || contacts.Remove((b, a))) { Touch(a, b, "Exit"); Touch(b, a, "Exit"); }
        }

        /// <summary>
        /// Each phase sends both the OnTrigger and the OnCollision message to every script on self.
        /// If other lacks a Collider, one is added to it, and the single contact point sits at
        /// other's position with an upward normal. Unity sends only one of the two messages,
        /// depending on whether a collider is a trigger, adds no components, and takes its contact
        /// points from the physics simulation.
        /// </summary>
        static void Touch(GameObject self, GameObject other, string phase)
        {
            if (self.destroyed || other.destroyed || !self.activeInHierarchy) return;
            Collider col = other.GetComponent<Collider>() ?? other.AddComponent<Collider>();
            var collision = new Collision { rigidbody = other.GetComponent<Rigidbody>(), transform = other.transform, collider = col,
                contacts = new[] { new ContactPoint { normal = Vector3.up, point = other.transform.position } } };
            foreach (var mb in self.comps.OfType<MonoBehaviour>().ToArray())
            {
                if (mb.destroyed) continue;
                Call(mb, "OnTrigger" + phase, col);
                Call(mb, "OnCollision" + phase, collision);
            }
        }

        // Instantiate: copies the hierarchy, remaps references into it, then wakes the copy.
        internal static Object Clone(Object original)
        {
            if (original is null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) { var o = original.ShallowCopy(); o.name = original.name + "(Clone)"; return o; }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            GameObject copy = CloneObject(src, null, map, pairs);
            copy.transform.lp = src.transform.position;
            copy.transform.lr = src.transform.rotation;
            copy.transform.ls = src.transform.lossyScale;
            copy.name = src.name + "(Clone)";
            foreach (var (from, to) in pairs) CopyFields(from, to, map);
            AwakeTree(copy);
            return map[original];
        }

        static GameObject CloneObject(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var g = new GameObject(src.name) { self = src.self, layer = src.layer, tag = src.tag, keep = false };
            map[src] = g;
            map[src.transform] = g.transform;
            g.transform.lp = src.transform.lp; g.transform.lr = src.transform.lr; g.transform.ls = src.transform.ls;
            g.transform.Attach(parent);
            foreach (var c in src.comps)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = c is MonoBehaviour ? (Component)Activator.CreateInstance(c.GetType(), true) : (Component)c.ShallowCopy();
                n.go = g;
                g.comps.Add(n);
                map[c] = n;
                pairs.Add((c, n));
                if (n is MonoBehaviour mb) { mb.awoken = mb.started = false; if (!g.asset) behaviours.Add(mb); }
            }
            foreach (var k in src.transform.kids) CloneObject(k.gameObject, g.transform, map, pairs);
            return g;
        }

        // Engine components keep all their state; scripts get their serialized (public) fields.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (!(to is MonoBehaviour mb)) { to.Cloned(); return; }
            mb.enabled = ((MonoBehaviour)from).enabled;
            // Only public fields are copied. Unity also copies private fields marked
            // SerializeField.
            for (Type t = to.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && Serializable(f.FieldType))
                        f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, map));
        }

        static bool Serializable(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || t.Namespace == "UnityEngine" && t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType && !t.IsAbstract && !(t.Namespace ?? "").StartsWith("System");
        }

        static object CopyValue(object v, Type t, Dictionary<Object, Object> map)
        {
            if (t == typeof(string)) return v ?? "";
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (v == null) return t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : typeof(Object).IsAssignableFrom(t) ? null : Activator.CreateInstance(t);
            if (v is Array a)
            {
                var r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), t.GetElementType(), map), i);
                return r;
            }
            if (v is IList list)
            {
                var r = (IList)Activator.CreateInstance(t);
                foreach (var x in list) r.Add(CopyValue(x, t.GetGenericArguments()[0], map));
                return r;
            }
            if (t.IsPrimitive || t.IsEnum || t.IsValueType && t.Namespace == "UnityEngine") return v;
            object copy = Activator.CreateInstance(t, true);
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute)) && Serializable(f.FieldType))
                    f.SetValue(copy, CopyValue(f.GetValue(v), f.FieldType, map));
            return copy;
        }
    }

    public static class Time
    {
        internal static float frameDelta;
        internal static bool inFixed;
        public static float deltaTime => inFixed ? fixedDeltaTime : frameDelta;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1;
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 800;
        public static int height { get; set; } = 480;
    }

    public static class SystemInfo
    {
        public static int systemMemorySize { get; set; } = 1024;
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

    public static class Application
    {
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName { get; internal set; } = "";
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
        public static bool Quitted { get; internal set; }
        public static void LoadLevel(string name) => Engine.pendingLoad = name;
        /// <summary>
        /// This only sets Quitted and logs. Unity's Quit closes the running player.
        /// </summary>
        public static void Quit() { Quitted = true; Engine.Log("Application.Quit()"); }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(message?.ToString() ?? "Null");
        public static void LogWarning(object message) => Engine.Log("Warning: " + (message?.ToString() ?? "Null"));
        public static void LogError(object message) => Engine.Log("Error: " + (message?.ToString() ?? "Null"));
    }
}
