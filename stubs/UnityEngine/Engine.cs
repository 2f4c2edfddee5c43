// Stand-in for the Unity engine's player loop (UnityEngine), driven by the host: Step runs one
// frame (Start, 2D triggers, mouse messages, Update, Invoke, coroutines, LateUpdate, then the
// frame's destroys and scene load). Scenes are the host's: it is told of each load and creates
// the scene's objects. Reset gives each test a clean engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string methodName;
            internal double due, repeat;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static string pendingScene;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>(new PairComparer());
        static bool mouseWasHeld;
        static Collider2D mouseTarget;

        /// <summary>Scene names in build order, for SceneManager.LoadScene(index).</summary>
        public static string[] SceneNames = new string[0];
        public static string ActiveScene { get; private set; } = "";
        public static int ActiveSceneIndex { get { return Array.IndexOf(SceneNames, ActiveScene); } }
        /// <summary>Called with the scene's name once a load has cleared the old scene.</summary>
        public static Action<string> SceneLoaded;
        public static readonly List<string> OpenedUrls = new List<string>();
        public static bool QuitRequested;
        /// <summary>Exceptions thrown by the scripts' messages and coroutines, which Unity logs and survives.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static TextWriter Output = Console.Out;
        public static bool MouseButton;
        public static int Frame { get; private set; }

        public static void PressKey(KeyCode key) { Input.held.Add(key); Input.pressedThisFrame.Add(key); }
        public static void ReleaseKey(KeyCode key) { Input.held.Remove(key); }

        public static void Run(float seconds, float dt = 0.02f)
        {
            for (double end = Time.realNow + seconds - 1e-6; Time.realNow < end;) Step(dt);
        }

        public static void Step(float dt = 0.02f)
        {
            Frame++;
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.now += Time.deltaTime;
            Time.realNow += dt;
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour mb in behaviours)
                if (!mb.started && mb.awoken && Live(mb) && mb.enabled)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            Physics();
            Mouse();
            foreach (MonoBehaviour mb in behaviours) if (mb.started && Live(mb) && mb.enabled) Send(mb, "Update");
            RunInvokes();
            RunRoutines();
            foreach (MonoBehaviour mb in behaviours) if (mb.started && Live(mb) && mb.enabled) Send(mb, "LateUpdate");
            Input.pressedThisFrame.Clear();
            while (pendingDestroy.Count > 0)
            {
                Object[] doomed = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in doomed) DestroyNow(o);
            }
            if (pendingScene != null) LoadPendingScene();
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) DestroyNow(go);
            objects.Clear(); pendingDestroy.Clear(); routines.Clear(); invokes.Clear(); contacts.Clear();
            pendingScene = null; SceneNames = new string[0]; ActiveScene = ""; SceneLoaded = null;
            Frame = 0; Time.now = Time.realNow = Time.deltaTime = Time.unscaledDeltaTime = 0; Time.timeScale = 1;
            PlayerPrefs.values.Clear();
            Input.held.Clear(); Input.pressedThisFrame.Clear(); Input.mousePosition = Vector3.zero; Input.multiTouchEnabled = true;
            MouseButton = mouseWasHeld = false; mouseTarget = null;
            Screen.width = 1920; Screen.height = 1080; Cursor.visible = true;
            Random.generator = new System.Random(0);
            OpenedUrls.Clear(); QuitRequested = false; Errors.Clear();
            ConsoliAds.Requests.Clear();
            UIPopupList.current = null; Localization.knownLanguages = null; Localization.language = null;
        }

        static bool Live(Component c) { return !c.destroyed && c.go.activeInHierarchy; }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
                if (!go.destroyed)
                    foreach (Component c in go.components) if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name) { found = m; break; }
            return methods[(type, name)] = found;
        }

        static void Report(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Errors.Add(e);
            Output.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
        }

        internal static void Send(MonoBehaviour mb, string message, object argument = null)
        {
            MethodInfo m = FindMethod(mb.GetType(), message);
            if (m == null) return;
            try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { argument }); }
            catch (Exception e) { Report(e); }
        }

        internal static void SendToObject(GameObject go, string message, object argument = null)
        {
            foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour mb && !mb.destroyed) Send(mb, message, argument);
        }

        internal static void Awake(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            Send(mb, "Awake");
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (!wasActive && now) Activated(go);
            else if (wasActive && !now) Deactivated(go);
        }

        /// <summary>
        /// Only Awake is sent here, once per behaviour and down through active children; Unity also
        /// sends OnEnable when an object becomes active, and Deactivated sends no OnDisable either.
        /// </summary>
        internal static void Activated(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour mb) Awake(mb);
            foreach (Transform child in go.transform.children.ToArray()) Activated(child.go);
        }

        // Deactivating an object stops the coroutines of its components and its children's.
        static void Deactivated(GameObject go)
        {
            foreach (Coroutine c in routines) if (!c.owner.go.activeInHierarchy) c.done = true;
        }

        /// <summary>
        /// Destroying marks the object, its children and components and ends their coroutines and
        /// invokes, but sends neither OnDisable nor OnDestroy, which Unity sends to destroyed
        /// behaviours.
        /// </summary>
        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.go);
                foreach (Component c in go.components) c.destroyed = true;
                if (!(go.transform.parentT is null)) go.transform.parentT.children.Remove(go.transform);
                objects.Remove(go);
                go.destroyed = true;
            }
            else if (o is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.go.components.Remove(c);
            }
            foreach (Coroutine r in routines) if (r.owner.destroyed) r.done = true;
            invokes.RemoveAll(i => i.owner.destroyed);
        }

        static void LoadPendingScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parentT is null && !go.dontDestroyOnLoad) DestroyNow(go);
            ActiveScene = name;
            Output.WriteLine("[Scene] loaded " + name);
            SceneLoaded?.Invoke(name);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (!Live(owner))
            {
                Output.WriteLine("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, methodName = name, routine = routine };
            routines.Add(c);
            Advance(c);
            return c;
        }

        // Runs the routine to its next yield: null waits a frame, WaitForSeconds waits scaled time.
        static void Advance(Coroutine c)
        {
            try { c.done = !c.routine.MoveNext(); }
            catch (Exception e) { Report(e); c.done = true; }
            if (c.done) return;
            c.resumeFrame = Frame + 1;
            // Only WaitForSeconds is recognised: any other yielded value, including a nested
            // coroutine, WaitForEndOfFrame or WaitUntil, resumes on the next frame, whereas in
            // Unity each of these waits for its own condition.
            c.resumeAt = c.routine.Current is WaitForSeconds wait ? Time.now + wait.seconds : 0;
        }

        static void RunRoutines()
        {
            foreach (Coroutine c in routines.ToArray())
            {
                if (!c.done && Frame >= c.resumeFrame && Time.now + 1e-6 >= c.resumeAt) Advance(c);
            }
            routines.RemoveAll(c => c.done);
        }

        internal static void AddInvoke(MonoBehaviour owner, string methodName, float time, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, methodName = methodName, due = Time.now + time, repeat = repeat });
        }

        static void RunInvokes()
        {
            var due = invokes.FindAll(i => Time.now + 1e-6 >= i.due);
            due.Sort((a, b) => a.due.CompareTo(b.due));
            foreach (Invocation i in due)
            {
                if (!invokes.Contains(i)) continue;
                if (i.repeat < 0) invokes.Remove(i);
                else i.due += Math.Max(i.repeat, 1e-4);
                MethodInfo m = FindMethod(i.owner.GetType(), i.methodName);
                try { m.Invoke(i.owner, null); }
                catch (Exception e) { Report(e); }
            }
        }

        static List<Collider2D> LiveColliders()
        {
            var list = new List<Collider2D>();
            foreach (GameObject go in objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components) if (c is Collider2D col && col.enabled) list.Add(col);
            return list;
        }

        static bool LiveCollider(Collider2D c) { return Live(c) && c.enabled; }

        // Every pair of enabled colliders on active objects whose world rectangles overlap.
        static void Physics()
        {
            // Unlike Unity, any two overlapping enabled colliders on different objects get trigger
            // messages, with no need for isTrigger or a Rigidbody2D, and no OnCollision messages
            // are sent; each shape is tested as an unrotated rectangle, so a capsule counts as its
            // box.
            List<Collider2D> live = LiveColliders();
            var bounds = new float[live.Count, 4];
            for (int i = 0; i < live.Count; i++) live[i].Bounds(out bounds[i, 0], out bounds[i, 1], out bounds[i, 2], out bounds[i, 3]);
            var touching = new Dictionary<(Collider2D, Collider2D), bool>(new PairComparer());
            var enter = new List<(Collider2D, Collider2D)>();
            var stay = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    if (ReferenceEquals(live[i].go, live[j].go)) continue;
                    // Rectangles whose edges only meet, for example one with maxX 2 and another
                    // with minX 2, count as not touching.
                    if (bounds[i, 0] >= bounds[j, 2] || bounds[j, 0] >= bounds[i, 2] || bounds[i, 1] >= bounds[j, 3] || bounds[j, 1] >= bounds[i, 3]) continue;
                    var pair = (live[i], live[j]);
                    touching[pair] = true;
                    (contacts.ContainsKey(pair) ? stay : enter).Add(pair);
                }
            var exit = new List<(Collider2D, Collider2D)>();
            foreach (var pair in contacts.Keys) if (!touching.ContainsKey(pair)) exit.Add(pair);
            contacts = touching;
            foreach (var (a, b) in enter) Deliver(a, b, "OnTriggerEnter2D");
            foreach (var (a, b) in stay) Deliver(a, b, "OnTriggerStay2D");
            foreach (var (a, b) in exit)
            {
                if (!a.destroyed) SendToObject(a.go, "OnTriggerExit2D", b);
                if (!b.destroyed) SendToObject(b.go, "OnTriggerExit2D", a);
            }
        }

        static void Deliver(Collider2D a, Collider2D b, string message)
        {
            // A collider disabled or destroyed by an earlier message this frame gets nothing and
            // is dropped from contacts, so it can enter again later.
            if (!LiveCollider(a) || !LiveCollider(b)) { contacts.Remove((a, b)); return; }
            SendToObject(a.go, message, b);
            SendToObject(b.go, message, a);
        }

        // A press over a collider sends it OnMouseDown, holding sends OnMouseDrag, release OnMouseUp.
        static void Mouse()
        {
            if (MouseButton && !mouseWasHeld)
            {
                mouseTarget = HitTest();
                if (!(mouseTarget is null)) SendToObject(mouseTarget.go, "OnMouseDown");
            }
            else if (MouseButton && !(mouseTarget is null) && !mouseTarget.destroyed) SendToObject(mouseTarget.go, "OnMouseDrag");
            else if (!MouseButton && mouseWasHeld && !(mouseTarget is null))
            {
                if (!mouseTarget.destroyed) SendToObject(mouseTarget.go, "OnMouseUp");
                mouseTarget = null;
            }
            mouseWasHeld = MouseButton;
        }

        static Collider2D HitTest()
        {
            Camera camera = Camera.main;
            if (camera is null) return null;
            Vector3 point = camera.ScreenToWorldPoint(Input.mousePosition);
            Collider2D hit = null;
            foreach (Collider2D c in LiveColliders())
            {
                c.Bounds(out float minX, out float minY, out float maxX, out float maxY);
                if (point.x < minX || point.x > maxX || point.y < minY || point.y > maxY) continue;
                // On overlapping colliders the lowest z wins, and on a tie the later one in the
                // list wins.
                if (hit is null || c.transform.position.z <= hit.transform.position.z) hit = c;
            }
            return hit;
        }

        class PairComparer : IEqualityComparer<(Collider2D, Collider2D)>
        {
            public bool Equals((Collider2D, Collider2D) a, (Collider2D, Collider2D) b)
            {
                return ReferenceEquals(a.Item1, b.Item1) && ReferenceEquals(a.Item2, b.Item2);
            }

            public int GetHashCode((Collider2D, Collider2D) p)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(p.Item1) * 31
                    + System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(p.Item2);
            }
        }
    }
}
