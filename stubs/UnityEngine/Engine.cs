// Stand-in for the Unity player loop: keeps the live objects, runs the life cycle (Awake, Start,
// Update) in Unity's order, coroutines, Invoke, end-of-frame Destroy and scene loading through the
// builders the host registers. Not part of Unity's API: the host and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const string DontDestroyScene = "DontDestroyOnLoad";
        /// <summary>
        /// Each Step advances time by this fixed 0.02 s times timeScale, so at timeScale 0.5 a Step
        /// adds 0.01 s; in Unity, by contrast, deltaTime is the measured length of the last frame.
        /// </summary>
        public const float FrameStep = 0.02f;

        /// <summary>The scene builders, by scene name (matched ignoring case).</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Raised for every script exception and engine error, as Unity's console shows them.</summary>
        public static event Action<string> Problem;
        public static string ActiveScene = "";
        public static bool QuitRequested;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingScene;
        static bool building;
        static int tick, frameEndTick;

        internal static float time, deltaTime = FrameStep, timeScale = 1f;
        internal static int frameCount;

        /// <summary>Clears every object and all time and input state (a fresh start of the player).</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) DestroyNow(go);
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); keys.Clear();
            time = 0f; timeScale = 1f; deltaTime = FrameStep; frameCount = 0;
            pendingScene = null; ActiveScene = ""; QuitRequested = false; Application.OpenedUrls.Clear();
            PlayerPrefs.Reload();
            Advertisements.Advertisement.Shown.Clear();
            UM_InAppPurchaseManager.Client.Reset();
        }

        internal static void Report(string problem)
        {
            Debug.Write("ERROR", problem);
            Problem?.Invoke(problem);
        }

        // ---- objects ----
        internal static void Register(GameObject go)
        {
            go.sceneName = ActiveScene;
            objects.Add(go);
        }
        /// <summary>Every component of the given type on a live object, active or not, in creation order.</summary>
        public static List<T> AllComponents<T>()
        {
            return Live().SelectMany(g => g.components.OfType<T>()).ToList();
        }

        /// <summary>Takes an object and its children out of the scene: a prefab that only Instantiate uses.</summary>
        public static void MakePrefab(GameObject go)
        {
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
            {
                objects.Remove(t.gameObject);
                foreach (Component c in t.gameObject.components) if (c is MonoBehaviour mb) behaviours.Remove(mb);
            }
        }

        internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed).ToList(); }
        internal static Transform TransformOf(Object o)
        {
            if (o is GameObject g) return g.transform;
            if (o is Component c) return c.transform;
            return null;
        }

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                behaviours.Add(mb);
                // Inside a scene builder or Instantiate, Awake is held back until the whole build
                // finishes. A runtime AddComponent in Unity, by contrast, calls Awake at once on
                // an active object, so code in a builder sees no Awake until the builder returns.
                if (!building && c.gameObject.activeInHierarchy) Awake(mb);
            }
        }

        internal static void ActiveChanged(GameObject go)
        {
            if (building) return;
            if (go.activeInHierarchy) AwakePending(go.GetComponentsInChildren<MonoBehaviour>(true));
            else foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true)) StopCoroutines(mb, null);
        }

        /// <summary>Wakes the given scripts that are active and not awake yet: all of them after a scene
        /// is built; only its own hierarchy when an object is activated or instantiated, as in Unity.</summary>
        static void AwakePending(IEnumerable<MonoBehaviour> candidates)
        {
            foreach (MonoBehaviour mb in candidates.ToList())
                if (!mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy) Awake(mb);
        }

        static void Awake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake");
        }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(type, name)] = m;
        }

        static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = Method(mb.GetType(), name);
            if (m == null) return;
            object result = Guard(() => m.Invoke(mb, null));
            // Any method that returns an IEnumerator is run as a coroutine here, including Update.
            // Unity rejects an Update written as a coroutine with an error.
            if (result is IEnumerator routine) mb.StartCoroutine(routine);
        }

        /// <summary>Runs script code as Unity does: an exception is logged and the frame goes on.</summary>
        internal static object Guard(Func<object> action)
        {
            try { return action(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Report(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
                return null;
            }
        }
        internal static void Guard(Action action) { Guard(() => { action(); return null; }); }

        // ---- Instantiate ----
        internal static Object Clone(Object original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
            bool wasBuilding = building;
            building = true;
            GameObject copy = CloneTree(source, parent, map);
            copy.name = source.name + "(Clone)";
            foreach (Object o in map.Values.ToList()) if (o is Component c && !(o is Transform)) Remap(c, map);
            building = wasBuilding;
            if (!building && copy.activeInHierarchy) AwakePending(copy.GetComponentsInChildren<MonoBehaviour>(true));
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = src.transform is RectTransform ? new GameObject(src.name, typeof(RectTransform)) : new GameObject(src.name);
            go.tag = src.tag; go.active = src.active;
            Transform t = go.transform, s = src.transform;
            var children = s.children.Where(c => !c.destroyed).ToList(); // before parenting: the parent may be src itself
            t.localPosition = s.localPosition; t.localScale = s.localScale;
            if (s is RectTransform rs && t is RectTransform rt)
            {
                rt.sizeDelta = rs.sizeDelta; rt.anchorMin = rs.anchorMin; rt.anchorMax = rs.anchorMax;
            }
            if (parent != null) t.SetParent(parent, false);
            map[src] = go; map[s] = t;
            foreach (Component c in src.components.Skip(1).Where(c => !c.destroyed))
            {
                var copy = (Component)c.CloneMembers();
                copy.owner = go;
                if (copy is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
                go.components.Add(copy);
                map[c] = copy;
                ComponentAdded(copy);
            }
            foreach (Transform child in children) CloneTree(child.gameObject, t, map);
            return go;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type type = c.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(c, Remapped(f.GetValue(c), map));
        }

        static object Remapped(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o: return map.TryGetValue(o, out Object m) ? m : o;
                case Events.UnityEventBase e: return e.Copy(target => target is Object t && map.TryGetValue(t, out Object n) ? n : target);
                case Array a:
                    var array = (Array)a.Clone();
                    for (int i = 0; i < array.Length; i++) array.SetValue(Remapped(array.GetValue(i), map), i);
                    return array;
                case IList l when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var list = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in l) list.Add(Remapped(item, map));
                    return list;
                default: return value;
            }
        }

        // ---- Destroy ----
        internal static void Destroy(Object obj, float delay)
        {
            if (obj) destroys.Add((obj, time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
                foreach (Component c in go.components) Drop(c);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Transform t) DestroyNow(t.gameObject);
            else if (obj is Component c)
            {
                Drop(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void Drop(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb, null);
                invokes.RemoveAll(i => i.owner == (object)mb);
                behaviours.Remove(mb);
            }
        }

        // ---- coroutines and Invoke ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (owner.destroyed || !owner.gameObject.activeInHierarchy)
            {
                Report(owner.destroyed ? "MissingReferenceException: The object of type '" + owner.GetType().Name + "' has been destroyed but you are still trying to access it."
                    : "Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, root = routine };
            co.stack.Push(routine);
            coroutines.Add(co);
            Resume(co);
            return co;
        }

        static void Resume(Coroutine co)
        {
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool moved = false;
                Guard(() => { moved = top.MoveNext(); });
                if (co.done) return;
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) Finish(co);
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested) { co.stack.Push(nested); continue; }
                if (current is Coroutine other && other.done) continue;
                co.wait = current;
                co.yieldFrame = frameCount;
                co.yieldTick = tick;
                if (current is WaitForSeconds w) co.resumeAt = time + w.seconds;
                return;
            }
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
        }

        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine co in coroutines.ToList())
                if (co.owner == (object)owner && (routine == null || co.root == routine))
                    Finish(co);
        }

        static void RunCoroutines(bool endOfFrame, int since = 0)
        {
            int phase = ++tick;
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.done || co.yieldTick >= phase || co.yieldTick < since) continue;
                bool ready;
                if (co.wait is WaitForEndOfFrame) ready = endOfFrame;
                else if (endOfFrame || co.yieldFrame >= frameCount) ready = false;
                else if (co.wait is WaitForSeconds) ready = time >= co.resumeAt;
                else if (co.wait is Coroutine other) ready = other.done;
                else ready = true;
                if (ready) Resume(co);
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add((owner, method, time + delay));
        }

        static void RunInvokes()
        {
            foreach (var inv in invokes.ToList())
            {
                if (inv.at > time || !invokes.Remove(inv)) continue;
                if (!inv.owner.destroyed) Call(inv.owner, inv.method);
            }
        }

        // ---- frames ----
        /// <summary>Presses a key for the next frame only.</summary>
        public static void PressKey(KeyCode key) { keys.Add(key); }
        internal static bool KeyDown(KeyCode key) { return keys.Contains(key); }

        public static void Step()
        {
            // A tap between frames belongs to the frame just run: its destroys and end-of-frame waits end that frame.
            DestroyDue();
            RunCoroutines(true, frameEndTick);
            frameCount++;
            deltaTime = FrameStep * timeScale;
            time += deltaTime;
            StartPending();
            // Only Update is called each frame: no FixedUpdate or LateUpdate runs, unlike in
            // Unity's player loop.
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (!mb.destroyed && mb.started && mb.isActiveAndEnabled) Call(mb, "Update");
            RunInvokes();
            RunCoroutines(false);
            RunCoroutines(true);
            frameEndTick = ++tick;
            DestroyDue();
            keys.Clear();
            if (pendingScene != null) LoadNow();
        }

        static void StartPending()
        {
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (!mb.destroyed && mb.awoken && !mb.started && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
        }

        static void DestroyDue()
        {
            foreach (var d in destroys.ToList())
                if (d.at <= time) { destroys.Remove(d); DestroyNow(d.obj); }
        }

        /// <summary>Runs frames for the given seconds of unscaled time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Mathf.RoundToInt(seconds / FrameStep) && !QuitRequested; i++) Step();
        }

        // ---- scenes ----
        internal static void RequestScene(string name) { pendingScene = name; }

        /// <summary>Loads a scene at once: the start of the player, or a pending LoadScene.</summary>
        public static void LoadScene(string name)
        {
            pendingScene = name;
            LoadNow();
        }

        static void LoadNow()
        {
            string name = pendingScene;
            pendingScene = null;
            string canonical = Scenes.Keys.FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
            if (canonical == null)
            {
                Report("Scene '" + name + "' has no builder here yet: it can't be loaded.");
                return;
            }
            foreach (GameObject go in objects.ToList())
                if (!go.destroyed && go.transform.parent == null && go.sceneName != DontDestroyScene) DestroyNow(go);
            foreach (var d in destroys.ToList()) if (d.obj.destroyed) destroys.Remove(d);
            ActiveScene = canonical;
            building = true;
            try { Scenes[canonical](); }
            finally { building = false; }
            AwakePending(behaviours);
            DestroyDue();
            StartPending();
        }
    }
}
